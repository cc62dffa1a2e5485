/*
 * Wraps a TextBlock as a label view control whose Caption reads and writes the block's Text; it
 * raises no events and handles no input.
 */
using System;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
    internal class TextBlockViewControl : ControlViewControl, ILabelViewControl
    {
        private readonly TextBlock mTextBlock;
        #region Constructors

        internal TextBlockViewControl(TextBlock textBlock) :
            base(textBlock)
        {
            mTextBlock = textBlock ?? throw new ArgumentNullException(nameof(textBlock));
        }
        #endregion

        #region ILabelViewControl members
        /// <summary>
        /// Caption passes straight through to Text, so a change shows at once.
        /// </summary>
        public string Caption
        {
            get => mTextBlock.Text;
            set => mTextBlock.Text = value;
        }

        #endregion
    } // class TextBlockViewControl
} // namespace ALRATO.Views.AvaloniaUI

/*
 * Adapts a ColorBox editor to the color view control, translating between Avalonia colors and
 * SkiaSharp SKColor values. It raises ValueChanged whenever the box reports a color change. On the
 * SkiaSharp side, an empty or unselected color is represented by SKColor.Empty.
 */
using System;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;
using SkiaSharp;

namespace ALRATO.Views.AvaloniaUI
{
    class ColorBoxViewControl :  ControlViewControl, ALRATO.MVP.Views.ViewControl.IColorViewControl
    {
        #region Constructor
        internal ColorBoxViewControl(ColorBox colorBox, TextBlock label = null)
            : base(colorBox, label)
        {
            if (colorBox == null) throw new ArgumentNullException("colorBox");
            
            this.mColorBox = colorBox;
            #region Подписка на события
            mColorBox.SubscribeColorChanged(value =>
            {
                ValueChanged?.Invoke(this);
            });
            #endregion
        }
        #endregion
        #region Methods
        public void SelectAll() { }
        #endregion
        #region IViewControl members
        public bool ReadOnly
        {
            get { return mColorBox.IsReadOnly; }
            set
            {
                mColorBox.IsReadOnly = value;
            }
        }
        #endregion
        #region IEditViewControl<SKColor> Members
        public SKColor Value
        {
            get 
            {
                // A color is returned only when one is selected and the box is not in its empty
                // state. The channels are copied one to one: R=255, G=128, B=0, A=255 becomes
                // SKColor(255, 128, 0, 255).
                return (mColorBox.IsColorSelected && !mColorBox.IsEmptyColor) ? 
                   new SKColor(mColorBox.Color.R, mColorBox.Color.G, mColorBox.Color.B, mColorBox.Color.A) :
                   SKColor.Empty;
            }
            set 
            {
                // SKColor.Empty switches the box to its empty state instead of storing a color.
                // Any other value is rebuilt with Avalonia's alpha-first argument order.
                if (value != SKColor.Empty)
                    mColorBox.Color = new Avalonia.Media.Color(value.Alpha, value.Red, value.Green, value.Blue);
                else mColorBox.IsEmptyColor = true;
            }
         }        
       
        public event EditControlChangedDelegate<SKColor> ValueChanged;
        #endregion 
        #region Declaration
        private readonly ColorBox mColorBox;
        #endregion
    }
}

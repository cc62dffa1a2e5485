/*
 * Code-behind for a wizard page header made of a caption and a descriptive text. After loading the
 * markup, it locates the two text blocks and exposes their text as Caption and Text. Both are also
 * registered as Avalonia direct properties, so markup and bindings can use them.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ALRATO.Views.AvaloniaUI
{
    public class WizardHeaderPanel : UserControl
    {
        public WizardHeaderPanel()
        {
            InitializeComponent();
            mCaptionLabel = this.FindControlEx<TextBlock>("captionLabel");
            mTextLabel = this.FindControlEx<TextBlock>("textLabel");
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// The accessors forward to Caption, so the value is stored only in the caption text block,
        /// with no separate backing field.
        /// </summary>
        public static readonly DirectProperty<WizardHeaderPanel, string> CaptionProperty =
            AvaloniaProperty.RegisterDirect<WizardHeaderPanel, string>(nameof(Caption),
                uc => uc.Caption, (uc, v) => uc.Caption = v);
        public string Caption
        {
            get { return mCaptionLabel.Text; }
            set { mCaptionLabel.Text = value; }
        }

        /// <summary>
        /// Works like CaptionProperty, but forwards to Text and the second text block.
        /// </summary>
        public static readonly DirectProperty<WizardHeaderPanel, string> TextProperty =
            AvaloniaProperty.RegisterDirect<WizardHeaderPanel, string>(nameof(Text),
                uc => uc.Text, (uc, v) => uc.Text = v);
        public string Text
        {
            get { return mTextLabel.Text; }
            set { mTextLabel.Text = value; }
        }
        private readonly TextBlock mCaptionLabel;
        private readonly TextBlock mTextLabel;
    }
}

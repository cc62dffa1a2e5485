/*
 * Asks the user for a line of text and returns it on OK or null on Cancel or close. The OK button
 * is enabled only while the text contains a non-whitespace character, or always when allowEmpty is
 * true; the text-changed subscription rechecks this as the user types.
 */
using Avalonia.Controls;
using ALRATO.MVP.Views;
using Avalonia.Interactivity;
using System.Threading.Tasks;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

namespace ALRATO.Views.AvaloniaUI.Dialogs
{
	public class InputDialogControl : DialogControlBase, IInputDialogView
	{
		private readonly TextBox mInputBox;
		private readonly TextBlock mInputLabel;
		private readonly Button mOkButton;

		private bool mAllowEmpty;
		private bool mIsOk;

		public InputDialogControl()
		{
			InitializeComponent();
		}

		public InputDialogControl( IDialogHost dialogHost )
			: base( dialogHost )
		{
			InitializeComponent();

			mInputLabel = this.FindControlEx<TextBlock>( "laInput" );
			mOkButton = this.FindControlEx<Button>( "buttonOk" );
			mInputBox = this.FindControlEx<TextBox>( "tbInput" );

			PrepareFocusedControl( mInputBox );

			mInputBox.SubscribeTextChanged( ( sender, value ) => EnableControls() );
		}

		private void EnableControls()
		{
			// && binds tighter than ||, so this is (not null and not blank) or allowEmpty; "   "
			// with allowEmpty false disables OK.
			mOkButton.IsEnabled = ( mInputBox.Text != null ) && ( mInputBox.Text.Trim() != string.Empty ) || mAllowEmpty;
		}

		public async Task<string> ShowAsync( string title, string message, string value, bool allowEmpty = false )
		{
			SetTitle( title, true );
			mInputLabel.Text = message;
			mInputBox.Text = value;
			mAllowEmpty = allowEmpty;

			// Needed here because mAllowEmpty is set after the text, so any check fired by setting
			// the text saw the old flag.
			EnableControls();

			await ShowDialogAsync();

			// Null lets callers tell a cancel apart from an accepted empty string.
			return mIsOk ? mInputBox.Text : null;
		}

		public void OkClick( object sender, RoutedEventArgs e )
		{
			mIsOk = true;

			CloseView();
		}

		public void CancelClick( object sender, RoutedEventArgs e )
		{
			mIsOk = false;

			CloseView();
		}

		protected override void CloseButtonClicked()
		{
			base.CloseButtonClicked();

			mIsOk = false;

			CloseView();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load( this );
		}
	}
}

/*
 * Shows a message in a dialog whose button caption and title the caller picks, defaulting to "OK"
 * and "Information", and waits until the user dismisses it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ALRATO.MVP.Views;
using System.Threading.Tasks;

namespace ALRATO.Views.AvaloniaUI.Dialogs
{
	public class InformationDialogControl : DialogControlBase, IInformationDialogView
	{
		private readonly TextBox mMessageBox;
		private readonly Button mOkButton;

		private string mMessageText;

		public InformationDialogControl()
		{
			InitializeComponent();
		}

		public InformationDialogControl( IDialogHost dialogHost )
			: base( dialogHost )
		{
			InitializeComponent();

			mMessageBox = this.FindControlEx<TextBox>( "tbMessage" );
			mOkButton = this.FindControlEx<Button>( "bOk" );

			mMessageText = string.Empty;

			// The OK button gets focus, so pressing Enter or Space can dismiss the dialog at once.
			PrepareFocusedControl(mOkButton);
		}

		public async Task ShowMessageAsync( string message, string buttonCaption = "OK", string caption = "Information" )
		{
			mMessageText = message;

			mOkButton.Content = buttonCaption;
			// The title is set on every call, so each message can carry its own caption.
			SetTitle( caption, true );

			mMessageBox.Text = mMessageText;

			await ShowDialogAsync();
		}

		public void Close_Click( object sender, RoutedEventArgs e )
		{
			CloseView();
		}

		protected override void CloseButtonClicked()
		{
			base.CloseButtonClicked();

			CloseView();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load( this );
		}
	}
}

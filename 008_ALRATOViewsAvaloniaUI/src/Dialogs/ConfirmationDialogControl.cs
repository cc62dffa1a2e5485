/*
 * Asks a yes/no or yes/no/cancel question in a dialog attached to an IDialogHost and reports the
 * answer. Each show method sets whether the Cancel button is visible, puts the message in the text
 * box, awaits ShowDialogAsync and then reads mDialogResult. The Yes, No and Cancel handlers and
 * the title-bar close override each store the answer before calling CloseView, so the value read
 * after the await is the last answer stored.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ALRATO.MVP.Views;
using System.Threading.Tasks;

namespace ALRATO.Views.AvaloniaUI.Dialogs
{
	public class ConfirmationDialogControl : DialogControlBase, IConfirmationDialogView
	{
		/// <summary>
		/// Holds the answer returned by the show methods; the constructor sets it to Cancel.
		/// </summary>
		private ConfirmationDialogViewResult mDialogResult;
		private readonly TextBox mMessageBox;
		private readonly Button mCancelButton;

		public ConfirmationDialogControl()
		{
			InitializeComponent();
		}

		public ConfirmationDialogControl( IDialogHost dialogHost )
			: base( dialogHost )
		{
			InitializeComponent();

			mMessageBox = this.FindControlEx<TextBox>( "tbMessage" );
			mCancelButton = this.FindControlEx<Button>( "cancelButton" );

			mDialogResult = ConfirmationDialogViewResult.Cancel;

			SetTitle( "Confirmation", true );
			// Keyboard focus starts on Cancel, even in yes/no mode where that button is hidden.
			PrepareFocusedControl( mCancelButton );
		}

		public async Task<ConfirmationDialogViewResult> ShowYesNoCancelDialogAsync( string message )
		{
			ShowCancelButton( true );

			mMessageBox.Text = message;

			await ShowDialogAsync();

			return mDialogResult;
		}

		public async Task<bool> ShowYesNoDialogAsync( string message )
		{
			ShowCancelButton( false );

			mMessageBox.Text = message;

			await ShowDialogAsync();

			// In yes/no mode, No, Cancel and closing the dialog all give false.
			return mDialogResult == ConfirmationDialogViewResult.Yes;
		}

		private void ShowCancelButton( bool showCancel )
		{
			mCancelButton.IsVisible = showCancel;
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load( this );
		}

		public void YesClick( object sender, RoutedEventArgs e )
		{
			mDialogResult = ConfirmationDialogViewResult.Yes;

			CloseView();
		}

		public void NoClick( object sender, RoutedEventArgs e )
		{
			mDialogResult = ConfirmationDialogViewResult.No;

			CloseView();
		}

		public void CancelClick( object sender, RoutedEventArgs e )
		{
			mDialogResult = ConfirmationDialogViewResult.Cancel;

			CloseView();
		}

		protected override void CloseButtonClicked()
		{
			base.CloseButtonClicked();

			// Closing through the title bar counts as Cancel.
			mDialogResult = ConfirmationDialogViewResult.Cancel;

			CloseView();
		}
	}
}

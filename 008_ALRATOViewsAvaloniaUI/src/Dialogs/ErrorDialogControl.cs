/*
 * Shows an error message, with an optional stack trace appended, in a dialog text box and waits
 * until the user closes it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ALRATO.MVP.Views;
using System;
using System.Threading.Tasks;

namespace ALRATO.Views.AvaloniaUI.Dialogs
{
	public class ErrorDialogControl : DialogControlBase, IErrorDialogView
	{
		private readonly TextBox mError;

		private string mErrorMessage;

		public ErrorDialogControl()
		{
			InitializeComponent();
		}

		public ErrorDialogControl( IDialogHost dialogHost )
			: base( dialogHost )
		{
			InitializeComponent();

			mError = this.FindControl<TextBox>( "tbError" );
			mErrorMessage = string.Empty;

			SetTitle( "Error", true );

			PrepareFocusedControl<Button>( "closeButton" );
		}

		public async Task ShowErrorAsync( string message, string stackTrace )
		{
			mErrorMessage = message;

			// Only an exact empty string skips the trace. For example, message "Failed" with trace
			// "at X" gives "Failed", a line break, then "Stack trace: at X".
			if ( stackTrace != string.Empty )
				mErrorMessage = mErrorMessage + Environment.NewLine + "Stack trace: " + stackTrace;

			mError.Text = mErrorMessage;

			await ShowDialogAsync();
		}

		/// <summary>
		/// Both this override and Close_Click simply call CloseView, because the dialog returns no
		/// answer.
		/// </summary>
		protected override void CloseButtonClicked()
		{
			base.CloseButtonClicked();

			CloseView();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load( this );
		}

		public void Close_Click( object sender, RoutedEventArgs args )
		{
			CloseView();
		}
	}
}

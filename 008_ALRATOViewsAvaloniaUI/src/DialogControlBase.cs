using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Threading;

namespace ALRATO.Views.AvaloniaUI
{
	/// <summary>
	/// Shows and hides dialog controls over a window's content.
	/// </summary>
	public interface IDialogHost
	{
		Task ShowDialogAsync(DialogControlBase userControl);

		void CloseDialog(DialogControlBase userControl);
	}

	/// <summary>
	/// A dialog drawn inside the main form by an IDialogHost. SetTitle puts a title bar, with an
	/// optional close button, above the content that the subclass's XAML loaded.
	/// </summary>
	public class DialogControlBase : UserControl
	{
		private readonly IDialogHost mDialogHost;
		private TextBlock mTitle;
		private Button mCloseButton;
		private Control mFocusedControl;

		public DialogControlBase()
		{
		}

		public DialogControlBase(IDialogHost dialogHost)
		{
			mDialogHost = dialogHost ?? throw new ArgumentNullException(nameof(dialogHost));
		}

		protected void SetTitle(string title, bool showCloseButton)
		{
			if (mTitle == null)
			{
				mTitle = new TextBlock { FontWeight = Avalonia.Media.FontWeight.Bold, Margin = new Thickness(8, 4), VerticalAlignment = VerticalAlignment.Center };
				mCloseButton = new Button { Content = "X", HorizontalAlignment = HorizontalAlignment.Right };
				mCloseButton.Click += (s, e) => CloseButtonClicked();
				var header = new Grid { Children = { mTitle, mCloseButton } };
				DockPanel.SetDock(header, Dock.Top);
				var body = (Control)Content;
				Content = null;
				Content = new DockPanel { Children = { header, body } };
			}
			mTitle.Text = title;
			mCloseButton.IsVisible = showCloseButton;
		}

		/// <summary>
		/// The control that takes the focus when the dialog is shown.
		/// </summary>
		protected void PrepareFocusedControl(Control control)
		{
			mFocusedControl = control;
		}

		protected void PrepareFocusedControl<T>(string name) where T : Control
		{
			PrepareFocusedControl(this.FindControlEx<T>(name));
		}

		protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
		{
			base.OnAttachedToVisualTree(e);
			Dispatcher.UIThread.Post(() => mFocusedControl?.Focus());
		}

		/// <summary>
		/// Completes when the dialog is closed.
		/// </summary>
		protected Task ShowDialogAsync()
		{
			return mDialogHost.ShowDialogAsync(this);
		}

		public void CloseView()
		{
			mDialogHost.CloseDialog(this);
		}

		/// <summary>
		/// The title bar's close button; subclasses record their result and close.
		/// </summary>
		protected virtual void CloseButtonClicked()
		{
		}
	}
}

/*
 * A window that cancels every close request until ForceClose is called, and awaits the OnShown
 * callback, if one is set, when it opens.
 */
using Avalonia;
using Avalonia.Markup.Xaml;
using ALRATO.MVP.Views;
using System;
using System.ComponentModel;

namespace ALRATO.Views.AvaloniaUI
{
	public class WelcomeWindow : FormBase
	{
		public WelcomeWindowShown OnShown;

		private bool mAllowClose;

		public WelcomeWindow()
		{
			InitializeComponent();
		}

		public void ForceClose()
		{
			mAllowClose = true;
			Close();
		}

		protected async override void OnOpened(EventArgs e)
		{
			base.OnOpened(e);

			if (OnShown != null)
				await OnShown();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		public void Window_Closing(object sender, Avalonia.Controls.WindowClosingEventArgs args)
		{
			// Any close not preceded by ForceClose is cancelled, so the window stays open.
			if (!mAllowClose)
				args.Cancel = true;
		}
	}
}

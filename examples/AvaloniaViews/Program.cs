// Example: 008's App and MainForm, with a menu whose commands show 008's dialogs and a child window.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using ALRATO.DI;
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;
using ALRATO.Views.AvaloniaUI;
using ALRATO.Views.AvaloniaUI.Dialogs;

static class Program
{
	static void Main(string[] args) => AppBuilder.Configure<App>().UsePlatformDetect().Start(AppMain, args);

	static void AppMain(Application app, string[] args)
	{
		var container = new DIContainer();
		var factory = new ViewControlFactory();
		var form = new MainForm(container, factory, new MainMenuConstructor(factory));
		container.RegisterType<IConfirmationDialogView, ConfirmationDialogControl>();
		container.RegisterType<IInputDialogView, InputDialogControl>();
		container.RegisterType<IInformationDialogView, InformationDialogControl>();
		container.RegisterType<IErrorDialogView, ErrorDialogControl>();

		// The presenter's part: menu commands, what they do, and the window manager's answers.
		var greet = new MenuCommandGroup("Greet...");
		var openWindow = new MenuCommandGroup("Open window");
		form.SetMainMenuCommands(new MenuCommandList(new MenuCommandGroup("Demo", greet, openWindow)));
		int windows = 0;
		var open = new List<IWindowView>();
		IWindowView active = null;
		void Activate(IWindowView window) => form.SetActiveWindow(active = window);
		void Step(int by) { if (open.Count > 0) Activate(open[(open.IndexOf(active) + by + open.Count) % open.Count]); }
		void Close(IWindowView window)
		{
			int index = open.IndexOf(window);
			open.Remove(window);
			form.RemoveWindow(window);
			window.CloseWindow();
			// The form leaves activating a remaining window to its host.
			if (window == active)
				Activate(open.Count > 0 ? open[Math.Min(index, open.Count - 1)] : null);
		}
		form.OnMenuCommand += async command =>
		{
			if (command == greet)
				await GreetAsync(container);
			else if (command == openWindow)
			{
				var window = new ChildFormBase { Caption = "Window " + ++windows, Content = new TextBlock { Text = "A child window" } };
				form.AddWindow(window);
				open.Add(window);
				Activate(window);
				window.ShowWindow();
			}
		};
		form.OnActiveWindowChanging += Activate;
		form.OnCloseWindowClick += Close;
		form.NextWindow.OnClick += _ => Step(1);
		form.PrevWindow.OnClick += _ => Step(-1);
		form.CloseAllWindow.OnClick += _ => { foreach (var window in open.ToArray()) Close(window); };
		form.CloseAllButThisWindow.OnClick += _ => { foreach (var window in open.ToArray()) if (window != active) Close(window); };
		form.OnViewClose += () => form.CloseView();
		form.SetCaption("ALRATO Avalonia views");

		FormBase.Cts = new CancellationTokenSource();
		form.ShowView();
		app.Run(FormBase.Cts.Token);
	}

	static async Task GreetAsync(IDIContainer container)
	{
		var answer = await container.Resolve<IConfirmationDialogView>().ShowYesNoCancelDialogAsync("Do you want to enter your name?");
		if (answer != ConfirmationDialogViewResult.Yes)
		{
			await container.Resolve<IInformationDialogView>().ShowMessageAsync("You answered " + answer + ".");
			return;
		}
		string name = await container.Resolve<IInputDialogView>().ShowAsync("Name", "Your name:", string.Empty);
		if (name == null)
			await container.Resolve<IErrorDialogView>().ShowErrorAsync("No name was entered.", string.Empty);
		else
			await container.Resolve<IInformationDialogView>().ShowMessageAsync("Hello, " + name + "!");
	}
}

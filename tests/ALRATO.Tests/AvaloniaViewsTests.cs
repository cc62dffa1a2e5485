using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using ALRATO.DI;
using ALRATO.MVP.Views;
using ALRATO.Views.AvaloniaUI;
using ALRATO.Views.AvaloniaUI.Dialogs;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(AvaloniaViewsTests))]

public class AvaloniaViewsTests
{
	public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

	[AvaloniaFact]
	public void FactoryAdaptersRaiseTheirEventsWhenTheirControlsChange()
	{
		var factory = new ViewControlFactory();
		var textBox = new TextBox();
		var text = factory.Create(textBox);
		int changes = 0;
		text.ValueChanged += sender => changes++;
		textBox.Text = "abc";
		Assert.Equal((1, "abc"), (changes, text.Value));

		var button = new Button();
		var command = factory.Create(button);
		int clicks = 0;
		command.OnClick += sender => clicks++;
		button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		command.BeforeClick += (ALRATO.MVP.Views.ViewControl.IButtonViewControl sender, ref bool cancel) => cancel = true;
		button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		Assert.Equal(1, clicks);
	}

	[AvaloniaFact]
	public async Task ADialogShownInTheMainFormReturnsTheUsersChoice()
	{
		var container = new DIContainer();
		var factory = new ViewControlFactory();
		var form = new MainForm(container, factory, new MainMenuConstructor(factory));
		form.Show();
		container.RegisterType<IConfirmationDialogView, ConfirmationDialogControl>();
		var dialog = (ConfirmationDialogControl)container.Resolve<IConfirmationDialogView>();

		var answer = dialog.ShowYesNoCancelDialogAsync("Delete it?");
		Assert.Equal("Delete it?", dialog.FindControl<TextBox>("tbMessage").Text);
		var no = dialog.GetLogicalDescendants().OfType<Button>().First(b => (string)b.Content == "No");
		no.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		Assert.Equal(ConfirmationDialogViewResult.No, await answer);
		Assert.Null(dialog.GetVisualRoot());
	}
}

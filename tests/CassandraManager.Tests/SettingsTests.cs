using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

public class SettingsTests
{
	// The program's container after the start's first steps: the explorer has read the settings,
	// and the licence state (no licence, no trial days) is in place.
	static UnityServiceLocator Start()
	{
		var container = ProgramContainer.Create();
		container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		container.Write<LicenseState>(LicenseState.Create(30, DateTime.Now.Date, DateTime.Now.Date));
		return container;
	}

	static EditorState Settings(UnityServiceLocator container) => (EditorState)container.Resolve<IProjectExplorer>().GetSearchOptions();

	// A modal window the test waits for, and what it does there.
	sealed class Step
	{
		internal Func<Form, bool> Match;
		internal Action<Form> Act;
	}

	static Step On<T>(Action<T> act) where T : Form => new Step { Match = f => f is T, Act = f => act((T)f) };

	static Step OnTitled(string title, Action<Form> act) => new Step { Match = f => f.Text == title, Act = act };

	// Runs open, which shows modal windows; the steps deal with them in turn (a window a step
	// opens is handled by the next one, while the step is still running).
	static void WhileModal(Action open, params Step[] steps)
	{
		var queue = new Queue<Step>(steps);
		var before = Application.OpenForms.Cast<Form>().ToList();
		var context = new WindowsFormsSynchronizationContext();
		using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
		{
			// The step runs after the tick, so that the timer ticks on in the windows it opens.
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
				if (top != null && queue.Count != 0 && queue.Peek().Match(top))
				{
					Step step = queue.Dequeue();
					context.Post(_ => step.Act(top), null);
				}
			};
			timer.Start();
			open();
		}
		Assert.Empty(queue);
	}

	static T Named<T>(Control root, string name) where T : Control => All(root).OfType<T>().First(c => c.Name == name);

	static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	static void Press(SimpleButton button) => button.Controls.OfType<Button>().Single().PerformClick();

	// Mono's file dialog: the file name box shows the name the command proposes.
	static Step PickFile(string title, string path) => OnTitled(title, dialog =>
	{
		All(dialog).OfType<ComboBox>().First(c => c.Text == EmbeddedStringTable.GetString(1324678608)).Text = path;
		All(dialog).OfType<Button>().First(b => b.Text == (title == "Open" ? "Open" : "Save")).PerformClick();
	});

	[Fact]
	public void TwoOptionsChangedInTheOptionsWindowAreThereAtTheNextStart()
	{
		using (new TempSettings())
		{
			var container = Start();
			// The options entry of the main window's menu; its window opens on its general page and
			// OK saves.
			IHost host = container.Resolve<IHost>();
			host.GetShell().OpenDocument(container.Resolve<IIdentityInfo>());
			host.Launch();
			var menu = ((Form)host.GetConfig()).MainMenuStrip;
			ToolStripMenuItem options = menu.Items.OfType<ToolStripMenuItem>().SelectMany(group => group.DropDownItems.OfType<ToolStripMenuItem>())
				.Single(entry => entry.Tag is DefaultToolInfo);
			WhileModal(() => options.PerformClick(), On<SettingsForm2>(form =>
			{
				Named<CheckEdit>(form, EmbeddedStringTable.GetString(1324641093)).Controls.OfType<CheckBox>().Single().Checked = false;
				Named<SpinEdit>(form, EmbeddedStringTable.GetString(1324708354)).Controls.OfType<NumericUpDown>().Single().Value = 7;
				Press(All(form).OfType<SimpleButton>().First(b => b.Text == EmbeddedStringTable.GetString(1324672029)));
			}));

			EditorState saved = Settings(Start());
			Assert.False(saved.GetFlagTwo());
			Assert.Equal(7, saved.Histories().MaxRecentCount());
		}
	}

	[Fact]
	public void ARestoredBackupReplacesTheSettingsChangedSinceAtTheNextStart()
	{
		using (var temp = new TempSettings())
		{
			string backup = Path.Combine(temp.Folder, "backup.xml");
			var container = Start();
			IProjectExplorer explorer = container.Resolve<IProjectExplorer>();
			Settings(container).Histories().SetMaxRecentCount(7);
			// Back up: the help menu's entry beside the options saves to the file the user picks.
			WhileModal(() => explorer.AddItem(new AlwaysVisibleItem()), PickFile("Save As", backup));
			Assert.True(File.Exists(backup));
			Settings(container).Histories().SetMaxRecentCount(42);
			explorer.RenameItem(string.Empty);

			// Restore: the settings file's entry reads the file the user picks.
			string told = null;
			WhileModal(() => explorer.AddItem(new PlaceholderNode2("settings")), PickFile("Open", backup), On<MessageDialog>(message =>
			{
				told = message.GetMessage();
				message.LeftButton.PerformClick();
			}));
			Assert.Equal(EmbeddedStringTable.GetString(1324692143), told);
			// What the shell does as it closes.
			explorer.RenameItem(string.Empty);

			Assert.Equal(7, Settings(Start()).Histories().MaxRecentCount());
		}
	}

	[Fact]
	public void TheStartPageListsTheRecentItemsPinsOneToTheFrontRemovesOneAfterAskingAndTogglesOneChoice()
	{
		using (new TempSettings())
		{
			var container = Start();
			IDesignSurface surface = container.Resolve<IDesignSurface>();
			// Two recent connections, as the explorer loads them from the settings; neither is
			// registered now, so opening one asks to remove it.
			string kind = EmbeddedStringTable.GetString(1324729637), prefix = EmbeddedStringTable.GetString(1324724648);
			surface.SetLinks(new LinkDefinition[]
			{
				new TreeEntry("alpha", prefix + "alpha", kind, "alpha", string.Empty, string.Empty),
				new TreeEntry("beta", prefix + "beta", kind, "beta", string.Empty, string.Empty),
			});
			// The start page's entry, as the explorer adds it at start when the settings ask for it.
			container.Resolve<IProjectExplorer>().AddItem(new IconProvider());
			var tabs = (TabControl)container.Resolve<IToolbarModel>();
			AppearanceView page = tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<AppearanceView>()).Single();
			var recent = typeof(BaseEditView).GetField("leftItemsView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page) as ListBox;
			var picked = typeof(BaseEditView).GetField("rightItemsView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page) as ListBox;
			Assert.Equal(new[] { "alpha", "beta" }, recent.Items.Cast<ThemeOption>().Select(t => t.GetName()));

			// Opening "beta" asks; No keeps it, and a double-click on it in the picked list pins it.
			WhileModal(() => DoubleClick(recent, "beta"), Answer(false));
			DoubleClick(picked, "beta");
			Assert.Equal(new[] { "beta", "alpha" }, surface.GetLinks().Select(l => l.GetName()));
			Assert.True(surface.GetLinks()[0].GetIsHidden());
			// Opening "alpha" asks; Yes removes it.
			WhileModal(() => DoubleClick(recent, "alpha"), Answer(true));
			Assert.Equal(new[] { "beta" }, surface.GetLinks().Select(l => l.GetName()));
			Assert.Equal(new[] { "beta" }, recent.Items.Cast<ThemeOption>().Select(t => t.GetName()));

			// The toggles at the page's foot are one choice: a click on the second unticks the first
			// and writes the second label to the settings; a click on a ticked one keeps it.
			CheckEdit Toggle(string name) => (CheckEdit)typeof(BaseEditView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
			void UserClick(CheckEdit check) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check.Controls[0], new object[] { EventArgs.Empty });
			CheckEdit first = Toggle("firstCheck"), second = Toggle("secondCheck");
			Assert.True(first.Checked);
			UserClick(second);
			UserClick(second);
			Assert.Equal(new[] { false, true }, new[] { first.Checked, second.Checked });
			Assert.Equal(LabelCatalog.GetSecondLabel(), Settings(container).GetCollection().GetName());
		}
	}

	static Step Answer(bool yes) => On<MessageDialog4>(ask => (yes ? ask.LeftButton : ask.RightButton).PerformClick());

	static void DoubleClick(ListBox list, string name)
	{
		list.SelectedItem = list.Items.Cast<ThemeOption>().First(t => t.GetName() == name);
		typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
	}

	[Fact]
	public void ATypedLicenceKeyIsRefusedAndTheProgramStaysUnlicensed()
	{
		using (new TempSettings())
		{
			var container = Start();
			bool emptyKeySaves = true;
			string told = null;
			// The licence key entry (FallbackTheme); its dialog is modal.
			WhileModal(() => container.Resolve<IProjectExplorer>().AddItem(new FallbackTheme()), On<DetailsDialog>(dialog =>
			{
				emptyKeySaves = dialog.LeftButton.Enabled;
				All(dialog).OfType<TextBox>().Single().Text = "ABCD-1234-EFGH-5678";
				dialog.LeftButton.PerformClick();
				// The refusal leaves the dialog open; the user closes it.
				dialog.Close();
			}), On<MessageDialog>(message =>
			{
				told = message.GetMessage();
				message.LeftButton.PerformClick();
			}));

			Assert.False(emptyKeySaves);
			Assert.Equal(EmbeddedStringTable.GetString(1324664577), told);
			Assert.False(container.Resolve<LicenseState>().IsLicensed());
		}
	}
}

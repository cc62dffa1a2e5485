using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CassandraManager;
using Xunit;

// Types, functions, views, users and roles: each window opens from its tree entry through the sink
// registered under the entry's key.
public class SchemaObjectTests
{
	// The container with its main window, which follows the tree's changes.
	static Form Start(out UnityServiceLocator container)
	{
		container = ProgramContainer.Create();
		container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		return (Form)container.Resolve<IHost>().GetConfig();
	}

	// The node's entry of type T, as its context menu lists it.
	static T Entry<T>(IDocumentNode node) where T : MenuItem
	{
		IEnumerable<MenuItem> all(IEnumerable<MenuItem> items) => items.SelectMany(i => new[] { i }.Concat(all(i.GetChildren())));
		return all(node.GetFormat()).OfType<T>().Single();
	}

	static void Click(UnityServiceLocator container, IDocumentNode node, MenuItem item) => container.Resolve<IProjectExplorer>().AddItemTo(node, item);

	static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	static TextBox Box(Control edit) => edit.Controls.OfType<TextBox>().Single();

	[Fact]
	public void TheTypesEntryOpensAnUnlinkedDesignerAndATypeNodeItsLinkedOne()
	{
		using (Start(out UnityServiceLocator container))
		{
			SessionNode ks = ProgramContainer.Keyspace(ProgramContainer.Connection(container, "types"), "schema_types");
			IDesignSurface surface = container.Resolve<IDesignSurface>();

			Click(container, ks.GetChildren().OfType<ExpiredPageDefinition>().Single(), new RemovableItemCommand());
			var designer = (ResultModel)surface.GetControls().Single();
			Assert.Equal("", designer.GetDataTable().GetValue());
			Assert.False(designer.GetTextA().IsEnabled());
			designer.GetDataTable().SetValue("CREATE TYPE schema_types.point (x int, y int)");
			Assert.True(designer.GetTextA().IsEnabled());

			IContextItem type = container.Resolve<IDocumentController>().CreateFilter(ks, new ConnectionOptions("addr"));
			Click(container, type, Entry<LabelledPairItem>(type));
			var linked = (ResultModel)surface.GetControls().Last();
			Assert.NotSame(designer, linked);
			Assert.True(linked.GetTextC().IsVisible());
			Assert.False(linked.GetTextA().IsVisible());
		}
	}

	// The views folder (PlaceholderPage, of ScriptPage nodes) opens the view editor with its data
	// grid (SearchPanel); the functions folder (DefaultSourcePage, of ProjectNode nodes) the function
	// editor.
	[Fact]
	public void TheViewsAndFunctionsEntriesOpenTheirEditors()
	{
		using (Start(out UnityServiceLocator container))
		{
			SessionNode ks = ProgramContainer.Keyspace(ProgramContainer.Connection(container, "functions"), "schema_functions");
			IDesignSurface surface = container.Resolve<IDesignSurface>();

			Click(container, ks.GetChildren().OfType<PlaceholderPage>().Single(), new ImageFilter());
			var view = (IDataGridController)surface.GetControls().Single();
			view.GetEditor().SetValue("CREATE MATERIALIZED VIEW schema_functions.by_name AS SELECT id, name FROM schema_functions.items WHERE name IS NOT NULL AND id IS NOT NULL PRIMARY KEY (name, id)");
			Assert.True(view.GetHeaderSource().IsEnabled());

			Click(container, ks.GetChildren().OfType<DefaultSourcePage>().Single(), new ChildObjectNode());
			Assert.Equal(2, surface.GetControls().Count());
			Assert.IsAssignableFrom<IBatchProcessor>(surface.GetControls().Last());
		}
	}

	// One table selected in the tree and then another: the Delete key's entry is the second's drop,
	// which stops at its hidden DROP.
	[Fact]
	public void TheDeleteKeyAfterASecondTableIsSelectedDropsThatTable()
	{
		using (Form main = Start(out UnityServiceLocator container))
		{
			SessionNode ks = ProgramContainer.Keyspace(ProgramContainer.Connection(container, "delete_key"), "schema_delete_key");
			ProgramContainer.Table(container, ks, "t1", "id");
			ProgramContainer.Table(container, ks, "t2", "id");
			SearchableTreePanel panel = All(main).OfType<SearchableTreePanel>().Single();
			// Each table selected as a click on it in the tree selects it (ModelBinder.OnCommit).
			foreach (string name in new[] { "t1", "t2" })
				container.Resolve<IBlockStore>().MarkRecord(ks.GetSessionNodes().FindByName(name), false);
			var manager = (DevExpress.XtraBars.BarManager)typeof(SearchableTreePanel).GetField("barManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);

			Exception drop = Record.Exception(() => manager.Items.First(i => i.ItemShortcut?.Key == Keys.Delete).PerformClick());
			Assert.Contains(EmbeddedStringTable.GetString(1324673714) + "t2", drop.Message);
		}
	}

	// A view and a function made by plain CQL, their nodes added as the loader adds its rows: each
	// node's drop entry sends its own kind's DROP. The view's stops at the hidden separator of its
	// qualified name (the stand-in finds no such view), the function's at its hidden keyword.
	[Fact]
	public void AViewsDropEntrySendsTheViewsDropAndAFunctionsTheFunctionsOfItsKeyspace()
	{
		using (Start(out UnityServiceLocator container))
		{
			QueryTab tab = ProgramContainer.Connection(container, "drops");
			SessionNode ks = ProgramContainer.Keyspace(tab, "schema_drops");
			tab.GetCassandraSession().Execute("CREATE TABLE schema_drops.items (id int PRIMARY KEY, name text)");
			tab.GetCassandraSession().Execute("CREATE MATERIALIZED VIEW schema_drops.by_name AS SELECT id, name FROM schema_drops.items WHERE name IS NOT NULL AND id IS NOT NULL PRIMARY KEY (name, id)");
			tab.GetCassandraSession().Execute("CREATE FUNCTION schema_drops.plus (a int, b int) RETURNS NULL ON NULL INPUT RETURNS int LANGUAGE java AS 'return a + b;'");
			var controller = container.Resolve<IDocumentController>();
			IQueryProvider view = controller.CreateView(ks, new ConfigurableNode("by_name"));
			IGridRowRecord function = controller.CreateLayer(ks, new OptionSetRecord("plus"));

			Exception viewDrop = Record.Exception(() => Click(container, view, Entry<CountSummary>(view)));
			Assert.Contains("Materialized view schema_drops" + EmbeddedStringTable.GetString(1324673714) + "by_name", viewDrop.Message);
			Exception functionDrop = Record.Exception(() => Click(container, function, Entry<CollectionReport>(function)));
			Assert.Contains(EmbeddedStringTable.GetString(1324716367) + "schema_drops" + EmbeddedStringTable.GetString(1324673714) + "plus", functionDrop.Message);
			Assert.Contains(view, ks.GetFunctionNodes());
			Assert.Contains(function, ks.GetViewNodes());
		}
	}

	// The user-type designer's add-field button opens the field dialog through its pair. The type
	// tokenizer's patterns are hidden, so a field's type is a one-letter name (read as a user type).
	// Editing the selected field to another field's name is refused as a duplicate add is.
	[Fact]
	public void TheUserTypeDesignerAddsTheFieldsTheDialogGivesAndEnablesSave()
	{
		using (Form main = Start(out UnityServiceLocator container))
		{
			SessionNode ks = ProgramContainer.Keyspace(ProgramContainer.Connection(container, "udt"), "schema_udt");
			IDocumentNode folder = ks.GetChildren().OfType<PlaceholderNode3>().Single();
			Click(container, folder, Entry<KeyspaceNodeItem>(folder));
			var designer = container.Resolve<IDesignSurface>().GetControls().OfType<IRecordView>().Single();
			designer.GetCaption().SetValue("point");
			var fields = new Queue<string[]>(new[] { new[] { "x", "a" }, new[] { "y", "b" }, new[] { "x", "b" } });
			string error = null;
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					if (Application.OpenForms.OfType<MessageDialog>().FirstOrDefault(f => f.Visible) is MessageDialog message)
					{
						error = message.GetMessage();
						message.Close();
					}
					else if (Application.OpenForms.OfType<PromptForm>().LastOrDefault(f => f.Visible) is PromptForm dialog)
					{
						string[] field = fields.Dequeue();
						Box(dialog.NameEdit).Text = field[0];
						All(dialog).OfType<ComboBox>().Single().Text = field[1];
						All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
					}
				};
				timer.Start();
				designer.GetHeaderCell().Clear();
				designer.GetHeaderCell().Clear();
				Assert.Null(error);
				// The edit button's dialog, for the selected field y, gives it x's name.
				designer.GetFooterCell().Clear();
			}
			Assert.Equal(EmbeddedStringTable.GetString(1324670684) + "x" + EmbeddedStringTable.GetString(1324670666), error);
			Assert.Equal(new[] { "x a", "y b" }, designer.GetSegments().Select(f => f.GetFirst() + " " + f.GetSecond()));
			Assert.Equal(2, All(All(main).OfType<TreeEditorForm>().Single()).OfType<DevExpress.XtraTreeList.TreeList>().Single().Nodes.Count);
			Assert.True(designer.GetPrimaryCell().IsEnabled());
		}
	}

	[Fact]
	public void TheUserDialogCreatesAndAltersAUserAndARoleNodeOpensItsDialog()
	{
		using (Start(out UnityServiceLocator container))
		{
			QueryTab tab = ProgramContainer.Connection(container, "users", "2.1.9");
			IDocumentNode users = tab.GetChildren().OfType<DescriptorProvider>().Single();
			string roleName = null;
			// The dialogs are modal: the timer ticks inside their loops, fills them and presses OK.
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					Form form = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && (f is PasswordChangeForm || f is ChangePasswordForm));
					if (form is PasswordChangeForm user)
					{
						// First a new user by name and password, then the same user made superuser.
						if (!users.GetChildren().Any())
							Box(user.NameEdit).Text = "bob";
						else
							All(user).OfType<CheckBox>().First().Checked = true;
						Box(user.NewPasswordEdit).Text = "pw";
						Box(user.ConfirmPasswordEdit).Text = "pw";
						All(user).OfType<Button>().First(b => b.Text == "OK").PerformClick();
					}
					else if (form is ChangePasswordForm role)
					{
						roleName = Box(role.UserNameEdit).Text;
						form.Close();
					}
				};
				timer.Start();
				Click(container, users, Entry<FormatHandler>(users));
				var bob = (IScriptEditor)users.GetChildren().Single();
				Assert.Equal("bob", bob.GetDisplayText());
				Assert.False(bob.GetScript().IsActive());

				Click(container, bob, Entry<LabelledPairItem>(bob));
				Assert.True(bob.GetScript().IsActive());

				QueryTab roles = ProgramContainer.Connection(container, "roles");
				IEditorHost writer = container.Resolve<IDocumentController>().CreateBinding(roles, new ConfigEntry("writer"), false);
				Click(container, writer, Entry<LabelledPairItem>(writer));
			}
			Assert.Equal("writer", roleName);
			// The store holds the user: dropping it succeeds once.
			tab.GetCassandraSession().Execute("DROP USER bob");
			Assert.ThrowsAny<Exception>(() => tab.GetCassandraSession().Execute("DROP USER bob"));
		}
	}
}

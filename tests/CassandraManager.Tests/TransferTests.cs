using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class TransferTests
{
	// The program's container with an open connection, a keyspace and its table "items" (key "id"),
	// added as the loader adds them from its rows.
	static SessionNode Open(UnityServiceLocator container, string name)
	{
		SessionNode keyspace = ProgramContainer.Keyspace(ProgramContainer.Connection(container, name), name);
		ProgramContainer.Table(container, keyspace, "items", "id", "name");
		return keyspace;
	}

	static T OpenView<T>(UnityServiceLocator container) => container.Resolve<IDesignSurface>().GetControls().OfType<T>().Single();

	[Fact]
	public void TheTableEditorsExportOpensTheWizardThatStartsWithItsDefaultEncoding()
	{
		var container = ProgramContainer.Start();
		IGridRecord items = Open(container, "transfer_export").GetSessionNodes().FindByName("items");
		// The table's editor exports its table through the wizard.
		container.Resolve<IProjectExplorer>().AddItemTo(items, new FileCheckItem());
		OpenView<ISessionContext>(container).OpenInQueryCommand().Clear();
		var wizard = OpenView<IFileBatchController>(container);
		wizard.SetFilter("items");
		wizard.GetRowD().Clear();
		wizard.GetComboB().SetValue(Path.Combine(Path.GetTempPath(), "transfer_export_items"));
		wizard.GetRowD().Clear();
		Assert.Equal(BatchStage.Options, wizard.GetSummary());
		// Start makes the CSV writer with the encoding picker's default.
		wizard.GetRowA().Clear();
		Assert.Equal(BatchStage.Running, wizard.GetSummary());
	}

	// Each table's runner reports its end from its own thread while holding the wizard's log lock,
	// which the UI thread may be waiting for (StartExport): the view must take it without waiting
	// for the UI thread. Here the UI thread waits until both runners have reported.
	[Fact]
	public void AnExportOfTwoTablesRunsBothAndItsViewShowsBothRowsStatus()
	{
		var container = ProgramContainer.Start();
		SessionNode keyspace = Open(container, "transfer_export2");
		ProgramContainer.Table(container, keyspace, "orders", "id", "total");
		var main = (System.Windows.Forms.Form)container.Resolve<IHost>().GetConfig();
		main.Show();
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace.GetSessionNodes().FindByName("items"), new FileCheckItem());
		OpenView<ISessionContext>(container).OpenInQueryCommand().Clear();
		var wizard = OpenView<IFileBatchController>(container);
		ExportForm2 view = Controls(main).OfType<ExportForm2>().Single();
		// The wizard's page is in front, as when its Start is clicked.
		for (System.Windows.Forms.Control c = view; c.Parent != null; c = c.Parent)
			if (c is System.Windows.Forms.TabPage page && c.Parent is System.Windows.Forms.TabControl tabs)
				tabs.SelectedTab = page;
		wizard.GetRowC().Clear();
		wizard.SetFilter("orders");
		wizard.GetRowD().Clear();
		wizard.GetCellG().SetValue(Path.GetTempPath());
		wizard.GetRowD().Clear();
		var ui = System.Threading.Thread.CurrentThread;
		int reported = 0;
		wizard.AddGroupChanged(lines => { if (System.Threading.Thread.CurrentThread != ui) System.Threading.Interlocked.Add(ref reported, lines.Count(l => l.IsLocked())); });
		wizard.GetRowA().Clear();
		// Each table's export stops before its SELECT (the type tokenizer is hidden) and reports it.
		Assert.True(System.Threading.SpinWait.SpinUntil(() => reported >= 2, 10000));
		System.Windows.Forms.Application.DoEvents();
		var rows = Controls(view).OfType<DevExpress.XtraTreeList.TreeList>().Single().Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>();
		Assert.Equal(new[] { "items", "orders" }, rows.Select(r => r.GetValue(0)));
		Assert.DoesNotContain(rows, r => (string)r.GetValue(1) == EmbeddedStringTable.GetString(1324672785));
		main.Dispose();
	}

	static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control root) => root.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

	[Fact]
	public void TheImportWizardMapsTheFileColumnsByNameAndGoesOnOnceTheKeyIsMapped()
	{
		var container = ProgramContainer.Start();
		SessionNode keyspace = Open(container, "transfer_import");
		string file = Path.Combine(Path.GetTempPath(), "transfer_import.csv");
		File.WriteAllText(file, "name,id\r\npen,1\r\n\"\"\"cup\"\"\",2\r\n");
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace.GetSessionNodes().FindByName("items"), new AlwaysAcceptFilter());
		var wizard = OpenView<IWorkspace2>(container);
		wizard.SetFileKind(ExportFormat.Csv);
		wizard.GetFilePath().SetValue(file);
		wizard.GetHasHeaderRow().SetValue(true);
		wizard.GetContinueState().Clear();
		wizard.GetSheetName().SetValue("items");
		wizard.GetContinueState().Clear();
		Assert.Equal(new[] { "name", "id" }, wizard.GetColumns().Select(c => c.GetDescription()));
		// A value written in quotes, its own quotes doubled, is read with them.
		Assert.Equal(new[] { "pen", "\"cup\"" }, wizard.GetColumns().First().GetTags());
		wizard.GetContinueState().Clear();
		Assert.Equal(ExportSection.ImportOptions4, wizard.GetCurrentStep());
		File.Delete(file);
	}

	// The table's import entry opens the wizard on it; the file is given and read in.
	static IWorkspace2 ImportWizard(UnityServiceLocator container, string name, ExportFormat kind, string file)
	{
		container.Resolve<IProjectExplorer>().AddItemTo(Open(container, name).GetSessionNodes().FindByName("items"), new AlwaysAcceptFilter());
		var wizard = OpenView<IWorkspace2>(container);
		wizard.SetFileKind(kind);
		wizard.GetFilePath().SetValue(file);
		wizard.GetContinueState().Clear();
		wizard.GetSheetName().SetValue("items");
		return wizard;
	}

	// The file is gone by the time the import starts: the start reports it and the user can go back.
	[Fact]
	public void AnImportWhoseFileIsGoneReportsItAndLetsTheUserGoBack()
	{
		string file = Path.Combine(Path.GetTempPath(), "transfer_import_gone.csv");
		File.WriteAllText(file, "name,id\r\npen,1\r\n");
		IWorkspace2 wizard = ImportWizard(ProgramContainer.Start(), "transfer_import_gone", ExportFormat.Csv, file);
		wizard.GetHasHeaderRow().SetValue(true);
		wizard.GetContinueState().Clear();
		wizard.GetContinueState().Clear();
		string shown = null;
		wizard.AddDetail(text => shown = text);
		File.Delete(file);
		wizard.GetCloseState().Clear();
		Assert.Contains(file, shown);
		Assert.True(wizard.GetStepBackState().IsEnabled());
		Assert.False(wizard.GetCancelState().IsEnabled());
	}

	// The columns are the keys of the first 100 documents; a later document's other key is left out.
	[Fact]
	public void TheJsonImportMapsItsColumnsThoughALaterDocumentHasAnotherKey()
	{
		string file = Path.Combine(Path.GetTempPath(), "transfer_import.json");
		File.WriteAllLines(file, Enumerable.Range(1, 100).Select(i => "{\"id\": " + i + ", \"name\": \"pen\"}").Concat(new[] { "{\"id\": 101, \"name\": \"cup\", \"colour\": \"red\"}" }));
		IWorkspace2 wizard = ImportWizard(ProgramContainer.Start(), "transfer_import_json", ExportFormat.Json, file);
		string shown = null;
		// An error box is modal: the timer ticks inside its loop, reads it and closes it.
		using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				var box = System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().FirstOrDefault(f => f.Visible);
				if (box != null) { shown = box.GetMessage(); box.Close(); }
			};
			timer.Start();
			wizard.GetContinueState().Clear();
		}
		Assert.Null(shown);
		Assert.Equal(new[] { "id", "name" }, wizard.GetColumns().Select(c => c.GetDescription()));
		wizard.GetContinueState().Clear();
		Assert.Equal(ExportSection.ImportOptions4, wizard.GetCurrentStep());
		File.Delete(file);
	}

	[Fact]
	public void TheMySqlImportRefusesASourceWithoutADatabase()
	{
		var container = ProgramContainer.Start();
		SessionNode keyspace = Open(container, "transfer_mysql");
		// The keyspace's import-from-a-database entry opens the page on it.
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace, keyspace.GetFormat().OfType<FlagNode>().Single());
		var page = OpenView<IDocumentView>(container);
		page.GetSecondColumn().SetValue(true);
		page.SetHint("products");
		page.GetFourthOptions().Clear();
		Assert.Equal(Report.Failed, page.GetReport());
		Assert.Equal(EmbeddedStringTable.GetString(1324667507), page.GetSummary());
	}

	[Fact]
	public void TheTableCopyPageOpensOnTheTableWithItsClusterAndKeyspace()
	{
		var container = ProgramContainer.Start();
		IGridRecord items = Open(container, "transfer_copy").GetSessionNodes().FindByName("items");
		container.Resolve<IBagHandler>().Handle(items);
		var page = OpenView<IRecordView2>(container);
		Assert.Equal("items", page.GetRowEditor().GetValue());
		Assert.Contains("transfer_copy", page.GetRowCollection().GetValues());
		Assert.Equal("transfer_copy", page.GetCellCollection().GetValue());
	}

	[Fact]
	public void TheKeyspaceCopyPageCopiesIntoTheChosenConnectionThroughProfileSyncer()
	{
		var container = ProgramContainer.Start();
		SessionNode keyspace = Open(container, "transfer_kscopy");
		ProgramContainer.Connection(container, "transfer_kscopy_target");
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace, new LabelledIconItem("transfer_kscopy"));
		var page = OpenView<ConnectionOptions2>(container);
		var log = new System.Collections.Concurrent.ConcurrentQueue<ItemDescriptor>();
		page.AddBatchChanged(items => { foreach (ItemDescriptor i in items) log.Enqueue(i); });
		Assert.Equal(new[] { "transfer_kscopy" }, page.GetKeysB());
		page.GetRowD().Clear();
		Assert.Equal(new[] { "transfer_kscopy_target" }, page.GetCellA().GetValues());
		page.GetCellA().SetValue("transfer_kscopy_target");
		// The worker counts are hidden texts; one is set as it would read.
		page.GetCellB().SetValue("4");
		page.GetRowA().Clear();
		// ProfileSyncer connects the source first; the connect stops at the hidden settings query.
		// The page's log takes the run's reports on this (its UI) thread.
		for (int i = 0; i < 1000 && !log.Any(d => d.IsLink()); i++)
		{
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		Assert.Contains(log, d => d.IsLink() && d.GetKey().StartsWith("transfer_kscopy: ") && d.GetKey().Contains("s1324712261"));
	}
}

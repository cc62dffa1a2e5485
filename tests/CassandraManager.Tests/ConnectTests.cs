using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

public class ConnectTests
{
	private static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	// A connection to this machine with the given options, made and connected through the
	// program; returns the texts of the error form the connect shows, which the user closes.
	private static string Connect(ExportOptions3 options, out IWorkbook connection)
	{
		var container = ProgramContainer.Create();
		IShellView shell = container.Resolve<IShellView>();
		IDocumentController explorer = container.Resolve<IDocumentController>();
		explorer.Load();
		options.SetTags(new List<string> { "127.0.0.1" });
		connection = explorer.CreateNode(options, string.Empty);

		// The progress form shows what the worker reports; the user closes it.
		string shown = null;
		EventHandler idle = null;
		idle = delegate
		{
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ProgressDialog && f.Text == "Error");
			if (form == null)
				return;
			Application.Idle -= idle;
			shown = string.Join("\n", All(form).Select(c => c.Text));
			All(form).OfType<IButtonControl>().First().PerformClick();
		};
		Application.Idle += idle;
		shell.AddPanel(new TrialPageDefinition());
		return shown;
	}

	[Fact]
	public void TheConnectEntryOpensASessionOnTheServerAndShowsWhereTheLoadStops()
	{
		var options = new ExportOptions3();
		options.SetDescription("connect test");
		string shown = Connect(options, out IWorkbook connection);

		// The session ran the loader's first statement, the hidden settings query, on the server,
		// which refused it as a syntax error; the failed load leaves the connection closed.
		Assert.Contains(EmbeddedStringTable.GetString(1324712261), shown);
		Assert.False(connection.IsActive());
	}

	// With TLS on and a client certificate given as a .pfx file, the certificate loads and the
	// connect goes on to the same settings query.
	[Fact]
	public void AClientCertificateGivenAsAPfxFileLoadsAndTheConnectGoesOn()
	{
		string pfx = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N") + ".pfx");
		// A self-signed certificate with its key, saved as a password-protected PKCS#12 file.
		var keys = new RsaKeyPairGenerator();
		keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
		AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
		var generator = new X509V3CertificateGenerator();
		generator.SetSerialNumber(BigInteger.One);
		generator.SetIssuerDN(new X509Name("CN=client"));
		generator.SetSubjectDN(new X509Name("CN=client"));
		generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
		generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
		generator.SetPublicKey(pair.Public);
		var store = new Pkcs12StoreBuilder().Build();
		store.SetKeyEntry("client", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private))) });
		using (FileStream file = File.Create(pfx))
			store.Save(file, "pw".ToCharArray(), new SecureRandom());
		var options = new ExportOptions3();
		options.SetDescription("client certificate");
		options.SetBordered(true);
		options.Style().SetIsSecure(true);
		options.Style().SetCertificatePath(pfx);
		options.Style().SetKeyPassword("pw");
		try
		{
			Assert.Contains(EmbeddedStringTable.GetString(1324712261), Connect(options, out _));
		}
		finally
		{
			File.Delete(pfx);
		}
	}

	[Fact]
	public void TheMainMenusDeleteEntryIsEnabledForTheConnectionThatOffersItAndDeletesIt()
	{
		using (new TempSettings())
		{
			var container = ProgramContainer.Start();
			IHost host = container.Resolve<IHost>();
			host.GetShell().OpenDocument(container.Resolve<IIdentityInfo>());
			host.Launch();
			var options = new ExportOptions3();
			options.SetDescription("menu delete");
			options.SetTags(new List<string> { "127.0.0.1" });
			IDocumentController explorer = container.Resolve<IDocumentController>();
			explorer.CreateNode(options, string.Empty);

			// The selected closed connection offers the delete entry in its own menu, so the main
			// menu's entry is enabled as its drop-down opens; it deletes the connection once the user
			// agrees.
			ToolStripMenuItem group = ((Form)host.GetConfig()).MainMenuStrip.Items.OfType<ToolStripMenuItem>()
				.First(g => g.DropDownItems.OfType<ToolStripMenuItem>().Any(e => e.Tag is ConfigurationLoader));
			ToolStripMenuItem delete = group.DropDownItems.OfType<ToolStripMenuItem>().Single(e => e.Tag is ConfigurationLoader);
			group.ShowDropDown();
			Assert.True(delete.Enabled);
			group.HideDropDown();
			EventHandler idle = null;
			idle = delegate
			{
				Form form = Application.OpenForms.OfType<MessageDialog4>().FirstOrDefault();
				if (form == null)
					return;
				Application.Idle -= idle;
				All(form).OfType<IButtonControl>().First(b => b.DialogResult == DialogResult.Yes).PerformClick();
			};
			Application.Idle += idle;
			delete.PerformClick();
			Assert.False(explorer.Exists("menu delete"));
		}
	}
}

/*
 * Groups pieces of the document tree UI: menu entries that decide per node whether they apply, an
 * adapter that maps a node to its license ancestor, a registry that keeps one open view per grid
 * record, and a writer that saves page data to a file or stream. Menu entries are asked through
 * CanAccept with the node in question. ChangeRegistry.Add opens or brings forward the view for a
 * record. Because the registry's map is static, all registries share it, and each entry is dropped
 * when its view reports that it has closed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

internal sealed class ResolvingAdapter : DocumentTransformBase
{
	public ResolvingAdapter(AppConfig pConfig, IDesignSurface pSurface) : base( pConfig, pSurface)
	{  
	}

	/// <summary>
	/// Replaces the given node with whatever NodeHelpers.FindLicenseAncestor returns for it.
	/// </summary>
	protected override IDocumentNode TransformDocument(IDocumentNode pValue)
	{
		return NodeHelpers.FindLicenseAncestor(pValue);
	}
}

internal sealed class GenericNode : MenuItem
{
    public GenericNode()
        : base(EmbeddedStringTable.GetString(1324662569))
    {
    }
    /// <summary>
    /// This entry accepts every node and is hidden from menus and has no icon.
    /// </summary>
    public override bool CanAccept(IDocumentNode pValue)
    {
        return true;
    }
    public override bool IsCheckable()
    {
        return false;
    }
    public override Image GetIcon()
    {
        return null;
    }
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324662559);
    }  
}

internal sealed class ChangeRegistry : IRecordSink
{
    private readonly AppConfig config;
    private readonly IDesignSurface surface;

    public ChangeRegistry(AppConfig pConfig, IDesignSurface pSurface)
    {
        if (pConfig == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704295));
        if (pSurface == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704272));

        config = pConfig;
        surface = pSurface;
    }
    /// <summary>
    /// Static, so every ChangeRegistry instance reads and writes one shared record-to-view map.
    /// </summary>
    static readonly Hashtable registrations = new Hashtable();
    // A record already shown brings its view forward; otherwise a new view loads it.
    public void Add(IGridRecord pRecord)
    {
        ISessionContext context = (ISessionContext)registrations[pRecord];
        if (context == null)
        {
            // The presenter pairs the editor with its form; loading the record shows both.
            context = ((IResultPair<ISessionContext, IDocumentTree>)config.Resolve<IViewPresenter>()).GetFirst();
            context.Load(pRecord);
            // AddTo both hooks the close handler and records the pair, so the entry lasts only
            // until the view closes.
            AddTo(pRecord, context);
        }
        surface.SetActiveControl(context);
    }
    public void AddTo(IGridRecord pRecord, ISessionContext pContext)
    {
        pContext.AddViewHandler(new ViewHandler(OnViewClosed));

        // Hashtable.Add throws for a key already present, so AddTo is only for records not yet
        // registered.
        registrations.Add(pRecord, pContext);
    }
    // 이벤트 핸들링.
    void OnViewClosed(IViewItem pSender)
    {
        // Events must be removed to  prevent memory leaks
        pSender.RemoveViewHandler(new ViewHandler(OnViewClosed));

        // The map is keyed by record, so finding the record for a closing view takes a linear scan
        // of the entries.
        var record = registrations.Cast<DictionaryEntry>().Where(
            r => r.Value == (object)pSender).Select(r => (IGridRecord)r.Key).FirstOrDefault();

        registrations.Remove(record);
    }
}

internal sealed class ParentGateNode : MenuItem
{
    public ParentGateNode()
        : base(EmbeddedStringTable.GetString(1324734664))
    {
    }
    public override bool CanAccept(IDocumentNode pValue)
    {
        // Walks up the parent chain, and the nearest workbook decides. An active outer workbook
        // cannot override an inactive inner one, and a node with no workbook above it is refused.
        while (pValue != null)
        {
            if (pValue is IWorkbook)
                return ((IWorkbook)pValue).IsActive();
            pValue = pValue.GetParent();
        }
        return false;
    }  
    public override Image GetIcon()
    {
        return IconCatalog.GetOpenIcon();
    }
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324734655);
    }  
}

internal sealed class DocumentWriter
{
	private System.Text.Encoding encoding;
	private readonly IStringFormatter formatter;
	public DocumentWriter()
	{
		// The parameterless constructor leaves formatter null; both constructors default the
		// encoding to UTF-8.
		SetEncoding(System.Text.Encoding.UTF8);
	}
	public DocumentWriter(IStringFormatter pFormatter)
	{
		formatter = pFormatter;
		SetEncoding(System.Text.Encoding.UTF8);
	}
	public void WriteDocument(string filename,IPageSink value)
	{
		String path =filename; 

		// The encoding is read at write time, so SetEncoding must be called before WriteDocument
		// to take effect.
		XmlReportWriter writer = new XmlReportWriter(path,GetEncoding());
		writer.BeginDocument();
		SerializingWriter serializer = new SerializingWriter(writer, formatter);
		// Both WriteDocument overloads store the value under the same fixed key, between
		// BeginDocument and EndDocument.
		serializer.SetObject(EmbeddedStringTable.GetString(1324663704), value);
		writer.EndDocument();
	}
	public void WriteDocument(Stream filename,IPageSink value)
	{
		XmlReportWriter writer = new XmlReportWriter(filename,GetEncoding());
		writer.BeginDocument();
		SerializingWriter serializer = new SerializingWriter(writer, formatter);
		serializer.SetObject(EmbeddedStringTable.GetString(1324663704), value);
		writer.EndDocument();
	}
	public void WriteTypedDocument<T>(string filename, T value)where T : IPageSink
	{
		String path =filename; 

		XPathReader reader = new XPathReader(path);
		reader.Begin();
		try
		{
			ConfigReader r = new ConfigReader(reader, formatter);
			r.SaveRow(value, EmbeddedStringTable.GetString(1324663704), false);
		}
		finally {
			// Commit sits in finally so it runs even when SaveRow throws.
			reader.Commit();
		}
	}
	public void WriteTypedDocument<T>(Stream filename, T value)where T : IPageSink
	{
		XPathReader reader = new XPathReader(filename);
		reader.Begin();
		try {
			ConfigReader r = new ConfigReader(reader, formatter);
			r.SaveRow(value, EmbeddedStringTable.GetString(1324663704), false);
		}
		finally {
			reader.Commit();
		}
	}
	public System.Text.Encoding GetEncoding()
	{
		return encoding;
	}
	public void SetEncoding(System.Text.Encoding value)
	{
		encoding = value;
	}
}

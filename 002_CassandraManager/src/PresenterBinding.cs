using System;
using System.Collections.Generic;

/// <summary>
/// Connects the options model to the view: commands and cells are bound in the constructor and all
/// of them released in Unsubscribe.
/// </summary>
internal sealed class PresenterBinding : PresenterBase<ConnectionOptions2, IViewModel>, IPresenterBinding, IPresenter<ConnectionOptions2, IViewModel>, IResultPair<ConnectionOptions2, IViewModel>
{
    public PresenterBinding(ConnectionOptions2 options, IViewModel view, IAcceptor acceptor)
        : base(options, view, acceptor)
    {
        BindingExtensions2.BindTo(GetFirst().GetRowA(), GetSecond().GetRefreshCommand());
        BindingExtensions2.BindTo(GetFirst().GetRowB(), GetSecond().GetRetryCommand());
        BindingExtensions2.BindTo(GetFirst().GetRowD(), GetSecond().GetClearCommand());
        BindingExtensions2.BindTo(GetFirst().GetRowC(), GetSecond().GetExportCommand());
        BindingExtensions.Bind(GetFirst().GetCellA(), GetSecond().GetFolderBinding());
        BindingExtensions.Bind(GetFirst().GetCellC(), GetSecond().GetOptionBinding());
        BindingExtensions.Bind(GetFirst().GetCellB(), GetSecond().GetFormatBinding());
        GetFirst().AddRowAdded(OnSummaryChanged);
        GetFirst().AddRowChanged(OnKeysChanged);
        GetFirst().AddBatchChanged(OnBatchChanged);
        GetSecond().AddFolderChanged(OnFolderChanged);
        GetSecond().AddFormatChanged(OnFormatChanged);
    }

    private void OnSummaryChanged()
    {
        GetSecond().SetPanelKind(ToPanelKind(GetFirst().GetSummary()));
    }

    private void OnFolderChanged(string folder)
    {
        GetFirst().SetFolder(folder);
    }

    private void OnFormatChanged(string text)
    {
        GetFirst().SetSearch(text);
    }

    /// <summary>
    /// Pushes the current model state into the view so it matches without waiting for change
    /// events.
    /// </summary>
    protected override void Synchronize()
    {
        GetSecond().SetPanelKind(ToPanelKind(GetFirst().GetSummary()));
        GetSecond().ApplySelection(GetFirst().GetKeysA(), GetFirst().GetKeysB());
    }

    /// <summary>
    /// Must mirror every binding and handler added in the constructor, or the view keeps this
    /// presenter alive.
    /// </summary>
    protected override void Detach()
    {
        GetFirst().GetRowA().Refresh();
        GetFirst().GetRowB().Refresh();
        GetFirst().GetRowD().Refresh();
        GetFirst().GetRowC().Refresh();
        GetFirst().GetCellA().Unbind();
        GetFirst().GetCellC().Unbind();
        GetFirst().GetCellB().Unbind();
        GetFirst().RemoveRowAdded(OnSummaryChanged);
        GetFirst().RemoveRowChanged(OnKeysChanged);
        GetFirst().RemoveBatchChanged(OnBatchChanged);
        GetSecond().RemoveFolderChanged(OnFolderChanged);
        GetSecond().RemoveFormatChanged(OnFormatChanged);
    }

    private void OnKeysChanged()
    {
        GetSecond().ReloadItems(GetFirst().GetKeysB());
    }

    private IEnumerable<Fragment> ToFragments(IEnumerable<ItemDescriptor> descriptors)
    {
        List<Fragment> list = new List<Fragment>();
        foreach (ItemDescriptor item in descriptors)
        {
            list.Add(ToFragment(item));
        }
        return list;
    }

    /// <summary>
    /// Checks run in order, so a descriptor with several flags maps by the first match; read-only
    /// wins over folder.
    /// </summary>
    private static Fragment ToFragment(ItemDescriptor descriptor)
    {
        if (descriptor.IsReadOnly())
        {
            return Fragment.FromFileNameRanged(descriptor.GetKey());
        }
        if (descriptor.IsFolder())
        {
            return Fragment.FromParts(descriptor.GetName(), descriptor.GetModifiedTicks(), descriptor.GetSize(), descriptor.GetPath());
        }
        if (descriptor.IsHidden())
        {
            return Fragment.FromKeyAndLabel(descriptor.GetName(), descriptor.GetTarget());
        }
        if (descriptor.IsLink())
        {
            return Fragment.FromFileNameFlagged(descriptor.GetKey());
        }
        return Fragment.FromFileName(descriptor.GetKey());
    }

    /// <summary>
    /// Any request kind beyond the three mapped ones throws.
    /// </summary>
    private static PanelKind ToPanelKind(RequestKind kind)
    {
        return kind switch
        {
            RequestKind.externa => PanelKind.External,
            RequestKind.interna => PanelKind.Internal,
            RequestKind.tidigare => PanelKind.Earlier,
            _ => throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707425)),
        };
    }

    private void OnBatchChanged(IEnumerable<ItemDescriptor> descriptors)
    {
        GetSecond().ApplyProgressUpdates(ToFragments(descriptors));
    }
}

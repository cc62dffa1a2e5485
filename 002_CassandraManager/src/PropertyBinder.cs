/*
 * Ties a data source to a filter view. The constructor binds seven source values to view controls
 * and subscribes three handlers. The view's two name requests are answered straight from the
 * source. When the source raises its start note, OnStart removes all three handlers, so the view's
 * name requests go unanswered from then on.
 */
using System;
using System.Collections.Generic;

internal sealed class PropertyBinder : BinderBase
{
    private readonly IDatabaseSource _source;
    private readonly IFilterPanel2 _view;

    public PropertyBinder(IDatabaseSource source, IFilterPanel2 view)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }
        if (view == null)
        {
            throw new ArgumentNullException(nameof(view));
        }
        _source = source;
        _view = view;

        // The tree root and tree label are cast to ControlBinding. A view that returns another
        // type makes the cast throw InvalidCastException.
        BindingExtensions.Bind(source.GetServerName(), (ControlBinding)view.GetTreeRoot());
        BindingExtensions.Bind(source.GetPrimaryKey(), view.GetNodeA());
        BindingExtensions.Bind(source.GetForeignKey(), view.GetNodeB());
        BindingExtensions.Bind(source.GetStatus(), view.GetSelectorA());
        BindingExtensions.Bind(source.GetVersion(), view.GetSelectorB());
        BindingExtensions.Bind(source.GetRange(), view.GetGroupItem());
        BindingExtensions.Bind(source.GetSchemaName(), (ControlBinding)view.GetTreeLabel());

        source.AddNote(new StartHandler(OnStart));
        // Node-added requests are answered with table names and node-removed requests with view
        // names.
        view.AddNodeAdded(new EnumerateHandler(GetTableNames));
        view.AddNodeRemoved(new GetNamesHandler(GetViewNames));
    }

    private void OnStart()
    {
        // New delegate instances still remove the earlier subscriptions, because delegates compare
        // equal by target and method.
        _source.RemoveNote(new StartHandler(OnStart));
        _view.RemoveNodeAdded(new EnumerateHandler(GetTableNames));
        _view.RemoveNodeRemoved(new GetNamesHandler(GetViewNames));
    }

    private void GetViewNames(out IEnumerable<string> names)
    {
        names = _source.GetViewNames();
    }

    private void GetTableNames(out IEnumerable<string> names)
    {
        names = _source.GetTableNames();
    }
}

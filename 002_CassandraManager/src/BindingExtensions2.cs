/// <summary>
/// Binds a node to an options set. The node first takes the set's enabled, visible and title
/// values, then follows later changes through handlers on a BindingState that holds both ends. When
/// the node notifies its subscribers, the set is cleared.
/// </summary>
internal static class BindingExtensions2
{
    public static void BindTo(this IOptionsSet options, INodeSource node)
    {
        BindingExtensions2.BindingState state = new BindingExtensions2.BindingState();
        state.target = node;
        state.source = options;
        state.target.SetEnabled(state.source.IsEnabled());
        state.target.SetVisible(state.source.IsVisible());
        // An empty title is not copied, so the node keeps its own.
        if (state.source.GetTitle() != string.Empty)
        {
            state.target.SetTitle(state.source.GetTitle());
        }
        state.source.AddChangedHandler(new BoolHandler(state.ApplyEnabled));
        state.source.AddColumn(new BoolNotifier(state.ApplyReadOnly));
        state.source.AddAnnotation(new Annotation(state.ApplyText));
        state.target.AddSubscriber(new ItemNotifier(state.HandleClosed));
    }

    private sealed class BindingState
    {
        public void ApplyEnabled(bool value)
        {
            this.target.SetEnabled(value);
        }

        public void ApplyReadOnly(bool value)
        {
            // The notifier registered through AddColumn drives the node's visibility.
            this.target.SetVisible(value);
        }

        public void ApplyText(string value)
        {
            this.target.SetTitle(value);
        }

        public void HandleClosed(INodeSource node)
        {
            this.source.Clear();
        }

        public INodeSource target;
        public IOptionsSet source;
    }
}

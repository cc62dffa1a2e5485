/// <summary>
/// Callback that passes a ThemeOption named appsettingssave to subscribers.
/// </summary>
internal delegate void ItemAddedHandler(ThemeOption appsettingssave);

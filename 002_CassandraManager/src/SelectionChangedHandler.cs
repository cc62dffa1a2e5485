/// <summary>
/// Callback carrying one string and three integers; IDocumentHost takes it for colour changes.
/// </summary>
internal delegate void SelectionChangedHandler(string fadeposition, int actualposition, int selectedtabindex, int mousepoz);

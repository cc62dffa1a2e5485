/// <summary>
/// Callback that passes a single boolean named isenable.
/// </summary>
internal delegate void EnabledHandler(bool isenable);

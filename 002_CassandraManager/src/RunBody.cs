/// <summary>
/// Delegate that receives an IStatusReporter and returns nothing.
/// </summary>
internal delegate void RunBody(IStatusReporter reporter);

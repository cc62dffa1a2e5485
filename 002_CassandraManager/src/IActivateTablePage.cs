/// <summary>
/// Delegate type that takes nothing and returns nothing.
/// </summary>
internal delegate void VoidAction2();

/// <summary>
/// Callback that passes one string, testtablename, to each subscriber.
/// </summary>
internal delegate void PrintHandler(string testtablename);

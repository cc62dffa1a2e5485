/// <summary>
/// Delegate that maps a string to an enumerable of ReferenceInfo records.
/// </summary>
internal delegate System.Collections.Generic.IEnumerable<ReferenceInfo> RecordLoader(string p0);

/// <summary>
/// Marks the class that supplies the fixed storage and resource names (TextTemplate).
/// </summary>
internal interface IStorageInfo
{
}

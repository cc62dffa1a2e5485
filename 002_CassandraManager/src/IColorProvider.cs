/// <summary>
/// Two queries per link definition: HasColor gives a boolean, and GetColor gives a
/// System.Drawing.Color.
/// </summary>
internal interface IColorProvider {
	bool HasColor(LinkDefinition p0);
	System.Drawing.Color GetColor(LinkDefinition p0);
}

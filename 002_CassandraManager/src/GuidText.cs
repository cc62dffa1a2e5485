using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reads the GUIDs that the designer code keeps in the string table. Where the text is no GUID (the
/// string table's stand-in gives each id's number), the GUID is made from the text's bytes, so the
/// same text always gives the same GUID.
/// </summary>
internal static class GuidText
{
	internal static Guid Parse(string text)
	{
		Guid guid;
		if (Guid.TryParse(text, out guid))
		{
			return guid;
		}
		using (MD5 md5 = MD5.Create())
		{
			return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
		}
	}
}

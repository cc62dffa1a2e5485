/// <summary>
/// Builds the CQL that creates, alters or drops a user. The password is written only when one is
/// set; the active flag is the superuser status.
/// </summary>
internal sealed class ExpressionFormatter
{
	internal string FormatSource(ItemState user)
	{
		return $"CREATE USER {CqlText.QuoteSingle(user.GetName())}{FormatOptions(user)};";
	}

	/// <summary>
	/// Alters the user that the editor shows, with the new password and status.
	/// </summary>
	internal string FormatWithContext(IScriptEditor editor, ItemState user)
	{
		return $"ALTER USER {CqlText.QuoteSingle(editor.GetScript().GetName())}{FormatOptions(user)};";
	}

	internal string FormatTarget(IScriptEditor editor)
	{
		return $"DROP USER {CqlText.QuoteSingle(editor.GetScript().GetName())};";
	}

	private static string FormatOptions(ItemState user)
	{
		string password = user.GetLabel() != string.Empty ? " WITH PASSWORD " + CqlText.QuoteSingle(user.GetLabel()) : string.Empty;
		return password + (user.IsActive() ? " SUPERUSER" : " NOSUPERUSER");
	}
}

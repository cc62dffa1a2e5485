using Org.BouncyCastle.OpenSsl;

/// <summary>
/// Hands the PEM reader the password given for an encrypted private key.
/// </summary>
internal sealed class PasswordFinder : IPasswordFinder
{
	private readonly string password;

	public PasswordFinder(string password)
	{
		this.password = password;
	}

	public char[] GetPassword()
	{
		return password.ToCharArray();
	}
}

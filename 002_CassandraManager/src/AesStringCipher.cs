// Stand-in: the original cipher key is not in this tree; this one protects values for the current user on this machine.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Protects secret settings (such as passwords) in saved documents with AES. A protected value is
/// the marker followed by Base64 of the random IV and the cipher text.
/// </summary>
internal sealed class AesStringCipher : IStringFormatter
{
	private const string Marker = "aes:";

	private static readonly byte[] Salt = Encoding.UTF8.GetBytes("CassandraManager.AesStringCipher");

	public string EscapeValue(string value)
	{
		using (Aes aes = CreateAes())
		{
			aes.GenerateIV();
			using (MemoryStream output = new MemoryStream())
			{
				output.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] plain = Encoding.UTF8.GetBytes(value);
					crypto.Write(plain, 0, plain.Length);
				}
				return Marker + Convert.ToBase64String(output.ToArray());
			}
		}
	}

	public bool IsReserved(string word)
	{
		return word.StartsWith(Marker, StringComparison.Ordinal);
	}

	/// <summary>
	/// Text that is not valid cipher text for this user throws CryptographicException or
	/// FormatException.
	/// </summary>
	public string Unprotect(string text)
	{
		byte[] data = Convert.FromBase64String(text.Substring(Marker.Length));
		using (Aes aes = CreateAes())
		{
			byte[] iv = new byte[aes.BlockSize / 8];
			Array.Copy(data, iv, iv.Length);
			aes.IV = iv;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
				return Encoding.UTF8.GetString(plain);
			}
		}
	}

	private static Aes CreateAes()
	{
		Aes aes = Aes.Create();
		using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Environment.UserName + "@" + Environment.MachineName, Salt, 10000))
		{
			aes.Key = derive.GetBytes(32);
		}
		return aes;
	}
}

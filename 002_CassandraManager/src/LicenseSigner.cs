using System;
using System.Security.Cryptography;
using System.Text;

internal abstract class LicenseSigner
{
    private string signature;

    protected abstract string GetPublicKeyXml();

    protected LicenseSigner()
    {
    }

    /// <summary>
    /// Generates the final key.
    /// </summary>
    public void Sign(string userName, FeatureFlags flags, DisplayMode mode, DateTime validFrom)
    {
        if (userName == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324663993));
        }
        // The signed payload joins user, flags, mode and date with one separator; the signature is
        // appended with that same separator, then the whole is Base64 encoded and wrapped.
        string text = userName + EmbeddedStringTable.GetString(1324675268) + FlagsFormatter.FormatFlags(flags) + EmbeddedStringTable.GetString(1324675268) + ModeConverter.ToText(mode) + EmbeddedStringTable.GetString(1324675268) + FormatDate(validFrom);
        byte[] value = ComputeHash(text);
        string text2 = Convert.ToBase64String(SignHash(value));
        string s = text + EmbeddedStringTable.GetString(1324675268) + text2;
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        signature = WrapLines(Convert.ToBase64String(bytes));
    }

    /// <summary>
    /// Generates an RSA key pair.
    /// </summary>
    /// <param name="privateKey">The private key.</param>
    /// <param name="publicKey">The public key.</param>
    public static void GenerateKeyPair(out string privateKey, out string publicKey)
    {
        RSACryptoServiceProvider rSACryptoServiceProvider = new RSACryptoServiceProvider();
        try
        {
            // Key pairs are 1024-bit RSA, exported as XML with and without the private parameters.
            rSACryptoServiceProvider.KeySize = 1024;
            privateKey = rSACryptoServiceProvider.ToXmlString(includePrivateParameters: true);
            publicKey = rSACryptoServiceProvider.ToXmlString(includePrivateParameters: false);
        }
        finally
        {
            ((IDisposable)rSACryptoServiceProvider)?.Dispose();
        }
    }

    private static byte[] ComputeHash(string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        return SHA1.Create().ComputeHash(bytes);
    }

    private byte[] SignHash(byte[] hash)
    {
        RSACryptoServiceProvider rSACryptoServiceProvider = new RSACryptoServiceProvider();
        try
        {
            // Signs with whatever key XML the subclass returns; signing needs private parameters
            // in it.
            rSACryptoServiceProvider.FromXmlString(GetPublicKeyXml());
            return rSACryptoServiceProvider.SignHash(hash, CryptoConfig.MapNameToOID(EmbeddedStringTable.GetString(1324664046)));
        }
        finally
        {
            ((IDisposable)rSACryptoServiceProvider)?.Dispose();
        }
    }

    private static string FormatDate(DateTime date)
    {
        return date.ToString(EmbeddedStringTable.GetString(1324663970));
    }

    /// <summary>
    /// Splits into 60-character lines, each ending with a newline; 130 characters give lines of 60,
    /// 60 and 10.
    /// </summary>
    private static string WrapLines(string text)
    {
        StringBuilder stringBuilder = new StringBuilder();
        string remaining = text;
        while (remaining.Length > 0)
        {
            int num = ((remaining.Length < 60) ? remaining.Length : 60);
            stringBuilder.Append(remaining, 0, num).AppendLine();
            remaining = remaining.Remove(0, num);
        }
        return stringBuilder.ToString();
    }

    public string GetSignature()
    {
        return signature;
    }
}

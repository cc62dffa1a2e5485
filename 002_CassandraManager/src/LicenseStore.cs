/*
 * Turns a license text into a LicenseInfo after checking an RSA signature against a public key
 * that the subclass supplies. Parse first hashes the raw text and compares it with the subclass's
 * blocked list. Otherwise it strips separators and trailing whitespace, Base64-decodes the text
 * and splits the UTF-8 result into five sections. It then verifies the signature in the fifth
 * section over the first four, and reads client name, feature flags, mode and an eight-digit
 * expiry from them. Any ValidationException raised along the way is caught in Parse and yields
 * LicenseInfo.Load().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public abstract class LicenseStore
{
    protected LicenseStore()
    {

    }

    /// <summary>
    /// Subclasses return the RSA public key as XML, in the form
    /// RSACryptoServiceProvider.FromXmlString reads.
    /// </summary>
    protected abstract string PublicKeyXml();
    /// <summary>
    /// Hash strings compared against the two hashes of the raw license text; a match skips parsing.
    /// </summary>
    protected abstract IEnumerable<string> OrganisationsBlackList();

    public LicenseInfo Parse(string licenca)
    {
        // Checked on the raw input before any decoding, so a blocked entry returns LoadBackup even
        // when the text is malformed.
        if (this.OrganizacaoEstaBloqueada(licenca))
        {
            return LicenseInfo.LoadBackup();
        }

        string[] sessoes;
        string conteudo;
        byte[] buffer;
        FeatureFlags modulos;
        System.Int32 i;
        string assinaturaTemp;
        byte[] temp;
        string nomeCliente;
        DisplayMode nivelExpiracao;
        DateTime validade;
        LicenseInfo retorno;

        try
        {
            // A Base64 failure surfaces here as ValidationException from ConvertLicToBytes, which
            // the outer catch turns into LicenseInfo.Load().
            buffer = ConvertLicToBytes(retiraCaracteresExtras(licenca));

            try
            {
                conteudo = Encoding.UTF8.GetString(buffer);
            }
            catch
            {
                throw new ValidationException();
            }

            // Both separator strings are normalised to one before splitting. RemoveEmptyEntries
            // drops empty sections, so an empty field changes the count and fails the length
            // check.
            conteudo = conteudo.Replace(EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324675268));
            sessoes = conteudo.Split(new string[] { EmbeddedStringTable.GetString(1324675268) }, StringSplitOptions.RemoveEmptyEntries);

            //Aqui, já são esperados 5 indices, já que aqui deveria está com a licença de fato, com a assinatura no sessoes[4] <signaturebase64>
            if (sessoes.Length != 5)
            {
                throw new ValidationException();
            }

            assinaturaTemp = String.Empty;

            // Rebuilds the signed text from sections 0 to 3, joined by the separator with none
            // trailing; the signature only verifies if this matches the signed bytes exactly.
            for (i = 0; i <= 3; i++)
            {
                assinaturaTemp += sessoes[i];

                if (i != 3)
                {
                    assinaturaTemp += EmbeddedStringTable.GetString(1324675268);
                }
            }

            temp = ConvertLicToBytes(sessoes[4]);

            //Aqui foi feita a verificação se, aquela licença atende a criptografia do publickey da aplicação
            if (!VerifySchema(assinaturaTemp, temp))
            {
                throw new ValidationException();
            }

            nomeCliente = sessoes[0];
            modulos = FlagsFormatter.ParseFlags(sessoes[1]);
            nivelExpiracao = ModeConverter.FromText(sessoes[2]);
            validade = ConvertDBToDateTime(sessoes[3]);
            // A client name equal to one embedded string gets a fixed expiry, whatever section 3
            // says.
            if (nomeCliente == EmbeddedStringTable.GetString(1324663583))
            {
                validade = new DateTime(2015, 9, 30);
            }
            // With the Expiracao flag present the result is built by CreateEvaluation, otherwise
            // by CreateLicense.
            if ((modulos & FeatureFlags.Expiracao) == FeatureFlags.Expiracao)
            {
                retorno = LicenseInfo.CreateEvaluation(nomeCliente, modulos, nivelExpiracao, validade);
            }
            else
            {
                retorno = LicenseInfo.CreateLicense(nomeCliente, modulos, nivelExpiracao, validade);
            }

        }
        catch (ValidationException)
        {
            retorno = LicenseInfo.Load();
        }

        return retorno;

    }

    private static string retiraCaracteresExtras(string licenca)
    {
        // Trims trailing spaces, CR, LF and tab, then removes every occurrence of both separator
        // strings by splitting and rejoining. Input with nothing left throws ValidationException.
        string[] sessoes = licenca.TrimEnd(new char[] { ' ', '\r', '\n' ,'\t'}).Replace(EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324675268)).Split(new string[] { EmbeddedStringTable.GetString(1324675268) }, StringSplitOptions.RemoveEmptyEntries);

        if (sessoes.Length == 0)
        {
            throw new ValidationException();
        }

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < sessoes.Length; i++)
        {
            sb.Append(sessoes[i]);
        }

        return sb.ToString();
    }

    private bool VerifySchema(string conteudo, byte[] assinatura)
    {
        byte[] fileBytes;
        byte[] fileHash;
        RSACryptoServiceProvider rsa;

        fileBytes = Encoding.UTF8.GetBytes(conteudo);
        // The UTF-8 bytes are hashed with SHA-1, and VerifyHash checks the signature against that
        // hash using the OID mapped from an embedded algorithm name.
        fileHash = SHA1.Create().ComputeHash(fileBytes);
        rsa = new RSACryptoServiceProvider();

        try
        {
            rsa.FromXmlString(this.PublicKeyXml());

            return rsa.VerifyHash(fileHash, CryptoConfig.MapNameToOID(EmbeddedStringTable.GetString(1324664046)), assinatura);
        }
        finally
        {
            rsa.Dispose();
        }
    }

    private static DateTime ConvertDBToDateTime(string dbData)
    {
        // Expects exactly eight characters: four for the year, two for the month and two for the
        // day. An out-of-range part makes the DateTime constructor throw, which is rethrown as
        // ValidationException.
        if (dbData.Length != 8)
        {
            throw new ValidationException();
        }

        try
        {
            System.Int32 ano, mes, dia;

            ano = Int32.Parse(dbData.Substring(0, 4), System.Globalization.CultureInfo.InvariantCulture);
            mes = Int32.Parse(dbData.Substring(4, 2), System.Globalization.CultureInfo.InvariantCulture);
            dia = Int32.Parse(dbData.Substring(6, 2), System.Globalization.CultureInfo.InvariantCulture);

            return new DateTime(ano, mes, dia);
        }
        catch
        {
            throw new ValidationException();
        }
    }

    private static byte[] ConvertLicToBytes(string value)
    {
        try
        {
            return Convert.FromBase64String(value);
        }
        catch (FormatException)
        {
            throw new ValidationException();
        }
    }

    private bool OrganizacaoEstaBloqueada(string licenca)
    {
        string hashLicenca = HashHelper.HashText(licenca);
        string hashLicencaAscii = HashHelper.HashAsciiTrimmed(licenca);

        foreach (string nomeExcluido in this.OrganisationsBlackList())
        {
            if (hashLicenca == nomeExcluido || hashLicencaAscii == nomeExcluido)
            {
                return true;
            }
        }

        return false;
    }
}

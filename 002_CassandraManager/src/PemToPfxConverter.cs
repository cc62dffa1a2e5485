/*
 * Loads a PEM file holding certificates and a private key, and rebuilds them as an in-memory
 * PKCS#12 certificate. The constructor does all the work: GetCerString keeps only the BEGIN/END
 * blocks, PemReader yields objects one at a time, certificates are collected into a chain and the
 * key pair is kept, then both are saved to a Pkcs12Store and reloaded as an X509Certificate2. The
 * same password goes to the PEM reader's finder and to the PKCS#12 save and load.
 */
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;

internal sealed class PemToPfxConverter
{
    private readonly string _issuer;
    private readonly X509Certificate2 _cert;

    public PemToPfxConverter(string publicKeyPath, string password)
    {
        var reader = new StringReader(GetCerString(publicKeyPath));
        PasswordFinder passwordFind = new PasswordFinder(password);
        PemReader pemReader = new PemReader(reader, passwordFind);
        List<X509CertificateEntry> chain = new List<X509CertificateEntry>();
        object pemObj;
        AsymmetricCipherKeyPair keys = null;
        while ((pemObj = pemReader.ReadObject()) != null)
        {
            if (pemObj is Org.BouncyCastle.X509.X509Certificate)
            {
                X509CertificateEntry newEntry = new X509CertificateEntry((Org.BouncyCastle.X509.X509Certificate)pemObj);
                // Inserting at the front reverses file order, so if the file holds certificate A
                // then B, the chain given to the store is [B, A].
                chain.Insert(0, newEntry);
                List<object> oidList = new List<object>();
                foreach (object item in newEntry.Certificate.SubjectDN.GetOidList())
                {
                    oidList.Insert(0, item);
                }
                List<object> valus = new List<object>();
                foreach (object item in newEntry.Certificate.SubjectDN.GetValueList())
                {
                    valus.Insert(0, item);
                }
                // Count is 1 only right after the first certificate is read, so _issuer comes from
                // that certificate's subject, with its OID and value lists both reversed.
                if (chain.Count == 1)
                {
                    X509Name x509Name = new X509Name(oidList, valus);
                    _issuer = x509Name.ToString();
                }
            }
            else if (pemObj is AsymmetricCipherKeyPair)
            {
                keys = (AsymmetricCipherKeyPair)pemObj;
            }
            else if (pemObj is RsaPrivateCrtKeyParameters)
            {
                // A bare RSA private key is turned into a key pair; any later key object in the
                // file replaces an earlier one.
                keys = DotNetUtilities.GetRsaKeyPair(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)pemObj));
            }
        }

        if (keys == null)
        {
            throw new AppException("Private not found in key file");
        }

        if (chain.Count == 0)
        {
            throw new AppException("Certification not found in key file");
        }

        Pkcs12Store store = new Pkcs12StoreBuilder().Build();
        // The key and the whole chain go under one alias, so the store holds a single entry.
        store.SetKeyEntry("cert", new AsymmetricKeyEntry(keys.Private), chain.ToArray());
        using var stream = new MemoryStream();
        store.Save(stream, password.ToCharArray(), new SecureRandom());
        _cert = new X509Certificate2(stream.ToArray(), password);
    }



    private static string GetCerString(string file)
    {

        string[] lines = TextUtil.SplitRecords(File.ReadAllText(file, Encoding.ASCII));

        int nesting = 0;
        StringBuilder sb = new StringBuilder();
        foreach (var line in lines)
        {
            // A line is kept while inside a BEGIN/END block, and the END line itself is kept too;
            // any text between blocks is dropped.
            if (line.StartsWith("-----BEGIN"))
                nesting++;

            bool end = line.StartsWith("-----END");
            if (end && nesting > 0)
                nesting--;

            if (nesting > 0 || end)
                sb.Append(line + "\n");
        }

        return sb.ToString();
    }


    public string GetSubjectName()
    {
        return _issuer;
    }

    public X509Certificate2 GetCertificate()
    {
        return _cert;
    }
}

/*
 * Creates, converts and checks RSA keys in PEM form. GenerateKeyPair writes a new key through
 * PemUtils into private and public PEM strings. Base64ToPemFormat adds the BEGIN/END lines and
 * PemtoBase64Format strips them. Validation first looks for the label text, then parses the PEM
 * and imports its parameters.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Helper;

public class RsaKeyHelper
{
    public const string PublicKeyLabel = "PUBLIC KEY";

    public static string Base64ToPemFormat(string base64Value, string label)
    {
        var sb = new StringBuilder();
        int start = 0;
        // PEM body lines hold 64 characters. A 130-character input gives lines of 64, 64 and 2,
        // and an empty input gives only the BEGIN and END lines.
        int len = 64;

        sb.AppendLine($"-----BEGIN {label}-----");

        while (start < base64Value.Length)
        {
            var end = Math.Min(start + len, base64Value.Length);
            sb.AppendLine(base64Value.Substring(start, end - start));
            start = end;
        }

        sb.AppendLine($"-----END {label}-----");

        return sb.ToString();
    }

    public static Daldevel.Server.Helpers.RsaKeyHelper.RsaKeyPair GenerateKeyPair(int keySizeInBits)
    {
        var rsa = RSA.Create(keySizeInBits);

        string privateKey = ExtractPrivateKey(rsa);
        string publicKey = ExtractPublicKey(rsa);

        return new Daldevel.Server.Helpers.RsaKeyHelper.RsaKeyPair(privateKey, publicKey);
    }

    public static string PemtoBase64Format(string pemValue, string label)
    {
        // Only CR, LF and the exact BEGIN/END lines for this label are removed; spaces or a
        // different label stay in the result.
        return pemValue
            .Replace("\n", string.Empty)
            .Replace("\r", string.Empty)
            .Replace("-----BEGIN " + label + "-----", string.Empty)
            .Replace("-----END " + label + "-----", string.Empty);
    }

    public static bool ValidatePrivateKey(string privateKey)
    {
        return ValidateKey(privateKey, "PRIVATE KEY");
    }

    public static bool ValidatePublicKey(string publicKey)
    {
        return ValidateKey(publicKey, PublicKeyLabel);
    }

    private static string ExtractPrivateKey(RSA rsa)
    {
        using (var ms = new MemoryStream())
        {
            var pemWriter = new PemUtils.PemWriter(ms);
            pemWriter.WritePrivateKey(rsa);

            // Writing leaves the stream at its end, so it is rewound before the PEM text is read
            // back; the public key path below does the same.
            ms.Seek(0, SeekOrigin.Begin);
            return new StreamReader(ms).ReadToEnd();
        }
    }

    private static string ExtractPublicKey(RSA rsa)
    {
        using (var ms = new MemoryStream())
        {
            var pemWriter = new PemUtils.PemWriter(ms);
            pemWriter.WritePublicKey(rsa);

            ms.Seek(0, SeekOrigin.Begin);
            return new StreamReader(ms).ReadToEnd();
        }
    }

    private static bool ValidateKey(string key, string keyType)
    {
        // The label test is a substring match, so "PRIVATE KEY" is also found in an "RSA PRIVATE
        // KEY" header. A null or empty key fails before any parsing.
        return !string.IsNullOrEmpty(key) && key.Contains(keyType) && ValidateKey(key);
    }

    private static bool ValidateKey(string key)
    {
        // Any exception from reading the PEM or importing its parameters gives false. True means
        // both RSA.Create and RSACryptoServiceProvider accepted the parameters.
        try
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(key)))
            {
                var pemReader = new PemUtils.PemReader(ms);
                var parameters = pemReader.ReadRsaKey();
                var rsa = RSA.Create(parameters);
                var csp = new RSACryptoServiceProvider();
                csp.ImportParameters(parameters);
            }

            return true;
        }
        catch
        {
            return false;
        }
    }
}

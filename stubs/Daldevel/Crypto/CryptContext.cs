// Stand-in for the maker's library (Daldevel.Crypto): creation of self-signed certificates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Daldevel.Crypto
{
    public class SelfSignedCertProperties
    {
        public X500DistinguishedName Name { get; set; }

        public bool IsPrivateKeyExportable { get; set; }
    }

    /// <summary>
    /// Creates RSA 2048 / SHA-256 server-authentication certificates, valid for five years, that
    /// sign themselves. The certificate is DER-encoded here (Mono has no CertificateRequest).
    /// </summary>
    public sealed class CryptContext : IDisposable
    {
        private const string Sha256WithRsa = "1.2.840.113549.1.1.11";
        private const string RsaEncryption = "1.2.840.113549.1.1.1";

        private bool opened;

        public void Open()
        {
            opened = true;
        }

        public X509Certificate2 CreateSelfSignedCertificate(SelfSignedCertProperties properties)
        {
            if (!opened)
            {
                throw new InvalidOperationException("The context is not open.");
            }

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                RSAParameters key = rsa.ExportParameters(false);
                byte[] name = properties.Name.RawData;
                DateTime now = DateTime.UtcNow;
                var serial = new byte[16];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(serial);
                }

                serial[0] &= 0x7F;

                byte[] algorithm = Der.Sequence(Der.Oid(Sha256WithRsa), Der.Null());
                byte[] publicKey = Der.Sequence(
                    Der.Sequence(Der.Oid(RsaEncryption), Der.Null()),
                    Der.BitString(Der.Sequence(Der.Integer(key.Modulus), Der.Integer(key.Exponent))));
                byte[] extensions = Der.Tagged(3, Der.Sequence(
                    Der.Extension(new X509BasicConstraintsExtension(false, false, 0, true)),
                    Der.Extension(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true)),
                    Der.Extension(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false))));

                byte[] tbs = Der.Sequence(
                    Der.Tagged(0, Der.Integer(new byte[] { 2 })),
                    Der.Integer(serial),
                    algorithm,
                    name,
                    Der.Sequence(Der.Time(now.AddDays(-1)), Der.Time(now.AddYears(5))),
                    name,
                    publicKey,
                    extensions);

                byte[] signature = rsa.SignData(tbs, CryptoConfig.MapNameToOID("SHA256"));
                byte[] certificate = Der.Sequence(tbs, algorithm, Der.BitString(signature));

                using (var unsigned = new X509Certificate2(certificate))
                using (X509Certificate2 withKey = unsigned.CopyWithPrivateKey(rsa))
                {
                    X509KeyStorageFlags flags = X509KeyStorageFlags.PersistKeySet;
                    if (properties.IsPrivateKeyExportable)
                    {
                        flags |= X509KeyStorageFlags.Exportable;
                    }

                    return new X509Certificate2(withKey.Export(X509ContentType.Pfx, string.Empty), string.Empty, flags);
                }
            }
        }

        public void Dispose()
        {
            opened = false;
        }

        /// <summary>The few DER encodings a certificate needs.</summary>
        private static class Der
        {
            public static byte[] Sequence(params byte[][] items) => Encode(0x30, Concat(items));

            public static byte[] Tagged(int number, byte[] content) => Encode((byte)(0xA0 | number), content);

            public static byte[] Null() => new byte[] { 0x05, 0x00 };

            public static byte[] BitString(byte[] content) => Encode(0x03, Concat(new byte[] { 0 }, content));

            public static byte[] OctetString(byte[] content) => Encode(0x04, content);

            /// <summary>An unsigned big-endian integer.</summary>
            public static byte[] Integer(byte[] value)
            {
                int start = 0;
                while (start < value.Length - 1 && value[start] == 0)
                {
                    start++;
                }

                var trimmed = new byte[value.Length - start];
                Array.Copy(value, start, trimmed, 0, trimmed.Length);
                return Encode(0x02, (trimmed[0] & 0x80) != 0 ? Concat(new byte[] { 0 }, trimmed) : trimmed);
            }

            public static byte[] Time(DateTime utc)
            {
                return utc.Year < 2050
                    ? Encode(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss") + "Z"))
                    : Encode(0x18, Encoding.ASCII.GetBytes(utc.ToString("yyyyMMddHHmmss") + "Z"));
            }

            public static byte[] Oid(string value)
            {
                string[] parts = value.Split('.');
                var body = new List<byte> { (byte)(int.Parse(parts[0]) * 40 + int.Parse(parts[1])) };
                for (int i = 2; i < parts.Length; i++)
                {
                    long n = long.Parse(parts[i]);
                    var chunk = new Stack<byte>();
                    chunk.Push((byte)(n & 0x7F));
                    n >>= 7;
                    while (n > 0)
                    {
                        chunk.Push((byte)((n & 0x7F) | 0x80));
                        n >>= 7;
                    }

                    body.AddRange(chunk);
                }

                return Encode(0x06, body.ToArray());
            }

            public static byte[] Extension(X509Extension extension)
            {
                return extension.Critical
                    ? Sequence(Oid(extension.Oid.Value), new byte[] { 0x01, 0x01, 0xFF }, OctetString(extension.RawData))
                    : Sequence(Oid(extension.Oid.Value), OctetString(extension.RawData));
            }

            private static byte[] Encode(byte tag, byte[] content)
            {
                using (var output = new MemoryStream())
                {
                    output.WriteByte(tag);
                    int length = content.Length;
                    if (length < 0x80)
                    {
                        output.WriteByte((byte)length);
                    }
                    else
                    {
                        var bytes = new List<byte>();
                        for (int l = length; l > 0; l >>= 8)
                        {
                            bytes.Insert(0, (byte)(l & 0xFF));
                        }

                        output.WriteByte((byte)(0x80 | bytes.Count));
                        output.Write(bytes.ToArray(), 0, bytes.Count);
                    }

                    output.Write(content, 0, content.Length);
                    return output.ToArray();
                }
            }

            private static byte[] Concat(params byte[][] items)
            {
                using (var output = new MemoryStream())
                {
                    foreach (byte[] item in items)
                    {
                        output.Write(item, 0, item.Length);
                    }

                    return output.ToArray();
                }
            }
        }
    }
}

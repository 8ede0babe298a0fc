// Stand-in for the PemUtils library (PEM files of RSA keys), which the package feed here does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PemUtils
{
    /// <summary>
    /// Writes a private key as PKCS#1 ("RSA PRIVATE KEY") and a public key as X.509
    /// SubjectPublicKeyInfo ("PUBLIC KEY"). The stream is left open.
    /// </summary>
    public class PemWriter
    {
        private readonly Stream stream;

        public PemWriter(Stream stream)
        {
            this.stream = stream;
        }

        public void WritePrivateKey(RSA rsa)
        {
            var p = rsa.ExportParameters(true);
            var key = Der.Sequence(Der.Integer(new byte[] { 0 }), Der.Integer(p.Modulus), Der.Integer(p.Exponent), Der.Integer(p.D),
                Der.Integer(p.P), Der.Integer(p.Q), Der.Integer(p.DP), Der.Integer(p.DQ), Der.Integer(p.InverseQ));
            Write("RSA PRIVATE KEY", key);
        }

        public void WritePublicKey(RSA rsa)
        {
            var p = rsa.ExportParameters(false);
            var rsaPublicKey = Der.Sequence(Der.Integer(p.Modulus), Der.Integer(p.Exponent));
            var bitString = Der.Element(0x03, new byte[] { 0 }.Concat(rsaPublicKey).ToArray());
            Write("PUBLIC KEY", Der.Sequence(Der.Sequence(Der.RsaEncryptionOid, Der.Element(0x05, new byte[0])), bitString));
        }

        private void Write(string label, byte[] der)
        {
            var base64 = Convert.ToBase64String(der);
            var text = new StringBuilder().Append("-----BEGIN ").Append(label).Append("-----\n");
            for (var i = 0; i < base64.Length; i += 64)
            {
                text.Append(base64, i, Math.Min(64, base64.Length - i)).Append('\n');
            }

            text.Append("-----END ").Append(label).Append("-----\n");
            var bytes = Encoding.ASCII.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
    }

    /// <summary>
    /// Reads the first PEM block of the stream: "RSA PRIVATE KEY" (PKCS#1), "PRIVATE KEY" (PKCS#8),
    /// "RSA PUBLIC KEY" (PKCS#1) or "PUBLIC KEY" (SubjectPublicKeyInfo).
    /// </summary>
    public class PemReader
    {
        private readonly Stream stream;

        public PemReader(Stream stream)
        {
            this.stream = stream;
        }

        public RSAParameters ReadRsaKey()
        {
            var text = new StreamReader(stream, Encoding.ASCII).ReadToEnd();
            var begin = text.IndexOf("-----BEGIN ", StringComparison.Ordinal);
            var labelEnd = begin < 0 ? -1 : text.IndexOf("-----", begin + 11, StringComparison.Ordinal);
            if (labelEnd < 0)
            {
                throw new FormatException("No PEM block found.");
            }

            var label = text.Substring(begin + 11, labelEnd - begin - 11);
            var end = text.IndexOf("-----END " + label + "-----", labelEnd, StringComparison.Ordinal);
            if (end < 0)
            {
                throw new FormatException("The PEM block is not closed.");
            }

            var der = new Der(Convert.FromBase64String(text.Substring(labelEnd + 5, end - labelEnd - 5)));
            switch (label)
            {
                case "RSA PRIVATE KEY":
                    return ReadPrivateKey(der.Sequence());
                case "PRIVATE KEY":
                    var info = der.Sequence();
                    info.Integer();
                    info.Sequence();
                    return ReadPrivateKey(new Der(info.Element(0x04)).Sequence());
                case "RSA PUBLIC KEY":
                    return ReadPublicKey(der.Sequence());
                case "PUBLIC KEY":
                    var publicKeyInfo = der.Sequence();
                    publicKeyInfo.Sequence();
                    return ReadPublicKey(new Der(publicKeyInfo.Element(0x03).Skip(1).ToArray()).Sequence());
                default:
                    throw new FormatException($"Unsupported PEM block '{label}'.");
            }
        }

        private static RSAParameters ReadPrivateKey(Der key)
        {
            key.Integer();
            var modulus = key.Integer();
            var half = (modulus.Length + 1) / 2;
            return new RSAParameters
            {
                Modulus = modulus,
                Exponent = key.Integer(),
                D = Der.Pad(key.Integer(), modulus.Length),
                P = Der.Pad(key.Integer(), half),
                Q = Der.Pad(key.Integer(), half),
                DP = Der.Pad(key.Integer(), half),
                DQ = Der.Pad(key.Integer(), half),
                InverseQ = Der.Pad(key.Integer(), half)
            };
        }

        private static RSAParameters ReadPublicKey(Der key)
        {
            return new RSAParameters { Modulus = key.Integer(), Exponent = key.Integer() };
        }
    }

    /// <summary>
    /// The few DER encodings RSA keys use: SEQUENCE, INTEGER, BIT STRING, OCTET STRING, NULL, OID.
    /// </summary>
    internal class Der
    {
        // 1.2.840.113549.1.1.1 (rsaEncryption)
        public static readonly byte[] RsaEncryptionOid = { 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 };

        private readonly byte[] data;
        private int position;

        public Der(byte[] data)
        {
            this.data = data;
        }

        public static byte[] Element(byte tag, byte[] content)
        {
            var length = new List<byte>();
            if (content.Length < 0x80)
            {
                length.Add((byte)content.Length);
            }
            else
            {
                for (var n = content.Length; n > 0; n >>= 8)
                {
                    length.Insert(0, (byte)n);
                }

                length.Insert(0, (byte)(0x80 | length.Count));
            }

            return new[] { tag }.Concat(length).Concat(content).ToArray();
        }

        /// <summary>
        /// An unsigned big-endian number as a DER INTEGER (a leading zero keeps it positive).
        /// </summary>
        public static byte[] Integer(byte[] value)
        {
            var trimmed = value.SkipWhile(b => b == 0).ToArray();
            if (trimmed.Length == 0 || trimmed[0] >= 0x80)
            {
                trimmed = new byte[] { 0 }.Concat(trimmed).ToArray();
            }

            return Element(0x02, trimmed);
        }

        public static byte[] Pad(byte[] value, int length)
        {
            return value.Length >= length ? value : new byte[length - value.Length].Concat(value).ToArray();
        }

        public static byte[] Sequence(params byte[][] items)
        {
            return Element(0x30, items.SelectMany(i => i).ToArray());
        }

        public byte[] Element(byte tag)
        {
            if (position >= data.Length || data[position] != tag)
            {
                throw new FormatException($"DER element 0x{tag:X2} expected.");
            }

            position++;
            int length = data[position++];
            if (length >= 0x80)
            {
                var count = length & 0x7F;
                length = 0;
                for (var i = 0; i < count; i++)
                {
                    length = (length << 8) | data[position++];
                }
            }

            if (length < 0 || position + length > data.Length)
            {
                throw new FormatException("DER length out of range.");
            }

            var content = new byte[length];
            Array.Copy(data, position, content, 0, length);
            position += length;
            return content;
        }

        /// <summary>
        /// The unsigned big-endian value, without the sign byte.
        /// </summary>
        public byte[] Integer()
        {
            var value = Element(0x02).SkipWhile(b => b == 0).ToArray();
            return value.Length == 0 ? new byte[] { 0 } : value;
        }

        public Der Sequence()
        {
            return new Der(Element(0x30));
        }
    }
}

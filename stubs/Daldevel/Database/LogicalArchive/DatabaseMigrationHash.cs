// Stand-in for the maker's library (Daldevel): SHA-256 digests of the serialized rows of a table, to verify a copy.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// Digest of the rows in the order they are added (each row as UTF-8 text plus a line feed).
    /// GetHash ends the digest and gives it as lower-case hex.
    /// </summary>
    public sealed class DatabaseMigrationHash : IDisposable
    {
        private readonly SHA256 sha = SHA256.Create();

        /// <summary>
        /// The row reduced to the given columns, keyed by their logical names; a column the row
        /// lacks is a null value.
        /// </summary>
        public static Dictionary<string, DatabaseMigrationValue> ProjectRow(
            Dictionary<string, DatabaseMigrationValue> row,
            IEnumerable<DatabaseMigrationColumn> columns)
        {
            var projected = new Dictionary<string, DatabaseMigrationValue>(StringComparer.OrdinalIgnoreCase);
            foreach (DatabaseMigrationColumn column in columns)
            {
                projected[column.LogicalName] = row.TryGetValue(column.LogicalName, out DatabaseMigrationValue value) && value != null
                    ? value
                    : DatabaseMigrationValue.FromObject(null);
            }

            return projected;
        }

        public void AddSerializedRow(string serializedRow)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(serializedRow + "\n");
            sha.TransformBlock(bytes, 0, bytes.Length, null, 0);
        }

        public void Dispose()
        {
            sha.Dispose();
        }

        public string GetHash()
        {
            sha.TransformFinalBlock(new byte[0], 0, 0);
            return ToHex(sha.Hash);
        }

        internal static string ToHex(byte[] bytes)
        {
            var text = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                text.Append(b.ToString("x2"));
            }

            return text.ToString();
        }
    }

    /// <summary>
    /// Digest of a set of rows whatever their order: the SHA-256 of each row, added up as 256-bit
    /// numbers (modulo 2^256). Equal multisets of rows give equal digests.
    /// </summary>
    public sealed class DatabaseMigrationUnorderedHash : IDisposable
    {
        private readonly byte[] sum = new byte[32];
        private readonly SHA256 sha = SHA256.Create();

        public void AddSerializedRow(string serializedRow)
        {
            byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(serializedRow + "\n"));
            int carry = 0;
            for (int i = sum.Length - 1; i >= 0; i--)
            {
                int total = sum[i] + digest[i] + carry;
                sum[i] = (byte)total;
                carry = total >> 8;
            }
        }

        public void Dispose()
        {
            sha.Dispose();
        }

        public string GetHash()
        {
            return DatabaseMigrationHash.ToHex(sum);
        }
    }
}

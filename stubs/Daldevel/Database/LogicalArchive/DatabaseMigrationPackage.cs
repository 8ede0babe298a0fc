// Stand-in for the maker's library (Daldevel): the package file of a logical database archive, a zip holding manifest.json and one JSON-lines row file per table.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// Each row is one line: a JSON object from logical column name (sorted) to {Kind, Value}.
    /// A package is written (Create) or read (OpenRead), never both; the manifest is written last.
    /// </summary>
    public sealed class DatabaseMigrationPackage : IDisposable
    {
        private const string ManifestEntryName = "manifest.json";

        // Dates stay text: the reader must not turn a date-like value into a DateTime.
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            Formatting = Formatting.None
        };

        private readonly ZipArchive archive;

        private DatabaseMigrationPackage(ZipArchive archive)
        {
            this.archive = archive;
        }

        public static DatabaseMigrationPackage Create(string packagePath, bool overwrite)
        {
            if (!overwrite && File.Exists(packagePath))
            {
                throw new IOException($"The migration package '{packagePath}' already exists.");
            }

            var stream = new FileStream(packagePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            return new DatabaseMigrationPackage(new ZipArchive(stream, ZipArchiveMode.Create, false, Encoding.UTF8));
        }

        public static DatabaseMigrationPackage OpenRead(string packagePath)
        {
            var stream = new FileStream(packagePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            return new DatabaseMigrationPackage(new ZipArchive(stream, ZipArchiveMode.Read, false, Encoding.UTF8));
        }

        /// <summary>
        /// The writer of the table's row file; dispose it before writing another entry.
        /// </summary>
        public TextWriter CreateRowsWriter(DatabaseMigrationTable table)
        {
            ZipArchiveEntry entry = archive.CreateEntry(GetRowsEntryName(table), CompressionLevel.Optimal);
            return new StreamWriter(entry.Open(), new UTF8Encoding(false)) { NewLine = "\n" };
        }

        public void Dispose()
        {
            archive.Dispose();
        }

        public DatabaseMigrationManifest ReadManifest()
        {
            ZipArchiveEntry entry = archive.GetEntry(ManifestEntryName)
                ?? throw new InvalidDataException("The migration package has no manifest; it is incomplete or not a migration package.");
            using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<DatabaseMigrationManifest>(reader.ReadToEnd(), Settings);
            }
        }

        /// <summary>
        /// Streams the rows of the table's row file; row keys ignore case.
        /// </summary>
        public IEnumerable<Dictionary<string, DatabaseMigrationValue>> ReadRows(DatabaseMigrationTable table)
        {
            ZipArchiveEntry entry = archive.GetEntry(GetRowsEntryName(table))
                ?? throw new InvalidDataException($"The migration package has no rows for table '{table.Name}'.");
            using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var values = JsonConvert.DeserializeObject<Dictionary<string, DatabaseMigrationValue>>(line, Settings);
                    yield return new Dictionary<string, DatabaseMigrationValue>(values, StringComparer.OrdinalIgnoreCase);
                }
            }
        }

        public string SerializeRow(Dictionary<string, DatabaseMigrationValue> row)
        {
            var sorted = new SortedDictionary<string, DatabaseMigrationValue>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, DatabaseMigrationValue> field in row)
            {
                sorted[field.Key] = field.Value ?? DatabaseMigrationValue.FromObject(null);
            }

            return JsonConvert.SerializeObject(sorted, Settings);
        }

        public void WriteManifest(DatabaseMigrationManifest manifest)
        {
            ZipArchiveEntry entry = archive.CreateEntry(ManifestEntryName, CompressionLevel.Optimal);
            using (var writer = new StreamWriter(entry.Open(), new UTF8Encoding(false)))
            {
                writer.Write(JsonConvert.SerializeObject(manifest, Formatting.Indented));
            }
        }

        private static string GetRowsEntryName(DatabaseMigrationTable table)
        {
            return "rows/" + Uri.EscapeDataString(table.LogicalName) + ".jsonl";
        }
    }
}

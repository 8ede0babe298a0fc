// Stand-in for the maker's library (Daldevel): brings a logical archive to the current logical schema before import.
using System;
using System.IO;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// This stand-in knows one logical schema (version 1) and so no upgrade step: an archive at
    /// that version is used as it is, any other version is refused.
    /// </summary>
    public class BrarovanLogicalArchiveUpdater
    {
        public int CurrentLogicalSchemaVersion => 1;

        public LogicalArchiveUpgrade UpgradeToCurrent(string packagePath)
        {
            int version;
            using (DatabaseMigrationPackage package = DatabaseMigrationPackage.OpenRead(packagePath))
            {
                version = package.ReadManifest().LogicalSchemaVersion;
            }

            if (version != CurrentLogicalSchemaVersion)
            {
                throw new InvalidDataException($"The migration package uses logical schema version {version}; this console reads version {CurrentLogicalSchemaVersion} only.");
            }

            return new LogicalArchiveUpgrade(packagePath);
        }
    }

    /// <summary>
    /// The archive to import. Disposing it removes nothing here, since no upgraded copy is made.
    /// </summary>
    public sealed class LogicalArchiveUpgrade : IDisposable
    {
        internal LogicalArchiveUpgrade(string packagePath)
        {
            PackagePath = packagePath;
        }

        public string PackagePath { get; }

        public void Dispose()
        {
        }
    }
}

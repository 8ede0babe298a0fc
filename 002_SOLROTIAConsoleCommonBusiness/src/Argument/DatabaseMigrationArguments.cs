/*
 * Declares the options for database export, import and migration commands: the package path, the
 * source and target connection strings, a scripts folder, and flags for overwriting and for
 * skipping confirmation. Each option maps to a command-line argument and a JSON key. Both
 * connection strings are marked sensitive, so the base ToJson blanks them by default.
 */
using System;
using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class DatabaseMigrationArguments : SOLROTIACommandArguments
    {
        [Argument("scripts-path", "scripts")]
        [Description("Folder containing the server-deployed Daldevel.DatabaseUpgrade.dll; used to read the deployed schema version instead of the bundled one")]
        [JsonProperty(PropertyName = "scripts-path")]
        public string DatabaseScriptsPath { get; set; }

        /// <summary>
        /// Plain bool defaulting to false, so the confirmation prompt stays on unless this is set.
        /// </summary>
        [ArgumentNonValue("force")]
        [Description("Skip the confirmation prompt for destructive import/migration operations")]
        [JsonProperty(PropertyName = "force")]
        public bool Force { get; set; }

        [ArgumentNonValue("overwrite-package")]
        [Description("Overwrite the export package if it already exists")]
        [JsonProperty(PropertyName = "overwrite-package")]
        public bool OverwritePackage { get; set; }

        [ArgumentNonValue("overwrite-target")]
        [Description("Clear target database data before import or migration")]
        [JsonProperty(PropertyName = "overwrite-target")]
        public bool OverwriteTarget { get; set; }

        [Argument("package-path", "pkg")]
        [Description("Path to the provider-neutral BRAROVAN database migration package")]
        [JsonProperty(PropertyName = "package-path")]
        public string PackagePath { get; set; }

        /// <summary>
        /// Connection strings can embed credentials, which is why both are flagged sensitive and
        /// dropped from ToJson output unless the caller requests them.
        /// </summary>
        [Argument("source-connection-string", "source")]
        [Description("Source database connection string")]
        [JsonProperty(PropertyName = "source-connection-string")]
        [SensitiveInformation]
        public string SourceConnectionString { get; set; }

        [Argument("target-connection-string", "target")]
        [Description("Target database connection string")]
        [JsonProperty(PropertyName = "target-connection-string")]
        [SensitiveInformation]
        public string TargetConnectionString { get; set; }
    }
}

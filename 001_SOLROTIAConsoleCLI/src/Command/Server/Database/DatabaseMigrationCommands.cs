/*
 * Provides three database transfer commands on one shared base. Migrate copies directly from a
 * source to a target connection, export writes a source database to a package path, and import
 * loads a package into a target. The base class registers the shared options, checks required
 * values and asks for confirmation before a target is overwritten. Each command hands its work to
 * DatabaseMigrationService and logs a summary from the DatabaseMigrationResult it returns.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Migration;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    /// <summary>
    /// Every subclass accepts the same option set, though each one reads only the arguments that
    /// its own operation uses.
    /// </summary>
    abstract class DatabaseMigrationCommand : SOLROTIACommand<DatabaseMigrationArguments>
    {
        protected DatabaseMigrationCommand(string prototype, string description) : base(prototype, description)
        {
            ArgumentOptionSet<DatabaseMigrationArguments> options = new ArgumentOptionSet<DatabaseMigrationArguments>();
            options.Add(a => a.SourceConnectionString, a => Arguments.SourceConnectionString = a);
            options.Add(a => a.TargetConnectionString, a => Arguments.TargetConnectionString = a);
            options.Add(a => a.PackagePath, a => Arguments.PackagePath = a);
            // OverwriteTarget, OverwritePackage and Force are flags: any non-empty value sets them
            // to true.
            options.Add(a => a.OverwriteTarget, a => Arguments.OverwriteTarget = !string.IsNullOrEmpty(a));
            options.Add(a => a.OverwritePackage, a => Arguments.OverwritePackage = !string.IsNullOrEmpty(a));
            options.Add(a => a.Force, a => Arguments.Force = !string.IsNullOrEmpty(a));
            options.Add(a => a.DatabaseScriptsPath, a => Arguments.DatabaseScriptsPath = a);
            SetOptions(options);
        }

        /// <summary>
        /// Returns true without prompting when Force is set; otherwise it returns the user's answer
        /// to a prompt that names the target database.
        /// </summary>
        protected bool ConfirmDestructiveTarget()
        {
            if (Arguments.Force)
            {
                return true;
            }

            return Confirm($"This will clear and overwrite all data in the target database ({DescribeTarget(Arguments.TargetConnectionString)}). Continue?");
        }

        /// <summary>
        /// Throws ArgumentException naming the option when the value is null, empty or whitespace,
        /// so a missing required option stops the command before the service is created.
        /// </summary>
        protected void EnsureRequired(string value, string argumentName)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException($"Missing required argument: {argumentName}");
            }
        }

        /// <summary>
        /// Builds the prompt text from the parsed connection string. For example, a host of db1 and
        /// a database of Main give "Main on db1", and a blank part is replaced by "unknown host" or
        /// "unknown database". Any exception during parsing falls back to the plain text "target
        /// database", so the prompt is still shown when the string cannot be read.
        /// </summary>
        private static string DescribeTarget(string connectionString)
        {
            try
            {
                ConnectionStringParameters parameters = ConnectionStringParameters.FromSqlConnectionString(connectionString);
                string host = string.IsNullOrWhiteSpace(parameters.Host) ? "unknown host" : parameters.Host;
                string database = string.IsNullOrWhiteSpace(parameters.Database) ? "unknown database" : parameters.Database;
                return $"{database} on {host}";
            }
            catch (Exception)
            {
                return "target database";
            }
        }
    }

    class MigrateDatabaseCommand : DatabaseMigrationCommand
    {
        public MigrateDatabaseCommand() : base("migrate", "Migrate a Daldevel Server database between SQL Server and PostgreSQL.")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            EnsureRequired(Arguments.SourceConnectionString, "source-connection-string");
            EnsureRequired(Arguments.TargetConnectionString, "target-connection-string");

            // The prompt appears only when overwrite was requested. Declining it logs a
            // cancellation and returns 1 before any connection is made.
            if (Arguments.OverwriteTarget && !ConfirmDestructiveTarget())
            {
                Logger.LogInfo("Migration cancelled.");
                return 1;
            }

            // The service receives the overwrite flag and the scripts path along with both
            // connection strings, and the summary reads the table count and both provider names
            // from the result.
            DatabaseMigrationResult result = new DatabaseMigrationService(Logger)
                .Migrate(
                    Arguments.SourceConnectionString,
                    Arguments.TargetConnectionString,
                    Arguments.OverwriteTarget,
                    Arguments.DatabaseScriptsPath);

            Logger.LogInfo($"Migrated {result.Tables.Count} tables from {result.SourceProvider} to {result.TargetProvider}.");
            return 0;
        }
    }

    class ExportDatabaseCommand : DatabaseMigrationCommand
    {
        public ExportDatabaseCommand() : base("export", "Export a Daldevel Server database to a provider-neutral migration package.")
        {
        }

        /// <summary>
        /// Export writes to a package and not to a database, so it never prompts. Replacing an
        /// existing package depends only on the OverwritePackage flag passed to the service.
        /// </summary>
        protected override int RunCommand(IEnumerable<string> args)
        {
            EnsureRequired(Arguments.SourceConnectionString, "source-connection-string");
            EnsureRequired(Arguments.PackagePath, "package-path");

            DatabaseMigrationResult result = new DatabaseMigrationService(Logger)
                .Export(
                    Arguments.SourceConnectionString,
                    Arguments.PackagePath,
                    Arguments.OverwritePackage,
                    Arguments.DatabaseScriptsPath);

            Logger.LogInfo($"Exported {result.Tables.Count} tables from {result.SourceProvider} database version {result.SourceDatabaseVersion}.");
            return 0;
        }
    }

    class ImportDatabaseCommand : DatabaseMigrationCommand
    {
        public ImportDatabaseCommand() : base("import", "Import a provider-neutral migration package into a Daldevel Server database.")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            EnsureRequired(Arguments.PackagePath, "package-path");
            EnsureRequired(Arguments.TargetConnectionString, "target-connection-string");

            // Import uses the same rule as migrate: a confirmation is required only when the
            // target will be overwritten, and declining returns 1.
            if (Arguments.OverwriteTarget && !ConfirmDestructiveTarget())
            {
                Logger.LogInfo("Import cancelled.");
                return 1;
            }

            DatabaseMigrationResult result = new DatabaseMigrationService(Logger)
                .Import(
                    Arguments.PackagePath,
                    Arguments.TargetConnectionString,
                    Arguments.OverwriteTarget,
                    Arguments.DatabaseScriptsPath);

            Logger.LogInfo($"Imported {result.Tables.Count} tables from {result.SourceProvider} to {result.TargetProvider} database version {result.TargetDatabaseVersion}.");
            return 0;
        }
    }
}

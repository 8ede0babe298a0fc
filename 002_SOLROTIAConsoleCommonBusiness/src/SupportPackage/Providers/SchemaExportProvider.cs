/*
 * Exports the database schema as XML into Database/schema.xml in the support package. It builds a
 * database adapter from the context's connection string and a ContextDatabaseLogger made from
 * context.Logger, and checks that it can connect. Then it calls GetSchema on a worker thread with
 * the console's entry assembly version, the instance name and version, and the installation path.
 * A missing connection string, a failed connection test or an empty schema ends with an empty
 * success result, and exceptions are logged, not thrown.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers
{
    public class SchemaExportProvider : BaseSupportPackageProvider
    {
        public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseSchemaExportDescription;

        public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseSchemaExport;

        public override string Id => "schema-export";

        protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
        {
            var result = SupportPackageResult.CreateSuccess(Id);

            if (string.IsNullOrEmpty(context.ConnectionString))
            {
                context.Logger?.LogWarning("Connection string is not available, skipping schema export");
                return result;
            }

            // Cancellation is checked only between steps; TestConnection runs synchronously and
            // the token cannot interrupt it.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // Initialize database adapter with context's connection string and logger
                var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(
                    context.ConnectionString,
                    new ContextDatabaseLogger(context.Logger)
                );

                // Test database connection
                if (!databaseAdapter.TestConnection())
                {
                    context.Logger?.LogWarning("Cannot connect to database, skipping schema export");
                    return result;
                }

                cancellationToken.ThrowIfCancellationRequested();

                // Get console version (current executing assembly)
                var consoleVersion = Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "Unknown";

                // Get instance information from context
                var instanceName = context.InstanceName ?? "Unknown";
                // A null instance name or version becomes "Unknown", as does a missing entry
                // assembly or version for the console, so GetSchema always receives non-null
                // strings for these three values.
                var instanceVersion = context.Version ?? "Unknown";

                // Export database schema
                var schemaXml = await Task.Run(() => databaseAdapter.GetSchema(
                    consoleVersion,
                    instanceName,
                    instanceVersion,
                    context.InstallationPath
                ), cancellationToken);

                // A null or empty schema adds nothing, so this provider then contributes no
                // Database entry to the archive.
                if (string.IsNullOrEmpty(schemaXml))
                {
                    context.Logger?.LogWarning("Schema export returned empty result");
                    return result;
                }

                // Create a temporary file with the schema content
                var tempFilePath = Path.GetTempFileName();
                // GetTempFileName creates the unique empty file that the XML overwrites; only its
                // path goes into FilesToCopy.
                await File.WriteAllTextAsync(tempFilePath, schemaXml, System.Text.Encoding.UTF8, cancellationToken);

                // Add the temporary file to FilesToCopy for copying to archive
                result.FilesToCopy["Database/schema.xml"] = tempFilePath;

                context.Logger?.LogInfo("Added database schema export to package");
            }
            catch (Exception ex)
            {
                // Exceptions, including cancellation raised inside the try, are logged, and the
                // result is returned without the schema entry.
                context.Logger?.LogError($"Error exporting database schema: {ex.Message}");
            }

            return result;
        }
    }
}

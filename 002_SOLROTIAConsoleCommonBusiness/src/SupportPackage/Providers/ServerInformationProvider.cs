/*
 * Builds one plain-text report, stored under TextSections["Server Information"], from sections
 * appended to a shared StringBuilder in a fixed order. The sections are a UTC timestamp header,
 * then the console version and culture. IIS prerequisites and settings follow when the instance is
 * an IISInstance, and server details with applied migrations follow whenever instance information
 * exists. The output of the Windows systeminfo command comes last. IIS data comes from IISHelper,
 * migrations from a direct SQL query on the instance database, and systeminfo from a child
 * process. Failures in the migration and systeminfo steps become an omitted line or section, or a
 * logged warning, so the report is still produced.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using Daldevel.Utils;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers
{
    public class ServerInformationProvider : BaseSupportPackageProvider
    {
        public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblServerInformationDescription;

        public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblServerInformation;

        public override string Id => "server-information";

        /// <summary>
        /// Every section ends with a blank line, so the sections stay separated in the order they
        /// are called.
        /// </summary>
        protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
        {
            var result = SupportPackageResult.CreateSuccess(Id);
            var sb = new StringBuilder();

            sb.AppendLine("========================================");
            sb.AppendLine("SERVER INFORMATION");
            sb.AppendLine("========================================");
            sb.AppendLine();
            sb.AppendLine($"Generated: {DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC");
            sb.AppendLine();

            AddConsoleInformation(sb);

            // The IIS sections appear only for an IISInstance, with prerequisites written before
            // the IIS settings from the same diagnostic object.
            if (context.InstanceInformation is IISInstance iisInstance)
            {
                var iisHelper = new IISHelper();
                var solrotiaIISDiagnostic = iisHelper.GetDiagnosticInformation(
                    iisInstance.WebSiteName,
                    iisInstance.WebApplicationFullName
                );
                AddPrerequisiteInstallation(sb, solrotiaIISDiagnostic.PrerequisiteFeatures);
                AddIISInformation(sb, solrotiaIISDiagnostic);
            }

            if (context.InstanceInformation != null)
            {
                await AddDaldevelServerInformationAsync(sb, context, cancellationToken);
            }

            // systeminfo runs last, whatever the instance type; if it fails or is cancelled, only
            // that section is dropped.
            await AddSystemInfoAsync(sb, cancellationToken, context);

            result.TextSections["Server Information"] = sb.ToString();

            return result;
        }

        private void AddConsoleInformation(StringBuilder sb)
        {
            sb.AppendLine("Console");
            // A missing entry assembly leaves the Version value blank, because a null interpolates
            // as an empty string.
            sb.AppendLine($"  Version: {Assembly.GetEntryAssembly()?.GetName().Version}");
            sb.AppendLine($"  Culture: {CultureInfo.CurrentCulture}");
            sb.AppendLine();
        }

        private async Task AddDaldevelServerInformationAsync(StringBuilder sb, ISupportPackageContext context, CancellationToken cancellationToken)
        {
            sb.AppendLine("Daldevel Server");

            // Name, AppId, version and config encryption are written only for a KestrelInstance;
            // the path and instance version come from the context for every instance type.
            if (context.InstanceInformation is KestrelInstance kestrelInstance)
            {
                sb.AppendLine($"  Name: {kestrelInstance.Name}");
                sb.AppendLine($"  AppId: {kestrelInstance.WebAppID}");
                sb.AppendLine($"  Version: {kestrelInstance.Version}");
                sb.AppendLine($"  Encrypt Config File: {kestrelInstance.EncryptConfigFile}");
            }
            sb.AppendLine($"  Physical Path: {context.InstallationPath}");
            sb.AppendLine($"  Instance Version: {context.Version}");

            // Database version is only available on IInstanceSummary
            if (context.InstanceInformation is IInstanceSummary instanceSummary)
            {
                sb.AppendLine($"  Database Version: {instanceSummary.DatabaseVersion}");
            }

            // Extract migrations applied
            var migrationInfo = await GetMigrationsInfoAsync(context.ConnectionString, cancellationToken);
            if (!string.IsNullOrEmpty(migrationInfo))
            {
                sb.Append(migrationInfo);
            }

            // The connection string goes through SqlDatabaseAdapter's static helper before
            // printing; a null string returns null from the wrapper below and prints as an empty
            // value.
            sb.AppendLine($"  Connection String: {ObfuscateConnectionString(context.ConnectionString)}");
            sb.AppendLine();
        }

        private void AddIISInformation(StringBuilder sb, SolrotiaIISDiagnosticInformation solrotiaIISDiagnostic)
        {
            sb.AppendLine("IIS");
            sb.AppendLine("  Feature Delegation");
            // A true delegation flag prints Read/Write and a false one prints Read Only.
            sb.AppendLine($"    Anonymous authentication: {(solrotiaIISDiagnostic.Server.AllowAnonymousAuthenticationFeatureDelegation ? "Read/Write" : "Read Only")}");
            sb.AppendLine($"    Windows authentication: {(solrotiaIISDiagnostic.Server.AllowWindowsAuthenticationFeatureDelegation ? "Read/Write" : "Read Only")}");

            sb.AppendLine($"  Website: {solrotiaIISDiagnostic.WebsiteName}");
            sb.AppendLine($"    Application Path: {solrotiaIISDiagnostic.ApplicationPath}");
            sb.AppendLine($"      Windows Authentication: {(solrotiaIISDiagnostic.WindowsAuthEnabled ? "Enabled" : "Disabled")}");
            // The Custom Headers block is written only when ArrayUtils.IsNullOrEmpty returns false
            // for the header array.
            if (!ArrayUtils.IsNullOrEmpty<string>(solrotiaIISDiagnostic.CustomHeaders))
            {
                sb.AppendLine($"      Custom Headers");
                foreach (var header in solrotiaIISDiagnostic.CustomHeaders)
                {
                    sb.AppendLine($"        {header}");
                }
            }

            sb.AppendLine($"  Application Pool (Name={solrotiaIISDiagnostic.ApplicationPool.Name})");
            sb.AppendLine($"    Status: {solrotiaIISDiagnostic.ApplicationPool.Status}");
            sb.AppendLine($"    Enabled 32-bit applications: {(solrotiaIISDiagnostic.ApplicationPool.Enable32BitApplication ? "Enabled" : "Disabled")}");
            sb.AppendLine($"    Start mode: {solrotiaIISDiagnostic.ApplicationPool.StartMode}");
            // TotalMinutes is a double formatted with the current culture: a 20-minute timeout
            // prints 20, and a 90-second one prints 1.5 under an English culture.
            sb.AppendLine($"    Idle Time-out (minutes): {solrotiaIISDiagnostic.ApplicationPool.IdleTimeout.TotalMinutes}");
            sb.AppendLine($"    Load User Profile: {(solrotiaIISDiagnostic.ApplicationPool.LoadUserProfile ? "Enabled" : "Disabled")}");
            sb.AppendLine($"    Identity Type: {solrotiaIISDiagnostic.ApplicationPool.IdentityType}");

            // The username is shown only when it is not blank, indented under the identity type.
            if (!string.IsNullOrWhiteSpace(solrotiaIISDiagnostic.ApplicationPool.Username))
            {
                sb.AppendLine($"      Username: {solrotiaIISDiagnostic.ApplicationPool.Username}");
            }
            sb.AppendLine($"  Recycling - Regular time interval (minutes): {solrotiaIISDiagnostic.ApplicationPool.Recyclinginterval.TotalMinutes}");

            sb.AppendLine();
        }

        private void AddPrerequisiteInstallation(StringBuilder sb, IISFeature[] prerequisiteFeatures)
        {
            sb.AppendLine("Prerequisite installation");
            foreach (var prerequisite in prerequisiteFeatures)
            {
                // Installed features print Ok and all others print Not Installed, one line per
                // entry in the order of the array.
                var status = prerequisite.Installed ? "Ok" : "Not Installed";
                sb.AppendLine($"  {prerequisite.Feature}: {status}");
            }
            sb.AppendLine();
        }

        /// <summary>
        /// Any exception becomes a warning so the rest of the report survives, including the
        /// Win32Exception raised when systeminfo cannot be started and cancellation from the token;
        /// a null or empty result adds no heading.
        /// </summary>
        private async Task AddSystemInfoAsync(StringBuilder sb, CancellationToken cancellationToken, ISupportPackageContext context)
        {
            try
            {
                var systemInfo = await ExecuteSystemInfoAsync(cancellationToken);
                if (!string.IsNullOrEmpty(systemInfo))
                {
                    sb.AppendLine("System Information (systeminfo)");
                    sb.AppendLine(systemInfo);
                    sb.AppendLine();
                }
            }
            catch (Exception ex)
            {
                context.Logger?.LogWarning($"Failed to collect systeminfo: {ex.Message}");
            }
        }

        private async Task<string> ExecuteSystemInfoAsync(CancellationToken cancellationToken)
        {
            // UseShellExecute must be false for output redirection to be allowed, and
            // CreateNoWindow keeps a console window from appearing.
            var processInfo = new ProcessStartInfo
            {
                FileName = "systeminfo",
                Arguments = string.Empty,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using var process = Process.Start(processInfo);
            if (process == null)
                return null;

            // Both streams are drained before waiting for exit so a full pipe buffer cannot block
            // the child. Stderr is read but not used.
            _ = process.StandardError.ReadToEndAsync();
            var output = await process.StandardOutput.ReadToEndAsync(cancellationToken);
            await process.WaitForExitAsync(cancellationToken);

            // Only a zero exit code returns the text; a non-zero exit yields null, which the
            // caller treats as no section.
            return process.ExitCode == 0 ? output : null;
        }

        private async Task<string> GetMigrationsInfoAsync(string connectionString, CancellationToken cancellationToken)
        {
            try
            {
                if (string.IsNullOrEmpty(connectionString))
                    return null;

                // ExecuteScalar returns the first column of the first row: null when no
                // AppSettings row matches and DBNull.Value when its Value is NULL, and both print
                // Migrations: None.
                var query = "SELECT [Value] FROM [dbo].[AppSettings] WHERE Name = 'MigrationScriptDone'";

                // The blocking open and query run on the thread pool, where the token only
                // prevents the work from starting; the connection and command are disposed when it
                // returns.
                var result = await Task.Run(() =>
                {
                    using (var connection = new SqlConnection(connectionString))
                    using (var command = new SqlCommand(query, connection))
                    {
                        connection.Open();
                        return command.ExecuteScalar();
                    }
                }, cancellationToken);

                if (result == null || result == DBNull.Value)
                {
                    return "  Migrations: None\r\n";
                }

                var value = result.ToString();
                if (string.IsNullOrEmpty(value))
                {
                    return "  Migrations: None\r\n";
                }

                // The stored value is split on semicolons: "001; 002;" drops the trailing empty
                // entry, counts 2 migrations and prints 001 and 002 after trimming.
                var migrations = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var sb = new StringBuilder();
                sb.AppendLine($"  Migrations: {migrations.Length} migration(s)");
                foreach (var migration in migrations)
                {
                    sb.AppendLine($"    {migration.Trim()}");
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure, such as an unreachable server or a missing table, returns null, so
                // the Migrations line is left out instead of stopping the report.
                return null;
            }
        }

        private string ObfuscateConnectionString(string connectionString)
        {
            if (connectionString == null)
                return null;

            return SqlDatabaseAdapter.ObfuscateConnectionString(connectionString);
        }
    }
}

/*
 * Lists the support-package providers the console knows, each paired with a flag saying whether it
 * is selected by default. The registry is one static array built once, so every caller of
 * GetAllProviders gets the same provider instances. All nine entries are enabled by default.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.SupportPackage.Providers;
using SOLROTIA.SupportPackage.Providers;

namespace SOLROTIA.Console.Common.Business.SupportPackage
{
    public static class ProviderRegistry
    {
        public static IReadOnlyList<ProviderRegistration> GetAllProviders()
        {
            return AllProviders;
        }

        /// <summary>
        /// Callers see the entries in this order. Because the instances are shared, any state a
        /// provider keeps carries over from one package to the next.
        /// </summary>
        private static readonly ProviderRegistration[] AllProviders = new[]
        {
            new ProviderRegistration(new ConsoleLogProvider(), true),
            new ProviderRegistration(new DatabaseInformationProvider(), true),
            new ProviderRegistration(new SchemaExportProvider(), true),
            new ProviderRegistration(new InstallationInformationProvider(), true),
            new ProviderRegistration(new LogDatabaseProvider(), true),
            new ProviderRegistration(new MainLogFileProvider(), true),
            new ProviderRegistration(new SchedulerLogProvider(), true),
            new ProviderRegistration(new ServerInformationProvider(), true),
            new ProviderRegistration(new SqlScanDiagnosticsProvider(), true)
        };
    }

    /// <summary>
    /// Represents a provider registration with enabled state
    /// </summary>
    public class ProviderRegistration
    {
        /// <summary>
        /// Stores both values as given. The pairing cannot change afterwards because both
        /// properties are get-only.
        /// </summary>
        public ProviderRegistration(ISupportPackageProvider provider, bool enabledByDefault)
        {
            Provider = provider;
            EnabledByDefault = enabledByDefault;
        }

        public bool EnabledByDefault { get; }

        public ISupportPackageProvider Provider { get; }
    }
}

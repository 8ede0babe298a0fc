using System;

namespace SOLROTIA.Console.Common.Services.ServiceLocator
{
    /// <summary>
    /// Holds the platform services; the program fills it once at start, before any command runs
    /// (see SOLROTIA.Console.Windows.BrarovanConsoleServiceRegistry.Register).
    /// </summary>
    public static class ServiceRegistry
    {
        private static IInstallService installService;
        private static ISystemService systemService;

        public static IInstallService InstallService
        {
            get => installService ?? throw NotRegistered(nameof(IInstallService));
            set => installService = value;
        }

        public static ISystemService SystemService
        {
            get => systemService ?? throw NotRegistered(nameof(ISystemService));
            set => systemService = value;
        }

        private static InvalidOperationException NotRegistered(string service)
        {
            return new InvalidOperationException($"No {service} is registered; the program registers its platform services at start.");
        }
    }
}

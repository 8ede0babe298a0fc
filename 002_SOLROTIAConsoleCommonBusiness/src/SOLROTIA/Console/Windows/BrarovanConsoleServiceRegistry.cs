using SOLROTIA.Console.Common.Services.ServiceLocator;

namespace SOLROTIA.Console.Windows
{
    /// <summary>
    /// Registers the Windows implementations of the platform services; both programs call it first.
    /// </summary>
    public static class BrarovanConsoleServiceRegistry
    {
        public static void Register()
        {
            ServiceRegistry.SystemService = new WindowsSystemService();
            ServiceRegistry.InstallService = new WindowsInstallService();
        }
    }
}

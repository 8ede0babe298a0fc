/*
 * Derives the names and the executable path used to register a scheduler Windows service for one
 * web application instance, taken from the application name and the installation folder.
 */
using SOLROTIA.Console.Common.Business.Instance;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business
{
    internal class SchedulerSettings
    {
        public const string AgentServiceFolderName = "bin";

        private const string ServiceBaseName = "DaldevelSchedulerService";

        private readonly string installationPath;
        private readonly string webApplicationFullName;

        public SchedulerSettings(IInstanceInformation instance) : this(instance.WebApplicationFullName, instance?.InstallationPath)
        {
        }

        public SchedulerSettings(string webApplicationFullName, string installationPath)
        {
            // Only the first "/" is removed, e.g. "/solrotia/app" becomes "solrotia/app".
            this.webApplicationFullName = StringUtils.ReplaceFirst(webApplicationFullName, "/", string.Empty);
            this.installationPath = installationPath;
        }

        public string Description => "Daldevel Password Server Scheduler Service";

        public string DisplayName => "DaldevelSchedulerService (" + webApplicationFullName + ")";

        /// <summary>
        /// Combines the path as installationPath, then bin, then Daldevel.Server.Service.exe.
        /// </summary>
        public string SchedulerServicePath => FileUtils.Combine(FileUtils.Combine(installationPath, AgentServiceFolderName), "Daldevel.Server.Service.exe");

        /// <summary>
        /// The suffix gives one service per application: "/solrotia/app" yields
        /// DaldevelSchedulerServicesolrotia/app.
        /// </summary>
        public string ServiceName => ServiceBaseName + webApplicationFullName;
    }
}

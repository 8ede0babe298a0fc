using System.IO;
using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
    /// <summary>
    /// Checks the source zip, if given, and requires the SOLROTIA folder to hold no files.
    /// </summary>
    class InstallationFolders
    {
        public InstallationFolders(ILogger logger, InstallArguments installArguments)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
        }

        protected InstallArguments Arguments { get; }

        private ILogger Logger { get; }

        public bool Validate()
        {
            if (!string.IsNullOrEmpty(this.Arguments.SourceZipPath) && !File.Exists(this.Arguments.SourceZipPath))
            {
                this.Logger.LogError(string.Format(MsgResources.UnableToFindTheFileX, this.Arguments.SourceZipPath));
                return false;
            }

            // Only files are counted, so a folder holding only subfolders passes; a folder that
            // does not exist yet also passes.
            string solrotiaFullPath = this.Arguments.GetSolrotiaFullPath();
            if (Directory.Exists(solrotiaFullPath) && Directory.EnumerateFiles(solrotiaFullPath).Any())
            {
                this.Logger.LogError("Another SOLROTIA is already using this folder.");
                return false;
            }

            return true;
        }
    }
}

using System;
using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Helper;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    /// <summary>
    /// Pre-install checks on the source zip and the target SOLROTIA folder.
    /// </summary>
    class InstallationFolders
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationFolders"/> class.
        /// </summary>
        /// <param name="installArguments">The install arguments.</param>
        public InstallationFolders(ILogger logger, InstallArguments installArguments)
        {
            Logger = logger;
            Arguments = installArguments;
        }

        /// <summary>
        /// Gets the arguments.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        protected InstallArguments Arguments { get; }

        private ILogger Logger { get; }

        /// <summary>
        /// Validates folders information.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // A blank source path means no local zip, so it is not checked.
            if (!string.IsNullOrEmpty(Arguments.SourceZipPath) && !File.Exists(Arguments.SourceZipPath))
            {
                Logger.LogError(string.Format(MsgResources.UnableToFindTheFileX, Arguments.SourceZipPath));
                return false;
            }

            // Only files at the top level of the folder count; a folder holding only subfolders
            // passes. A folder that does not exist yet also passes.
            if (Directory.Exists(Arguments.GetSolrotiaFullPath()) && Directory.EnumerateFiles(Arguments.GetSolrotiaFullPath()).Any())
            {
                Logger.LogError("Another SOLROTIA is already using this folder.");
                return false;
            }

            return true;
        }
    }
}

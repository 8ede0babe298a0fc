/*
 * Checks the command arguments before the installation begins, in a fixed order: the optional
 * archive path, then the server URL and credentials, then the installation folder and service
 * account type. Each failed check throws InvalidCommandArgumentException, so Run either throws or
 * returns true. When a user name and password are given and no session is open yet, credential
 * validation also logs in. The connected session stays on the shared configuration, where
 * SaveSOLROTIASettings and LogoutSOLROTIA test IsSOLROTIAConnected.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using System;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class ValidateArguments : InstallRecordingServerStep
    {
        public ValidateArguments(InstallRecordingServerConfiguration config) : base(config, false, null)
        {
        }

        /// <summary>
        /// Shorthand for the parsed arguments held on the configuration.
        /// </summary>
        private InstallRecordingServerArguments Arguments { get { return Configuration.Arguments; } }

        protected override bool Run()
        {
            ValidateInstallationFile();
            
            ValidateSOLROTIAInformation();

            ValidateServiceInstallationInformation();

            return true;
        }

        private void ValidateSOLROTIAInformation()
        {
            if(string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl))
            {
                throw new InvalidCommandArgumentException("solrotiaUrl", "solrotiaUrl is mandatory");
            }
            // At least one kind of credential is required. Giving both is allowed, and each is
            // then checked for its own secret or password.
            if(string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName))
            {
                throw new InvalidCommandArgumentException("You need to provide either a solrotiaUsername or a solrotiaApplicationKey");
            }
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationSecret))
            {
                throw new InvalidCommandArgumentException("solrotiaApplicationSecret", "solrotiaApplicationSecret is mandatory when you have a solrotiaApplicationKey");
            }

            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) && string.IsNullOrWhiteSpace(Arguments.SOLROTIAPassword))
            {
                throw new InvalidCommandArgumentException("solrotiaPassword", "solrotiaPassword is mandatory when you have a solrotiaUsername");
            }

            // Only a user name and password are tried against the server here; an application key
            // and secret are checked only for presence. A login error is wrapped in an argument
            // exception, with the original kept as its inner exception.
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) && !string.IsNullOrWhiteSpace(Arguments.SOLROTIAPassword)) 
            { 
                try
                {
                    LogInfo("Log in to Daldevel Server...");

                    if(!Configuration.IsSOLROTIAConnected)
                    {
                        Configuration.LoginToSOLROTIA();
                    }
                }
                catch(Exception ex)
                {
                    throw new InvalidCommandArgumentException("Login to Daldevel Server failed. Please review Daldevel Server information.", ex);
                }
            }
        }

        /// <summary>
        /// An empty or whitespace ZipPath is accepted without any check. A given path must name an
        /// existing file, and any exception from the existence check falls through to the same
        /// argument error.
        /// </summary>
        private void ValidateInstallationFile()
        {
            if(string.IsNullOrWhiteSpace(Arguments.ZipPath))
            {
                return;
            }

            try
            {
                if (File.Exists(Arguments.ZipPath))
                {
                    return;
                }
            }
            catch
            {
                // exception fall into exception to throw
            }

            throw new InvalidCommandArgumentException("ZipPath", "ZipPath doesn't exists: " + Arguments.ZipPath);
        }

        private void ValidateServiceInstallationInformation()
        {
            // An existing folder that holds any file or subfolder is rejected. A missing or empty
            // folder passes, so extraction starts from an empty folder.
            if (System.IO.Directory.Exists(Configuration.InstallationPath)
                && System.IO.Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any())
            {
                throw new InvalidCommandArgumentException("installationPath", "Installation folder is not empty.");
            }

            // A given account type must equal a System.ServiceProcess.ServiceAccount member name,
            // ignoring case; for example, localsystem matches LocalSystem. An empty value skips
            // this check.
            if (!string.IsNullOrWhiteSpace(Arguments.ServiceAccountString)
                && !Array.Exists(Enum.GetNames(typeof(System.ServiceProcess.ServiceAccount)), 
                                 s => string.Compare(s, Arguments.ServiceAccountString, StringComparison.OrdinalIgnoreCase) == 0))
            {
                throw new InvalidCommandArgumentException("serviceAccount", "Service account type is unrecongnizable.");
            }
        }
    }
}

/*
 * Validates the recording server install arguments and reports problems by throwing instead of
 * returning false. Each check throws InvalidCommandArgumentException, or EulaRefusedException for
 * the licence, so the first problem found ends the run and the later checks are skipped. When a
 * user name and password are given, the step also logs in to SOLROTIA through the configuration.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class ValidateArguments : InstallRecordingServerStep
    {
        public ValidateArguments(InstallRecordingServerConfiguration config) : base(config, false)
        {
        }

        private Common.Business.Argument.InstallRecordingServerArguments Arguments => Configuration.Arguments;

        /// <summary>
        /// The EULA is checked first, so a refused licence stops the run before the zip file is
        /// touched or a login to SOLROTIA is tried.
        /// </summary>
        protected override bool Run()
        {
            ValidateEula();
            ValidateInstallationFile();
            ValidateSOLROTIAInformation();
            ValidateServiceInstallationInformation();

            // This line is reached only when no check threw, so the step never reports a failure
            // through its return value.
            return true;
        }

        private void ValidateSOLROTIAInformation()
        {
            // Either credential pair is enough, but a given key needs its secret and a given user
            // name needs its password. Example: a key plus a secret with no user name passes
            // without a login test.
            if (string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl))
                throw new InvalidCommandArgumentException("solrotiaUrl", "solrotiaUrl is mandatory");

            if (string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName))
                throw new InvalidCommandArgumentException("You need to provide either a solrotiaUsername or a solrotiaApplicationKey");
            
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAApplicationSecret))
                throw new InvalidCommandArgumentException("solrotiaApplicationSecret", "solrotiaApplicationSecret is mandatory when you have a solrotiaApplicationKey");
            
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) && Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAPassword))
                throw new InvalidCommandArgumentException("solrotiaPassword", "solrotiaPassword is mandatory when you have a solrotiaUsername");
            
            // Only the user name path is tested live, and the login is skipped when the
            // configuration is already connected.
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) && !Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAPassword))
            {
                try
                {
                    if (!Configuration.IsSOLROTIAConnected)
                    {
                        Configuration.LoginToSOLROTIA();
                    }
                }
                catch
                {
                    // Any login exception is replaced by this generic message, so the exception's
                    // own text is not shown.
                    throw new InvalidCommandArgumentException("Login to SOLROTIA failed. Please review SOLROTIA information.");
                }
            }
        }

        private void ValidateEula()
        {
            if (!Arguments.AcceptEula)
                throw new EulaRefusedException();
        }

        private void ValidateInstallationFile()
        {
            // A blank zip path is allowed, matching the wizard prompt that offers blank for the
            // latest version from the website.
            if (string.IsNullOrWhiteSpace(Arguments.ZipPath))
                return;
            
            try
            {
                // Any exception from the existence check falls through to the same missing-file
                // error.
                if (System.IO.File.Exists(Arguments.ZipPath))
                    return;
            }
            catch
            {
            }
            
            throw new InvalidCommandArgumentException("ZipPath",$"ZipPath doesn't exists: {Arguments.ZipPath}");   
        }

        private void ValidateServiceInstallationInformation()
        {
            // Files and subfolders both count, so a folder holding only an empty subfolder is
            // rejected; a folder that does not exist passes.
            if (System.IO.Directory.Exists(Configuration.InstallationPath) &&
                System.IO.Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any())
            {
                throw new InvalidCommandArgumentException(
                    "installationPath",
                    "Installation folder is not empty.");
            }

            // The account name is matched case-insensitively against the ServiceAccount enum
            // names, so localsystem is accepted as LocalSystem. A blank value is allowed.
            if (!string.IsNullOrWhiteSpace(Arguments.ServiceAccountString) &&
                !Array.Exists(Enum.GetNames(typeof(ServiceAccount)), s =>
                    string.Compare(s, Arguments.ServiceAccountString,
                        StringComparison.OrdinalIgnoreCase) == 0))
            {
                throw new InvalidCommandArgumentException(
                    "serviceAccount",
                    "Service account type is unrecongnizable.");
            }
        }
    }
}

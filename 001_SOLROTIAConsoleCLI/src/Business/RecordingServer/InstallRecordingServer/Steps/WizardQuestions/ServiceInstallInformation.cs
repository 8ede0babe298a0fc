/*
 * Wizard question for where the recording server services are installed and which account runs
 * them, plus the user credentials when that account is a user. AskQuestion fills only blank
 * values. ValidateAnswer clears the offending value when the folder is not empty or the account
 * name is unknown, so the next round asks only for that value.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class ServiceInstallInformation : RecordingServerQuestion
    {
        public ServiceInstallInformation(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            // The folder is read from Configuration.InstallationPath, not from the argument, and
            // any file or subfolder in it fails the check.
            if (Directory.Exists(Configuration.InstallationPath) && Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any())
            {
                ShowMessage("Installation folder is not empty.");
                Arguments.InstallationPath = null;
                return false;
            }

            // Matched case-insensitively against the ServiceAccount names. Example: networkservice
            // passes, and a blank answer also passes.
            if (!string.IsNullOrWhiteSpace(Arguments.ServiceAccountString) &&
                !Array.Exists(Enum.GetNames(typeof(ServiceAccount)), s =>
                    string.Compare(s, Arguments.ServiceAccountString,
                        StringComparison.OrdinalIgnoreCase) == 0))
            {
                ShowMessage("Service account type is unrecongnizable.");
                Arguments.ServiceAccountString = null;
                return false;
            }

            return true;
        }

        protected override void AskQuestion()
        {
            if (string.IsNullOrWhiteSpace(Arguments.InstallationPath))
            {
                Arguments.InstallationPath = QueryUser(
                    "Enter the path where you want the recording server services installed. Leave blank if you want to install in the current folder:");
            }

            if (string.IsNullOrWhiteSpace(Arguments.ServiceAccountString))
            {
                Arguments.ServiceAccountString = QueryUser(
                    $"Enter the type of account who will run the recording server services. Leave blank for default value ({Arguments.ServiceAccount}) or use one of these choices : {string.Join(", ", Enum.GetNames(typeof(ServiceAccount)))}");
            }

            // The user name and password are asked for only when the account type is User.
            if (Arguments.ServiceAccount == ServiceAccount.User)
            {
                if (string.IsNullOrWhiteSpace(Arguments.ServiceUserName))
                {
                    Arguments.ServiceUserName =
                        QueryUser("Enter service account user name:");
                }
                // The password is tested with StringUtils because it is stored as the SecureString
                // that SensitiveQueryUser returns.
                if (StringUtils.IsNullOrEmpty(Arguments.ServicePassword))
                {
                    Arguments.ServicePassword =
                        SensitiveQueryUser("Enter service account password:");
                }
            }
        }

        protected override bool HaveAnswer()
        {
            // A blank installation path or account string keeps this false, but a blank answer
            // still passes ValidateAnswer and the wizard moves on.
            return !string.IsNullOrWhiteSpace(Arguments.InstallationPath) &&
                   !string.IsNullOrWhiteSpace(Arguments.ServiceAccountString) && !NeedServiceAccountUserArguments();
        }

        /// <summary>
        /// True only for the User account type while its user name or password is still missing.
        /// </summary>
        private bool NeedServiceAccountUserArguments()
        {
            return Arguments.ServiceAccount == ServiceAccount.User &&
                   (string.IsNullOrWhiteSpace(Arguments.ServiceUserName) ||
                    StringUtils.IsNullOrEmpty(Arguments.ServicePassword));
        }
    }
}

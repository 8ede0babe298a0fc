/*
 * Wizard question for where the recording server services are installed and which account type
 * runs them. AskQuestion prompts only for fields that are still blank. It asks for a user name and
 * password only when the account type is User. ValidateAnswer rejects a non-empty installation
 * folder and account text that matches no ServiceAccount name. It clears the field at fault so the
 * question list asks for it again.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    class ServiceInstallInformation : RecordingServerQuestion
    {
        public ServiceInstallInformation(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            // A folder that does not exist yet passes, while one holding any file or subfolder is
            // rejected.
            if (Directory.Exists(Configuration.InstallationPath) && Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any())
            {
                ShowMessage($"Installation folder is not empty.");
                Arguments.InstallationPath = null;
                return false;
            }

            // Names are compared case-insensitively against the ServiceAccount members, so
            // "localsystem" matches LocalSystem. A blank value skips this check.
            if (!string.IsNullOrWhiteSpace(Arguments.ServiceAccountString) && !Array.Exists(Enum.GetNames(typeof(ServiceAccount)), s => string.Compare(s, Arguments.ServiceAccountString, StringComparison.OrdinalIgnoreCase) == 0))
            {
                ShowMessage($"Service account type is unrecongnizable.");
                Arguments.ServiceAccountString = null;
                return false;
            }

            return true;
        }

        protected override void AskQuestion()
        {
            if (string.IsNullOrWhiteSpace(Arguments.InstallationPath))
            {
                Arguments.InstallationPath = QueryUser($"Enter the path where you want the recording server services installed. Leave blank if you want to install in the current folder:");
            }

            if (string.IsNullOrWhiteSpace(Arguments.ServiceAccountString))
            {
                Arguments.ServiceAccountString = QueryUser($"Enter the type of account who will run the recording server services. Leave blank for default value ({Arguments.ServiceAccount}) or use one of these choices : {string.Join(", ", Enum.GetNames(typeof(ServiceAccount)))}");
            }

            // Credentials are prompted for only with the User account type, because the other
            // types need none.
            if (Arguments.ServiceAccount == ServiceAccount.User)
            {
                if (string.IsNullOrWhiteSpace(Arguments.ServiceUserName))
                {
                    Arguments.ServiceUserName = QueryUser($"Enter service account user name:");
                }

                // The password is read through the hidden-input prompt and converted back to a
                // plain string for the arguments.
                if (Arguments.ServicePassword.IsNullOrEmpty())
                {
                    Arguments.ServicePassword = SensitiveQueryUser($"Enter service account password:").FromSecureString();
                }
            }
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrWhiteSpace(Arguments.InstallationPath) &&
                   !string.IsNullOrWhiteSpace(Arguments.ServiceAccountString) && !NeedServiceAccountUserArguments();
        }

        /// <summary>
        /// True while the User account type still lacks a user name or a password. HaveAnswer needs
        /// this false to count the question as answered.
        /// </summary>
        private bool NeedServiceAccountUserArguments()
        {
            return Arguments.ServiceAccount == ServiceAccount.User && (string.IsNullOrWhiteSpace(Arguments.ServiceUserName) || Arguments.ServicePassword.IsNullOrEmpty());
        }
    }
}

/*
 * Wizard question that gathers the SOLROTIA url and either an application key pair or an admin
 * user name and password. ValidateAnswer first checks the url with SOLROTIAServerManager. Only for
 * the user name path does it then try a real login through the configuration.
 */
using SOLROTIA.Console.CLI.Manager;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    /// <summary>
    /// Asks for the SOLROTIA url and credentials, then tests them live; a failed test clears the bad
    /// values so that the wizard asks again.
    /// </summary>
    internal class SolrotiaLogin : RecordingServerQuestion
    {
        public SolrotiaLogin(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            ShowMessage("Testing SOLROTIA Url...");
            // Example: a bad url clears only SOLROTIAUrl, so on the next round AskQuestion prompts
            // for the url alone and keeps any stored credentials.
            if (!TestServerUrl())
            {
                ShowMessage("Url is invalid.");
                Arguments.SOLROTIAUrl = null;
                return false;
            }

            ShowMessage("Test passed");

            // A key and secret are accepted here without a live test.
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && !Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAApplicationSecret))
                return true;

            ShowMessage("Testing connection...");
            if (!TestCredentials())
            {
                // With both values cleared and the url still set, the next round skips the url
                // prompt and asks only for the user name and password.
                Arguments.SOLROTIAUserName = null; 
                Arguments.SOLROTIAPassword = null;
                return false;
            }
            
            ShowMessage("Test passed.");

            return true;
        }

        protected override void AskQuestion()
        {

            // Unlike most questions, these prompts loop until a non-blank value is typed.
            while (string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl))
            {
                Arguments.SOLROTIAUrl = QueryUser("Enter SOLROTIA website url:");
            }

            // If SOLROTIA access keys are defined, stop here
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) &&
                !Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAApplicationSecret))
                return;

            while (string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName))
            {
                Arguments.SOLROTIAUserName = QueryUser("Enter SOLROTIA admin user name:");
            }
            
            while (Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAPassword))
            {
                Arguments.SOLROTIAPassword = SensitiveQueryUser("Enter SOLROTIA admin password:");
            }
        }

        protected override bool HaveAnswer()
        {
            // The url plus either complete pair counts as an answer. Example: a user name without
            // a password leads to asking.
            return !string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl) &&
                   ((!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) &&
                    !Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAPassword))
                    || (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) &&
                        !Daldevel.Utils.StringUtils.IsNullOrEmpty(Arguments.SOLROTIAApplicationSecret)));
        }

        private bool TestCredentials()
        {
            try
            {
                Configuration.LoginToSOLROTIA();
            }
            catch (Exception e)
            {
                // The login exception's message is shown so the user sees why the login failed.
                ShowMessage(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception from the manager, whether from creating it or from the url check, counts
        /// as an invalid url.
        /// </summary>
        private bool TestServerUrl()
        {
            try
            {
                var manager = new SOLROTIAServerManager();
                return manager.IsUrlValid(Arguments.SOLROTIAUrl);
            }
            catch
            {
                return false;
            }
        }
    }
}

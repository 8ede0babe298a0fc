/*
 * Wizard question that collects the SOLROTIA URL, plus either an application key and secret or an
 * admin user name and password. AskQuestion keeps prompting each field until it gets a non-blank
 * value. It skips the admin login when a key and secret are already present. ValidateAnswer checks
 * the URL first, then the login. It clears whatever failed so the question list asks for it again.
 */
using System;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Action.Server;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    /// <summary>
    /// Asks for the SOLROTIA URL and either an application key and secret or an admin login, then tests
    /// both.
    /// </summary>
    class SolrotiaLogin : RecordingServerQuestion
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolrotiaLogin" /> class.
        /// SolrotiaLogin Question.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public SolrotiaLogin(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            // The URL is tested before anything else, so a bad URL is asked for again before any
            // credentials are tried.
            ShowMessage("Testing SOLROTIA Url...");
            if (!TestServerUrl())
            {
                ShowMessage("Url is invalid.");
                Arguments.SOLROTIAUrl = null;
                return false;
            }
            ShowMessage("Test passed");

            // Test if using application keys
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && !Arguments.SOLROTIAApplicationSecret.IsNullOrEmpty())
            {
                return true;
            }

            ShowMessage("Testing connection...");
            // On failure the user name and password are both cleared, so the user enters the pair
            // again. The URL has already passed and is kept.
            if (!TestCredentials())
            {
                Arguments.SOLROTIAUserName = null;
                Arguments.SOLROTIAPassword = null;
                return false;
            }
            ShowMessage("Test passed.");

            return true;
        }

        protected override void AskQuestion()
        {
            // These loops prompt again on blank input instead of going back to the list with a
            // field still missing.
            while (string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl))
            {
                Arguments.SOLROTIAUrl = QueryUser($"Enter SOLROTIA website url:");
            }

            // Test if using application keys
            if (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && !Arguments.SOLROTIAApplicationSecret.IsNullOrEmpty())
            {
                return;
            }

            while (string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName))
            {
                Arguments.SOLROTIAUserName = QueryUser($"Enter SOLROTIA admin user name:");
            }

            while (Arguments.SOLROTIAPassword.IsNullOrEmpty())
            {
                Arguments.SOLROTIAPassword = SensitiveQueryUser($"Enter SOLROTIA admin password:").FromSecureString();
            }
        }

        protected override bool HaveAnswer()
        {
            // A URL is always required, together with either an admin login or a key and secret.
            return (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUrl) &&
                    ((!string.IsNullOrWhiteSpace(Arguments.SOLROTIAUserName) && !Arguments.SOLROTIAPassword.IsNullOrEmpty()) ||
                    (!string.IsNullOrWhiteSpace(Arguments.SOLROTIAApplicationKey) && !Arguments.SOLROTIAApplicationSecret.IsNullOrEmpty())));
        }

        private bool TestCredentials()
        {
            try
            {
                Configuration.LoginToSOLROTIA();
            }
            catch (Exception ex)
            {
                // In debug mode the full exception text is shown, with its stack trace, and
                // otherwise only the message.
                ShowMessage(Arguments.DebugMode ? ex.ToString() : ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception from the URL check counts as an invalid URL.
        /// </summary>
        private bool TestServerUrl()
        {
            try
            {
                return new SOLROTIAServerManager().IsUrlValid(Arguments.SOLROTIAUrl);
            }
            catch 
            {
                return false;
            }
        }
    }
}

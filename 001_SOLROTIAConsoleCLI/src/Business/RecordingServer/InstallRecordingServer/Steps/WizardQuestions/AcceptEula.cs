/*
 * Wizard question that asks the user to accept the EULA and keeps the wizard on this question
 * until the user accepts.
 */
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class AcceptEula : RecordingServerQuestion
    {
        public AcceptEula(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            if (!Arguments.AcceptEula)
            {
                ShowMessage("You need indicate that you have read and accepted the End User License Agreement to continue.");
                return false;
            }
            return true;
        }
        
        protected override void AskQuestion()
        {
            // Any answer starting with y or Y, such as yes, counts as acceptance; anything else
            // stores false.
            Arguments.AcceptEula = QueryUser("Have you read and accept the end user license agreement ?")
                .StartsWith("y", StringComparison.OrdinalIgnoreCase);
        }

        protected override bool HaveAnswer()
        {
            // A EULA already accepted through the arguments skips the prompt.
            return Arguments.AcceptEula;
        }
    }
}

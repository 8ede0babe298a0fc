/*
 * Wizard question that keeps the install from going on until the EULA flag is true. An answer
 * starting with y in any case sets the flag. Any other answer leaves it false, so validation fails
 * and the question list asks again.
 */
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    class AcceptEula : RecordingServerQuestion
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
            // Only the first letter counts, so "yes", "Y" and "yeah" all accept, while "no" or a
            // blank line leaves the flag false.
            Arguments.AcceptEula = QueryUser("Have you read and accept the end user license agreement ?").StartsWith("y", StringComparison.OrdinalIgnoreCase);
        }

        protected override bool HaveAnswer()
        {
            return Arguments.AcceptEula;
        }
    }
}

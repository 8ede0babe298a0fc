/*
 * Wizard question for the output folder and its public path, each asked only while it is still
 * blank. The base ValidateAnswer is not overridden, so the list accepts whatever was entered,
 * including blanks, and moves on.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    class OutputFolder : RecordingServerQuestion
    {
        public OutputFolder(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override void AskQuestion()
        {
            if (string.IsNullOrWhiteSpace(Arguments.OutputFolder))
            {
                Arguments.OutputFolder = QueryUser($"Enter the output folder path, if left blank the output folder will the current folder:");
            }

            // Each prompt has its own guard, so a value already given on the command line is not
            // asked for again.
            if (string.IsNullOrWhiteSpace(Arguments.OutputPublicPath))
            {
                Arguments.OutputPublicPath = QueryUser($"Enter the public path to the output folder. This path needs to be accessible to the SOLROTIA server. Leave blank if the path is the same as the output folder path:");
            }
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrWhiteSpace(Arguments.OutputFolder) && !string.IsNullOrWhiteSpace(Arguments.OutputPublicPath);
        }
    }
}

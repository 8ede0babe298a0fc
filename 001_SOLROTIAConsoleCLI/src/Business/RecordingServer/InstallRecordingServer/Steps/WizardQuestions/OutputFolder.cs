/*
 * Wizard question for the output folder and its public path; only the value that is still missing
 * is asked for.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class OutputFolder : RecordingServerQuestion
    {
        public OutputFolder(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override void AskQuestion()
        {
            if (string.IsNullOrWhiteSpace(Arguments.OutputFolder))
            {
                Arguments.OutputFolder = QueryUser("Enter the output folder path, if left blank the output folder will the current folder:");
            }
            if (string.IsNullOrWhiteSpace(Arguments.OutputPublicPath))
            {
                // This is asked even when the output folder answer was blank.
                Arguments.OutputPublicPath = QueryUser("Enter the public path to the output folder. This path needs to be accessible to the SOLROTIA server. Leave blank if the path is the same as the output folder path:");
            }
        }

        protected override bool HaveAnswer()
        {
            // Both values must be set to skip asking. Blank answers are still accepted, because
            // ValidateAnswer is not overridden and returns true.
            return !string.IsNullOrWhiteSpace(Arguments.OutputFolder) && !string.IsNullOrWhiteSpace(Arguments.OutputPublicPath);
        }
    }
}

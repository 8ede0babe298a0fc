/*
 * Wizard question for an optional recording server zip file. A blank answer is accepted, and a
 * path to a missing file is cleared and asked again.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class InstallationFilesLocation : RecordingServerQuestion
    {
        public InstallationFilesLocation(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            if (!string.IsNullOrWhiteSpace(Arguments.ZipPath) && !FileExists(Arguments.ZipPath))
            {
                ShowMessage("Installation file doesn't exists");
                // Clearing the path makes HaveAnswer false, so QuestionsList asks again instead of
                // keeping the bad value.
                Arguments.ZipPath = null;
                return false;
            }

            return true;
        }

        protected override void AskQuestion()
        {
            Arguments.ZipPath = QueryUser(
                "If you have a specific version zip file of the recording server enter the path otherwise leave blank to get the latest version from our website.");
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrEmpty(Arguments.ZipPath);
        }

        /// <summary>
        /// Relative paths resolve against the current directory, and a path that GetFullPath
        /// rejects returns false instead of throwing.
        /// </summary>
        private static bool FileExists(string path)
        {
            try
            {
                return Daldevel.Utils.FileUtils.Exists(System.IO.Path.GetFullPath(path));
            }
            catch
            {
                return false;
            }
        }
    }
}

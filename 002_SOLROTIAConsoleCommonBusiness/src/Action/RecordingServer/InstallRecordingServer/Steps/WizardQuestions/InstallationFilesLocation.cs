/*
 * Wizard question for an optional path to a recording server zip file. A blank answer leaves
 * HaveAnswer false, but validation passes, so the question list moves on and the latest version is
 * fetched later. A non-blank path that does not resolve to an existing file is cleared and
 * rejected, which makes the list ask again.
 */
using System;
using System.Linq;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    class InstallationFilesLocation : RecordingServerQuestion
    {
        public InstallationFilesLocation(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        public override bool ValidateAnswer()
        {
            // A whitespace-only path skips the file check here, and HaveAnswer, which uses
            // IsNullOrEmpty, treats it as answered.
            if (!string.IsNullOrWhiteSpace(Arguments.ZipPath) && !FileExists(Arguments.ZipPath))
            {
                ShowMessage("Installation file doesn't exists");
                Arguments.ZipPath = null;
                return false;
            }

            return true;
        }

        protected override void AskQuestion()
        {
            Arguments.ZipPath = QueryUser("If you have a specific version zip file of the recording server enter the path otherwise leave blank to get the latest version from our website.");
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrEmpty(Arguments.ZipPath);
        }

        /// <summary>
        /// Path.GetFullPath throws on malformed paths, and any exception here counts as a missing
        /// file.
        /// </summary>
        private static bool FileExists(string path)
        {
            try
            {
                return FileUtils.Exists(Path.GetFullPath(path));
            }
            catch
            {
                return false;
            }
        }
    }
}

/*
 * Holds the wizard questions in order and runs them one by one until each has an answer that
 * passes its check.
 */
using System.Collections;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class QuestionsList
    {
        private readonly RecordingServerQuestion[] list;

        public QuestionsList(InstallRecordingServerConfiguration configuration)
        {
            // Order matters: the EULA comes first, and the SOLROTIA login comes before the questions
            // that may depend on it.
            list = new RecordingServerQuestion[]
            {
                new AcceptEula(configuration),
                new InstallationFilesLocation(configuration),
                new SolrotiaLogin(configuration),
                new PublicRecordingServerName(configuration),
                new ServiceInstallInformation(configuration),
                new OutputFolder(configuration)
            };
        }

        /// <summary>
        /// The enumerator advances only when ValidateAnswer returns true. Otherwise the same
        /// question is asked again, because a failed check clears its value or leaves it missing.
        /// </summary>
        public void GetAnswers()
        {
            IEnumerator it = list.GetEnumerator();
            bool movenext = it.MoveNext();
            while (movenext)
            {
                // Every entry is a RecordingServerQuestion, so this cast never yields null.
                var question = it.Current as RecordingServerQuestion;

                question.EnsureHaveAnswer();
                if (question.ValidateAnswer())
                {
                    movenext = it.MoveNext();
                }
            }
        }
    }
}

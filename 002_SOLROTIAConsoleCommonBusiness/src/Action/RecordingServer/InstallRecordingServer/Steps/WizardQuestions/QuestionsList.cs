using SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    /// <summary>
    /// Runs the questions in fixed order; SOLROTIA login comes after the EULA and file location.
    /// </summary>
    class QuestionsList
    {
        private readonly RecordingServerQuestion[] list;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionsList" /> class.
        /// Questions step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public QuestionsList(InstallRecordingServerConfiguration configuration)
        {
            list = new RecordingServerQuestion[]
            {
              new AcceptEula(configuration),
              new InstallationFilesLocation(configuration),
              new SolrotiaLogin(configuration),
              new PublicRecordingServerName(configuration),
              new ServiceInstallInformation(configuration),
              new OutputFolder(configuration),
            };
        }

        /// <summary>
        /// Stays on the current question until ValidateAnswer passes. A question that always fails
        /// validation loops with no exit.
        /// </summary>
        public void GetAnswers()
        {
            var listEnum = list.GetEnumerator();
            bool next = listEnum.MoveNext();
            while (next)
            {
                var question = listEnum.Current as RecordingServerQuestion;
                question.EnsureHaveAnswer();

                if (question.ValidateAnswer())
                {
                    next = listEnum.MoveNext();
                }
            }
        }
    }
}

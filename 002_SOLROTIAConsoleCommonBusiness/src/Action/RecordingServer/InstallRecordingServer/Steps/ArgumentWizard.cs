using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Fills in missing install arguments interactively, unless interaction is suppressed, in which
    /// case the arguments are used as given.
    /// </summary>
    class ArgumentWizard : InstallRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentWizard" /> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public ArgumentWizard(InstallRecordingServerConfiguration config) : base(config, false)
        {
        }

        /// <summary>
        /// Runs this step.
        /// </summary>
        protected override bool Run()
        {
            if (Configuration.Arguments.SuppressInteraction)
            {
                return true;
            }

            var questionsList = new WizardQuestions.QuestionsList(Configuration);
            questionsList.GetAnswers();
            return true;
        }
    }
}

using SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Step for launching the argument wizard
    /// </summary>
    internal class ArgumentWizard : InstallRecordingServerStep
    {
        public ArgumentWizard(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        /// <summary>
        /// Ask the wizard questions unless interaction is suppressed
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            // With interaction suppressed, the arguments are used exactly as given. This step
            // returns true on both paths, so it never fails the chain.
            if (Configuration.Arguments.SuppressInteraction)
            {
                return true;
            }

            var questions = new QuestionsList(Configuration);
            questions.GetAnswers();

            return true;
        }
    }
}

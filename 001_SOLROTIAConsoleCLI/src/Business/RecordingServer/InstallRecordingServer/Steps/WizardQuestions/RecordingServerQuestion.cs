/*
 * Base for the recording server wizard questions; it gives each one direct access to the install
 * arguments held by its configuration.
 */
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal abstract class RecordingServerQuestion : BaseQuestion<InstallRecordingServerConfiguration>
    {
        protected RecordingServerQuestion(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected InstallRecordingServerArguments Arguments => Configuration.Arguments;
    }
}

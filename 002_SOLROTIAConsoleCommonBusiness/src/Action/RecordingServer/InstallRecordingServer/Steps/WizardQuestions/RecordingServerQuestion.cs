using System;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    abstract class RecordingServerQuestion : BaseQuestion<InstallRecordingServerConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecordingServerQuestion" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        protected RecordingServerQuestion(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Shortcut to the install arguments that every question reads and writes.
        /// </summary>
        protected InstallRecordingServerArguments Arguments => Configuration.Arguments;
    }
}

using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    /// <summary>
    /// First step in the chain. It only logs and always succeeds; it exists to carry the optional
    /// neverFails flag and rollback step into the chain.
    /// </summary>
    class Start : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Start" /> class.
        /// Start step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="neverFails">Set to true if cannot fails.</param>
        public Start(UpgradeRecordingServerConfiguration configuration, bool neverFails = false, UpgradeRecordingServerStep rollbackStep = null)
            : base(configuration, neverFails, rollbackStep)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // Always returns true, so any rollback attached here runs only if the chain base
            // triggers it on a later failure.
            LogInfo("Upgrading recording server...");
            return true;
        }
    }
}

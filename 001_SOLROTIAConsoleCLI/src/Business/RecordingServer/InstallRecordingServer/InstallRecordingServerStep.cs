using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer
{
    /// <summary>
    /// Step executed during the chaining of the task
    /// </summary>
    internal abstract class InstallRecordingServerStep : TaskChainStep
    {
        /// <summary>
        /// Instantiate the installation step
        /// </summary>
        /// <param name="config"><see cref="InstallRecordingServerConfiguration"/></param>
        /// <param name="neverFails">Whether the step never fails</param>
        /// <param name="rollbackStep"><see cref="TaskChainStep"/> to do in case of a rollback</param>
        protected InstallRecordingServerStep(
            InstallRecordingServerConfiguration config,
            bool neverFails = false,
            TaskChainStep rollbackStep = null)
         : base(config.Logger, neverFails, rollbackStep)
        {
            // Every step shares this one configuration instance. Values set by earlier steps
            // (token, certificate, app key, created-folder flags) are what later steps and
            // rollback steps read.
            Configuration = config;
        }

        /// <summary>
        /// Configuration of the installation of the Server Recorder services
        /// </summary>
        public InstallRecordingServerConfiguration Configuration { get; }

        /// <summary>
        /// Called if the previous step has fail
        /// </summary>
        protected override void OnFail()
        {
            // Base failure handling runs before the rollback message is logged.
            base.OnFail();
            LogInfo("Recording server services installation failed. Initiating rollback...");
        }
    }
}

/*
 * Install step that opens the access URI with the system's default handler. Any failure to launch
 * is ignored, so the step always returns true.
 */
using System.Diagnostics;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps.BasicInstallation
{
    internal class OpenWebsite : InstallStep
    {
        public OpenWebsite(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo($"Opening web application: {Configuration.Arguments.AccessUri}");
            try
            {
                // UseShellExecute must be true so the URI is opened through the shell's associated
                // handler; .NET Core defaults it to false, which would try to start the URI as an
                // executable.
                Process.Start(new ProcessStartInfo(Configuration.Arguments.AccessUri)
                {
                    UseShellExecute = true
                });
            }
            catch
            {
                // Suppress problem
            }

            return true;
        }
    }
}

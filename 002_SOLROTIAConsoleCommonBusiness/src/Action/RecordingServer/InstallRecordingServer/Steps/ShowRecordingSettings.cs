/*
 * Prints setup instructions and the values an administrator must enter by hand when no server
 * credentials were given. When credentials exist, it prints nothing.
 */
using System;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class ShowRecordingSettings : InstallRecordingServerStep
    {
        public ShowRecordingSettings(InstallRecordingServerConfiguration config) : base(config, true, null)
        {
        }

        protected override bool Run()
        {
            // Settings were already saved by SaveSOLROTIASettings, so there is nothing to show.
            if(Configuration.HasSolrotiaCredentials)
            {
                return true;
            }

            System.Console.WriteLine($"You need to manually set the recording server settings to finish the installation process.");
            // The settings page address is built by appending a fixed path to the server URL given
            // on the command line.
            System.Console.WriteLine($"Navigate to the System Settings ({Configuration.Arguments.SOLROTIAUrl}/administration/data-source-settings)");
            System.Console.WriteLine($"In the Recording Server tab enable the recordng server and fillin the blank with those informations:");
            // These are the host name, port, public storage path and authentication token that
            // SaveSOLROTIASettings would otherwise have sent.
            System.Console.WriteLine($"Server name: {Configuration.HostName}");
            System.Console.WriteLine($"Port: {Configuration.Port}");
            System.Console.WriteLine($"Storage path: {Configuration.OutputPublicPath}");
            System.Console.WriteLine($"Authentication Token: {Configuration.AuthenticationToken}");

            // Returns true on both paths.
            return true;
        }
    }
}

/*
 * When no user name and password were supplied, prints the values to enter by hand on the
 * administration page: host name, port, public storage path and authentication token. It is the
 * counterpart of SaveSOLROTIASettings, which covers the case with credentials, and it returns true
 * in both branches.
 */
using System;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class ShowRecordingSettings : InstallRecordingServerStep
    {
        public ShowRecordingSettings(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        protected override bool Run()
        {
            if (Configuration.HasSolrotiaCredentials)
            {
                return true;
            }

            System.Console.WriteLine("You need to manually set the recording server settings to finish the installation process.");
            System.Console.WriteLine($"Navigate to the System Settings ({Configuration.Arguments.SOLROTIAUrl}/administration/data-source-settings)");
            System.Console.WriteLine("In the Recording Server tab enable the recordng server and fillin the blank with those informations:");
            System.Console.WriteLine($"Server name: {Configuration.HostName}");
            System.Console.WriteLine($"Port: {Configuration.Port}");
            System.Console.WriteLine($"Storage path: {Configuration.OutputPublicPath}");
            // The token appears in plain text on the console.
            System.Console.WriteLine($"Authentication Token: {Configuration.AuthenticationToken}");

            return true;
        }
    }   
}

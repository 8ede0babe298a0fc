/*
 * Defines the install subcommand for a recording server. The constructor binds each command-line
 * option to a setter on the shared Arguments object. RunCommand first requires EULA acceptance,
 * then checks the signature of the package at ZipPath, and finally hands Arguments and Logger to
 * the install action. It returns 0 on success and 1 when the signature check or the action fails,
 * while a refused EULA surfaces as an exception instead of an exit code.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.RecordingServer;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.RecordingServer
{
    internal class InstallServerCommand : SOLROTIACommand<InstallRecordingServerArguments>
    {
        public InstallServerCommand()
            : base("install", "Install a recording server")
        {
            // Flag options become true for any non-empty value. Port and MaxParallelProcess fall
            // back to a default instead of failing on unparseable text: "abc" gives
            // CollectorServiceInfo.DefaultPort and 8 respectively, while "9000" is used as given.
            Options = new ArgumentOptionSet<InstallRecordingServerArguments>
            {
                { a => a.AcceptEula, (string a) => Arguments.AcceptEula = !string.IsNullOrEmpty(a) },
                { a => a.Verbose, (string a) => Arguments.Verbose = !string.IsNullOrEmpty(a) },
                { a => a.CertificatePath, a => Arguments.CertificatePath = a },
                { a => a.CertificatePassword, a => Arguments.CertificatePassword = a },
                { a => a.SOLROTIAUrl, a => Arguments.SOLROTIAUrl = a },
                { a => a.SOLROTIAUserName, a => Arguments.SOLROTIAUserName = a },
                { a => a.SOLROTIAPassword, a => Arguments.SOLROTIAPassword = a },
                { a => a.SOLROTIAApplicationKey, a => Arguments.SOLROTIAApplicationKey = a },
                { a => a.SOLROTIAApplicationSecret, a => Arguments.SOLROTIAApplicationSecret = a },
                { a => a.OutputFolder, a => Arguments.OutputFolder = a },
                { a => a.Port, a => Arguments.Port = int.TryParse(a, out int port) ? port : CollectorServiceInfo.DefaultPort },
                { a => a.OutputPublicPath, a => Arguments.OutputPublicPath = a },
                { a => a.MaxParallelProcess, a => Arguments.MaxParallelProcess = int.TryParse(a, out int process) ? process : 8 },
                { a => a.HostName, a => Arguments.HostName = a },
                { a => a.InstallationPath, a => Arguments.InstallationPath = a },
                { a => a.ZipPath, a => Arguments.ZipPath = a },
                { a => a.ServiceAccountString, a => Arguments.ServiceAccountString = a },
                { a => a.ServiceUserName, a => Arguments.ServiceUserName = a },
                { a => a.ServicePassword, a => Arguments.ServicePassword = a }
            };
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            // Runs first so that a refused EULA throws before any package is checked or installed.
            EnsureAcceptEula();

            // A failed signature check ends the command with exit code 1 before the action is even
            // built.
            if (!CheckSignature(Arguments.ZipPath)) return 1;

            InstallRecordingServerAction installAction = new(new InstallRecordingServerConfiguration(Arguments, Logger));
            // A false result from the action maps to exit code 1, and the success message is
            // logged only after Execute returns true.
            if(!installAction.Execute()) return 1;

            Logger.LogInfo("Installation successful");
            return 0;
        }

        private void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                // The exception carries SOLROTIAPath so the handler can report where installation was
                // refused.
                throw new EulaRefusedException() {InstallationPath = Arguments.SOLROTIAPath};
            }
        }
    }
}

/*
 * Defines the update subcommand. It binds only the EULA flag and the update package path, then
 * applies the same EULA and signature gates as install before passing Logger and Arguments to the
 * update action. It returns exit code 0 on success and 1 when the signature check or the action
 * fails.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.RecordingServer
{
    internal class UpdateServerCommand : SOLROTIACommand<UpdateRecordingServerArguments>
    {
        public UpdateServerCommand()
            : base("update", "Update recording server installation")
        {
            ArgumentOptionSet<UpdateRecordingServerArguments> updateOption = new ArgumentOptionSet<UpdateRecordingServerArguments>
            {
                { a => a.AcceptEula, (string a) => Arguments.AcceptEula = !string.IsNullOrEmpty(a) },
                { a => a.UpdateZipPath, a => Arguments.UpdateZipPath = a }
            };
          
            // Registers the two options through SetOptions; AcceptEula becomes true for any
            // non-empty value.
            SetOptions(updateOption);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            EnsureAcceptEula();

            if (!CheckSignature(Arguments.UpdateZipPath)) return 1;

            UpdateRecordingServerAction updateAction = new(new UpdateRecordingServerConfiguration(Logger, Arguments));
            
            // On success 0 is returned without logging a success message.
            if (!updateAction.Execute()) return 1;

            return 0;
        }

        private void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                // Unlike install, the exception is thrown without setting an installation path.
                throw new EulaRefusedException();
            }
        }
    }
}

/*
 * Defines the "upgrade" command: the constructor registers two options that write straight into
 * Arguments, and RunCommand stops with EulaRefusedException unless the EULA flag is set, then runs
 * the update action built from the logger and arguments and returns 0 on success or 1 on failure.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.RecordingServer
{
    class UpgradeServerCommand : SOLROTIACommand<UpdateRecordingServerArguments>
    {
        public UpgradeServerCommand() : base("upgrade", "Upgrade recording server installation")
        {
            var option = new ArgumentOptionSet<UpdateRecordingServerArguments>();
            // Any non-empty value sets AcceptEula to true, so an empty or missing value leaves it
            // false and counts as refusal.
            option.Add(a => a.AcceptEula, a => Arguments.AcceptEula = !String.IsNullOrEmpty(a));
            option.Add(a => a.UpdateZipPath, a => Arguments.UpdateZipPath = a);
            SetOptions(option);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            // Checked before the action is even constructed, so nothing is updated without
            // acceptance.
            EnsureAcceptEula();
            UpdateRecordingServerAction action = new UpdateRecordingServerAction(new UpdateRecordingServerConfiguration(Logger, Arguments));
            
            var success = action.Execute();

            if (!success)
            {
                return 1;
            }

            return 0;
        }
        private void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                throw new EulaRefusedException();
            }
        }
    }
}

/*
 * Defines the go-offline command, also reachable under the alias goOffline, which builds a server
 * configuration from the common arguments and runs GoOfflineAction on it. The public constructor
 * and the alternate-command iterator both go through a private constructor that takes only the
 * command name. The exit code is 0 when the action succeeds and 1 otherwise.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.GoOffline;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server
{
    /// <summary>
    /// <see cref="GoOfflineCommand" /> invokes the server GoOffline command.
    /// </summary>
    internal class GoOfflineCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        #region Constructor

        public GoOfflineCommand()
            : this("go-offline")
        {
        }

        private GoOfflineCommand(string prototype)
            : base(prototype, "Bring Daldevel Server Offline")
        {
        }
        #endregion Constructor

        public override IEnumerable<BaseSOLROTIACommand> GetAlternateCommands()
        {
            yield return new GoOfflineCommand("goOffline");
        }

        #region Overrides

        protected override int RunCommand(IEnumerable<string> args)
        {
            var configuration = new DefaultSOLROTIAServerConfiguration(Arguments, Logger);

            // The console password is checked only for a valid current instance, so when the
            // instance information is invalid the action runs without that check.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }
            var action = new GoOfflineAction(configuration);

            return action.Execute() ? 0 : 1;
        }

        #endregion Overrides
    }
}

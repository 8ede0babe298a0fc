/*
 * Defines the go-online command and its alias goOnline, which run GoOnlineAction over a server
 * configuration built from the shared command arguments and logger. Both names are created through
 * one private constructor, so they differ only in the prototype string. The action's success maps
 * to exit code 0 and failure to 1.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.GoOnline;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server
{
    /// <summary>
    /// <see cref="GoOnlineCommand" /> invokes the server GoOnline command.
    /// </summary>
    internal class GoOnlineCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        #region Constructor

        public GoOnlineCommand()
            : this("go-online")
        {
        }

        private GoOnlineCommand(string prototype)
            : base(prototype, "Bring Daldevel Server Online")
        {
        }
        #endregion Constructor

        public override IEnumerable<BaseSOLROTIACommand> GetAlternateCommands()
        {
            yield return new GoOnlineCommand("goOnline");
        }

        #region Overrides

        protected override int RunCommand(IEnumerable<string> args)
        {
            var configuration = new DefaultSOLROTIAServerConfiguration(Arguments, Logger);

            // Password validation happens only when the current instance information reports
            // itself valid; otherwise the action is reached directly.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }
            var action = new GoOnlineAction(configuration);

            return action.Execute() ? 0 : 1;
        }

        #endregion Overrides
    }
}

/*
 * Starts the server. RunCommand builds the default server configuration and checks the console
 * password only when the current instance information is valid. It then runs the start action and
 * returns 0 on success or 1 on failure.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.StartAppPool;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class StartAppPoolCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        /// <summary>
        /// The public constructor fixes the command name to "start" through the private one.
        /// </summary>
        public StartAppPoolCommand()
            : this("start")
        {
        }

        private StartAppPoolCommand(string prototype)
            : base(prototype, "Start Daldevel Server")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            DefaultSOLROTIAServerConfiguration configuration = new DefaultSOLROTIAServerConfiguration(Arguments, Logger);
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }

            bool result = new StartAppPoolAction(configuration).Execute();
            return result ? 0 : 1;
        }
    }
}

/*
 * Stops the server. RunCommand builds the default server configuration and checks the console
 * password only when the current instance information is valid. It then runs the stop action and
 * returns 0 on success or 1 on failure.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.StopAppPool;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class StopAppPoolCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        /// <summary>
        /// The public constructor fixes the command name to "stop" through the private one.
        /// </summary>
        public StopAppPoolCommand()
            : this("stop")
        {
        }

        private StopAppPoolCommand(string prototype)
            : base(prototype, "Stop Daldevel Server")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            DefaultSOLROTIAServerConfiguration configuration = new DefaultSOLROTIAServerConfiguration(Arguments, Logger);
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }
            
            bool result = new StopAppPoolAction(configuration).Execute();
            return result ? 0 : 1;
        }
    }
}

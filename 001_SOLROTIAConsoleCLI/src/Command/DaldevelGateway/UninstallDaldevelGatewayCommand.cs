using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway;

    internal class UninstallDaldevelGatewayCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        public UninstallDaldevelGatewayCommand() : base("uninstall", "Uninstall a Daldevel Gateway server")
        {
            // Exit code is 0 on success and 1 on failure. The option set is built for the install
            // arguments type yet gets no options, so the command reads only the common options.
            SetOptions(new ArgumentOptionSet<InstallDaldevelGatewayArguments>());
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            // Only the common command arguments reach the uninstall configuration.
            UninstallDaldevelGatewayConfiguration configuration = new(Arguments, Logger);

            UninstallDaldevelGatewayAction action = new(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            Logger.LogInfo("Uninstallation successful");

            return 0;
        }
    }

/*
 * Defines the update command, which accepts only the MSI path and release type. It checks the
 * MSI's signature, then runs the update action with a configuration built from the arguments and
 * the logger, returning 1 on failure and 0 after logging success.
 */
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UpdateDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway;

internal class UpdateDaldevelGatewayCommand : SOLROTIACommand<InstallMsiDaldevelGatewayArguments>
{
    public UpdateDaldevelGatewayCommand() : base("update", "Update a Daldevel Gateway server")
    {
        // The option set is typed on the install arguments, while the command's Arguments are the
        // MSI arguments. The setters write to Arguments directly, so only the two option selectors
        // use the install type.
        ArgumentOptionSet<InstallDaldevelGatewayArguments> options =
            new ArgumentOptionSet<InstallDaldevelGatewayArguments>();
        options.Add(x => x.GatewayMsiFilePath, a => Arguments.GatewayMsiFilePath = a);
        options.Add(x => x.GatewayReleaseType, a => Arguments.GatewayReleaseType = a);

        SetOptions(options);
    }

    protected override int RunCommand(IEnumerable<string> args)
    {
        if (!CheckSignature(Arguments.GatewayMsiFilePath))
        {
            return 1;
        }

        InstallMsiDaldevelGatewayConfiguration configuration =
            new InstallMsiDaldevelGatewayConfiguration(Arguments, Logger);

        UpdateDaldevelGatewayAction action = new UpdateDaldevelGatewayAction(configuration);

        if (!action.Execute())
        {
            return 1;
        }

        Logger.LogInfo("Update successful");

        return 0;
    }
}

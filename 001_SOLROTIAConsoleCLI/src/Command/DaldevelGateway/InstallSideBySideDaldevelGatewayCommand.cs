/*
 * Defines a command that installs a gateway server alongside an existing instance, taking a name,
 * description, ports, recording path, MSI path and release type. Options fill the shared Arguments
 * object. RunCommand checks the MSI signature, builds the side-by-side configuration with the
 * logger and runs the side-by-side action. It returns 1 on either failure and 0 after logging
 * success.
 */
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway;

/// <summary>
///     Installs a Daldevel Gateway server side-by-side with an existing BRAROVAN installation.
/// </summary>
internal class InstallSideBySideDaldevelGatewayCommand : SOLROTIACommand<InstallDaldevelGatewaySideBySideArguments>
{
    public InstallSideBySideDaldevelGatewayCommand() : base("install-side-by-side",
        "Install a Daldevel Gateway server side-by-side with a BRAROVAN instance")
    {
        ArgumentOptionSet<InstallDaldevelGatewaySideBySideArguments> options =
            new ArgumentOptionSet<InstallDaldevelGatewaySideBySideArguments>();
        options.Add(x => x.GatewayServerName, a => Arguments.GatewayServerName = a);
        options.Add(x => x.GatewayServerDescription, a => Arguments.GatewayServerDescription = a);
        // Unparsable port text falls back to the default HTTP port, so "abc" yields
        // DaldevelGatewayServiceInfo.DefaultHttpListenerPort.
        options.Add(x => x.GatewayHttpListenerPort,
            a => Arguments.GatewayHttpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultHttpListenerPort);
        options.Add(x => x.GatewayTcpListenerPort,
            a => Arguments.GatewayTcpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultTcpListenerPort);
        options.Add(x => x.GatewayRecordingPath, a => Arguments.GatewayRecordingPath = a);
        options.Add(x => x.GatewayMsiFilePath, a => Arguments.GatewayMsiFilePath = a);
        options.Add(x => x.GatewayReleaseType, a => Arguments.GatewayReleaseType = a);

        SetOptions(options);
    }

    protected override int RunCommand(IEnumerable<string> args)
    {
        // A package that fails the signature check never reaches the configuration or the action.
        if (!CheckSignature(Arguments.GatewayMsiFilePath))
        {
            return 1;
        }

        InstallDaldevelGatewaySideBySideConfiguration configuration =
            new InstallDaldevelGatewaySideBySideConfiguration(Arguments, Logger);

        InstallDevolutionGatewaySideBySideAction action =
            new InstallDevolutionGatewaySideBySideAction(configuration);

        if (!action.Execute())
            return 1;

        Logger.LogInfo("Installation successful");

        return 0;
    }
}

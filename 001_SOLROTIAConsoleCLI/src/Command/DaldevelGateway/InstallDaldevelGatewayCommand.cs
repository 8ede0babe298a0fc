/*
 * Defines the install command for a gateway server. Each option's text is written into the shared
 * Arguments object. RunCommand checks the MSI file's signature, then passes those arguments and
 * the logger into a configuration that the install action executes. The exit code is 1 if the
 * signature check or the action fails, and 0 after success is logged.
 */
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.CLI.Command.Config;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway;

internal class InstallDaldevelGatewayCommand : SOLROTIACommand<InstallDaldevelGatewayArguments>
{
    public InstallDaldevelGatewayCommand() : base("install", "Install a Daldevel Gateway server")
    {
        ArgumentOptionSet<InstallDaldevelGatewayArguments> options = new ArgumentOptionSet<InstallDaldevelGatewayArguments>();
        options.Add(x => x.GatewayExternalUrl, a => Arguments.GatewayExternalUrl = a);
        // Text that int.TryParse rejects, such as "80a", an empty string or null, falls back to
        // the default HTTP port instead of raising an error, while "8080" gives 8080.
        options.Add(x => x.GatewayHttpListenerPort, a => Arguments.GatewayHttpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultHttpListenerPort);
        // The TCP port follows the same rule, falling back to its own default when the text does
        // not parse.
        options.Add(x => x.GatewayTcpListenerPort, a => Arguments.GatewayTcpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultTcpListenerPort);
        // Any non-blank value enables HTTPS whatever its text, so "no" also sets the flag to true.
        options.Add(x => x.GatewayListenerEnableHttps, a => Arguments.GatewayListenerEnableHttps = !string.IsNullOrWhiteSpace(a));
        options.Add(x => x.GatewayRecordingPath, a => Arguments.GatewayRecordingPath = a);
        // Certificate and provisioner key settings are stored as raw strings here, and nothing in
        // this command checks them.
        options.Add(x => x.GatewayCertificateSource, a => Arguments.GatewayCertificateSource = a);
        options.Add(x => x.GatewayCertificateFilePath, a => Arguments.GatewayCertificateFilePath = a);
        options.Add(x => x.GatewayCertificatePassword, a => Arguments.GatewayCertificatePassword = a);
        options.Add(x => x.GatewayCertificatePrivateKeyFilePath, a => Arguments.GatewayCertificatePrivateKeyFilePath = a);
        options.Add(x => x.GatewayCertificateSubjectName, a => Arguments.GatewayCertificateSubjectName = a);
        options.Add(x => x.GatewayCertificateStoreName, a => Arguments.GatewayCertificateStoreName = a);
        options.Add(x => x.GatewayCertificateStoreLocation, a => Arguments.GatewayCertificateStoreLocation = a);
        options.Add(x => x.GatewayProvisionerPublicKeyFilePath, a => Arguments.GatewayProvisionerPublicKeyFilePath = a);
        options.Add(x => x.GatewayProvisionerPublicKeyBase64, a => Arguments.GatewayProvisionerPublicKeyBase64 = a);
        options.Add(x => x.GatewayMsiFilePath, a => Arguments.GatewayMsiFilePath = a);
        options.Add(x => x.GatewayReleaseType, a => Arguments.GatewayReleaseType = a);

        SetOptions(options);
    }

    protected override int RunCommand(IEnumerable<string> args)
    {
        // The signature check runs before any configuration is built, so a package that fails it
        // stops the command with exit code 1 before anything is installed.
        if (!CheckSignature(Arguments.GatewayMsiFilePath))
        {
            return 1;
        }

        InstallDaldevelGatewayConfiguration configuration = new InstallDaldevelGatewayConfiguration(Arguments, Logger);

        InstallDaldevelGatewayAction action = new InstallDaldevelGatewayAction(configuration);

        if (!action.Execute())
        {
            return 1;
        }

        Logger.LogInfo("Installation successful");

        return 0;
    }
}

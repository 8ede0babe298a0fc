/*
 * Implements the "gateway edit" command, which turns command-line options into the fields of a
 * gateway argument object, then runs an edit action over a configuration built from those
 * arguments and the logger. The constructor registers the option handlers, and the parser fills
 * Arguments through them before RunCommand runs. The command returns 1 when the action reports
 * failure and 0 after logging success.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway
{
    /// <summary>
    /// Edit is typed on the install argument class, so it accepts the same option names as install
    /// and hands the edit action an install configuration.
    /// </summary>
    class EditDaldevelGatewayCommand : SOLROTIACommand<InstallDaldevelGatewayArguments>
    {
        public EditDaldevelGatewayCommand() : base("edit", "Edit a Daldevel Gateway server")
        {
            var options = new ArgumentOptionSet<InstallDaldevelGatewayArguments>();

            options.Add(a => a.GatewayId, a => Arguments.GatewayId = a);
            options.Add(a => a.GatewayExternalUrl, a => Arguments.GatewayExternalUrl = a);
            // A port that int.TryParse rejects, such as "80a", silently becomes the default HTTP
            // listener port instead of stopping the command with an error.
            options.Add(a => a.GatewayHttpListenerPort,
                a => Arguments.GatewayHttpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultHttpListenerPort);
            // The TCP port follows the same rule: text that does not parse as an int is replaced
            // by the default TCP listener port.
            options.Add(a => a.GatewayTcpListenerPort,
                a => Arguments.GatewayTcpListenerPort = int.TryParse(a, out int port) ? port : DaldevelGatewayServiceInfo.DefaultTcpListenerPort);
            // HTTPS is treated as a switch: any value that is not null, empty or whitespace turns
            // it on, so even "false" sets it to true.
            options.Add(a => a.GatewayListenerEnableHttps, a => Arguments.GatewayListenerEnableHttps = !String.IsNullOrWhiteSpace(a));
            options.Add(a => a.GatewayRecordingPath, a => Arguments.GatewayRecordingPath = a);
            options.Add(a => a.GatewayCertificateSource, a => Arguments.GatewayCertificateSource = a);
            options.Add(a => a.GatewayCertificateFilePath, a => Arguments.GatewayCertificateFilePath = a);
            options.Add(a => a.GatewayCertificatePassword, a => Arguments.GatewayCertificatePassword = a);
            options.Add(a => a.GatewayCertificatePrivateKeyFilePath, a => Arguments.GatewayCertificatePrivateKeyFilePath = a);
            options.Add(a => a.GatewayCertificateSubjectName, a => Arguments.GatewayCertificateSubjectName = a);
            options.Add(a => a.GatewayCertificateStoreName, a => Arguments.GatewayCertificateStoreName = a);
            options.Add(a => a.GatewayCertificateStoreLocation, a => Arguments.GatewayCertificateStoreLocation = a);
            options.Add(a => a.GatewayProvisionerPublicKeyFilePath,
                a => Arguments.GatewayProvisionerPublicKeyFilePath = a);
            options.Add(a => a.GatewayProvisionerPublicKeyBase64,
                a => Arguments.GatewayProvisionerPublicKeyBase64 = a);

            SetOptions(options);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            var action = new EditDaldevelGatewayAction(
                new InstallDaldevelGatewayConfiguration(Arguments, Logger));

            // The action reports failure through its return value, which becomes exit code 1; the
            // success message is logged only on the path that returns 0.
            if (!action.Execute())
            {
                return 1;
            }

            this.Logger.LogInfo("Edit successful");

            return 0;
        }
    }
}

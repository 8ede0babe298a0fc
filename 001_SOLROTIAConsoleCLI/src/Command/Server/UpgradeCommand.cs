/*
 * Upgrades an installed server. RunCommand requires the EULA, builds the upgrade configuration
 * (which also adds a file logger and a pre-install check context) and validates the console
 * password. It asks for confirmation unless quiet, checks the package signature, and then runs the
 * upgrade action. After a successful upgrade it re-reads the instance information to report the
 * new version, and in every case it logs the outcome between blank lines and returns 0 or 1.
 * Declining the prompt or failing the signature check ends the run with CancelledByUserException.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Cli.Strategies;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.CLI.Logger;
using Newtonsoft.Json;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class UpgradeCommand : SOLROTIACommand<UpgradeArguments>
    {
        public UpgradeCommand()
            : base("upgrade", "Upgrade Daldevel Server.")
        {
            // AdditionalAccessUris takes a JSON array of strings, so ["a","b"] gives a two-element
            // array, and malformed JSON throws from JsonConvert. Flag options are true for any
            // non-empty value.
            ArgumentOptionSet<UpgradeArguments> commands = new ArgumentOptionSet<UpgradeArguments>
                {
                    { a => a.AcceptEula, a => Arguments.AcceptEula = !string.IsNullOrEmpty(a), false },
                    { a => a.UpgradeZipPath, a => Arguments.UpgradeZipPath = a, false },
                    { a => a.ReleaseType, a => Arguments.ReleaseType = a, false },
                    { a => a.Quiet, a => Arguments.Quiet = !string.IsNullOrEmpty(a), false },
                    { a => a.AccessUri, a => Arguments.AccessUri = a, false },
                    { a => a.AdditionalAccessUris, a => Arguments.AdditionalAccessUris = JsonConvert.DeserializeObject<string[]>(a), false }
                };

            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> enumerable)
        {
            // The EULA is checked before the configuration and its file logger are created, so a
            // refusal throws first.
            EnsureAcceptEula();

            UpgradeConfiguration configuration = GetConfiguration();
            ValidateConsolePassword(configuration);

            if (!ConfirmUpgrade(configuration))
            {
                throw new CancelledByUserException();
            }

            // CheckSignature receives the configuration's installation zip path, and a false
            // result cancels the run the same way as a declined prompt.
            if (!CheckSignature(configuration.InstallationZipPath))
            {
                throw new CancelledByUserException();
            }

            string upgradeMessage;
            UpgradeAction upgradeAction = new UpgradeAction(configuration);
            bool upgraded = upgradeAction.Execute();
            if (upgraded)
            {
                // Refresh instance information
                configuration.RefreshCurrentInstanceinformation();

                IInstanceInformation instance = configuration.CurrentInstanceInformation;
                if (instance != null && instance.IsValid) // Refresh is possible only if we have a working installation
                {
                    upgradeMessage = $"Upgrade to version {instance.Version} completed.";
                }
                else
                {
                    upgradeMessage = "Upgrade completed.";
                }
            }
            else
            {
                // A failed upgrade still reaches the logging below, so the outcome is logged
                // before the exit code is returned.
                upgradeMessage = "Upgrade failed";
            }

            configuration.Logger.LogInfo(string.Empty);
            configuration.Logger.LogInfo(upgradeMessage);
            configuration.Logger.LogInfo(string.Empty);
            // This returns 0 when the upgrade succeeded and a non-zero code when it failed.
            return upgraded ? 0 : 1;
        }

        private bool ConfirmUpgrade(UpgradeConfiguration configuration)
        {
            // Quiet mode skips the prompt entirely, so the latest version is never read.
            if (Arguments.Quiet)
            {
                return true;
            }

            string message;
            // This is true when the current instance runs with runtime version "v2.0", and it only
            // changes the prompt text.
            bool upgradeToKestrel = configuration.CurrentInstanceInformation.RuntimeVersion == "v2.0";
            // With no zip path given, the prompt names the latest version from the configuration.
            // Reading that version can throw; the error is logged and rethrown, so the command
            // stops.
            if (string.IsNullOrWhiteSpace(Arguments.UpgradeZipPath))
            {
                Version newVersion;
                try
                {
                    newVersion = configuration.LatestVersion.Version;
                }
                catch (Exception)
                {
                    configuration.Logger.LogError("Unable to retrieve latest version information from the Internet.");
                    throw;
                }

                if (upgradeToKestrel)
                {
                    message = string.Format(MsgResources.ConfirmUpgradeAppPool, newVersion, "v2.0", "v4.0");
                }
                else
                {
                    message = $"Do you really want to upgrade to version {newVersion}?";
                }
            }
            else
            {
                if (upgradeToKestrel)
                {
                    message = "This server is currently running with the .NET Framework v2.0. The upgrade requires that the .NET Framework be set to v4.0. We will automatically update the .NET Framework version as part of the upgrade.\r\n\r\nDo you really want to upgrade?";
                }
                else
                {
                    message = "Do you really want to upgrade?";
                }
            }

            if (string.IsNullOrEmpty(message))
            {
                return true;
            }

            CommandSet.Out.WriteLine(message);
            // Only an answer starting with lowercase 'y' confirms. For example, "yes" proceeds,
            // while "Y", "no", an empty line or end of input (null) all decline.
            return (System.Console.ReadLine() ?? string.Empty).StartsWith('y');
        }

        private void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                throw new EulaRefusedException() { InstallationPath = Arguments.SOLROTIAPath };
            }
        }

        private UpgradeConfiguration GetConfiguration()
        {
            // The file logger uses the configuration's log file name, so it can only be added
            // after the configuration exists.
            UpgradeConfiguration configuration = new UpgradeConfiguration(Arguments, Logger, new CliLockResolutionStrategy());

            AddLogger(new FileLogger(configuration.LogFileName));

            configuration.Confirm = Confirm;

            // The instance is looked up by the manager of its type, as the configuration looks it up.
            IInstanceManager instanceManager = new Lazy<IInstanceManager>(() => Arguments.InstanceType != Common.Business.Instance.Enums.InstanceType.Kestrel ? new IISInstanceManager(Logger) : new KestrelInstanceManager(Logger)).Value;
            // The pre-install checks report through this command's logger. The current instance is
            // looked up at the installation path with the IIS manager unless the instance type is
            // Kestrel.
            configuration.PreInstallCheckContext = new PreInstallCheckContext
            {
                ShowCheckFailed = Logger.LogError,
                ShowWarning = Logger.LogWarning,
                ShowInformation = Logger.LogInfo,
                CurrentInstanceInformation = instanceManager.GetInstance(Arguments.SOLROTIAPath),
            };

            return configuration;
        }
    }
}

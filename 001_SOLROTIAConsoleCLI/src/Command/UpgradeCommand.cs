/*
 * Implements the upgrade command. It looks up the instance, checks the console password when the
 * installation has a password config, and confirms the EULA. It then asks the user to confirm
 * before UpgradeAction runs. The prompt depends on whether a local zip was given and on whether
 * the application pool still uses runtime v2.0; without a zip, the latest published version is
 * fetched for the prompt text. After a successful run, the instance is read again so the installed
 * version can be reported.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Business;
using SOLROTIA.Console.CLI.Business.Helper.Log;
using SOLROTIA.Console.CLI.Business.Upgrade;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.CLI.Command
{
    internal class UpgradeCommand : SOLROTIACommand<UpgradeArguments>
    {
        public UpgradeCommand(LogHelper logHelper)
            : base("upgrade", "Upgrade solrotia installation.", logHelper)
        {
            SetOptions(new OptionSet
            {
                {
                    "u|zip|upgradeZip=", "Path to a local upgrade zip file",
                    a => Arguments.UpgradeZipPath = a
                },
                {
                    "q|quiet", "Suppress all confirmation message",
                    a =>  Arguments.Quiet = !String.IsNullOrEmpty(a)
                }
            });

            Run = Upgrade;
        }

        /// <summary>
        /// Quiet skips the prompt entirely, including the online version lookup. Any answer
        /// starting with y or Y confirms, while an empty line or end of input declines.
        /// </summary>
        private bool ConfirmUpgrade(UpgradeConfiguration configuration)
        {
            if (Arguments.Quiet)
            {
                return true;
            }

            string message = null;
            // Only the exact string v2.0 selects the runtime-change wording; v4.0, or a null
            // runtime left by a missing pool, gets the plain prompt.
            var upgradeNetFramework = configuration.Instance.RuntimeVersion == "v2.0";
            if (string.IsNullOrWhiteSpace(Arguments.UpgradeZipPath))
            {
	            LatestVersion web = new LatestVersion();
                Version latestVersion;
                try
                {
                    latestVersion = web.GetVersionNumber();
                }
                catch (Exception ex)
                {
                    // A failed version lookup cancels the upgrade instead of prompting without a
                    // version number.
                    configuration.LogError("Unable to retrieve latest version information from the Internet.");
                    configuration.LogError(ex.ToString());
                    return false;
                }
	            message = upgradeNetFramework ? String.Format(MsgResources.ConfirmUpgradeAppPool, latestVersion, "v2.0", "v4.0") : $"Do you really want to upgrade to version {latestVersion}?";
            }
            else if (upgradeNetFramework)
            {
                message = "This server is currently running with the .NET Framework v2.0." +
                          " The upgrade requires that the .NET Framework be set to v4.0." +
                          " We will automatically update the .NET Framework version as part of the upgrade.\r\n" + "\r\n" +
                          "Do you really want to upgrade?";
            }
            else
            {
	            message = "Do you really want to upgrade?";
            }


            if (!String.IsNullOrEmpty(message))
            {
                this.CommandSet.Out.WriteLine(message);
                return (System.Console.ReadLine() ?? String.Empty).StartsWith("y", StringComparison.OrdinalIgnoreCase);
            }

            return true;
        }

        private UpgradeConfiguration GetConfiguration()
        {
            var config = new UpgradeConfiguration {UpgradeZipPath = Arguments.UpgradeZipPath, LogHelper = LogHelper};
            config.LogHelper.AddLogger(new FileLogger(config.LogFileName));

            return config;

        }

        private void Upgrade(IEnumerable<string> obj)
        {
            // The configuration, and with it the file logger, is created before the instance
            // check, so file logging is in place even when the command exits early.
            var configuration = GetConfiguration();
            IInstanceInformation instanceInformation = this.CurrentInstanceInformation;
            if (instanceInformation == null)
            {
                return;
            }

            // Installations without a password config skip the console-password check entirely.
            if (GetSolrotiaConsolePasswordConfig(instanceInformation) != null)
            {
                if (!ValidateConsolePassword())
                {
                    return;
                }
            }

            if (!EnsureAcceptEula())
            {
                return;
            }

            // Must be set before ConfirmUpgrade, which reads the instance's runtime version.
            configuration.Instance = instanceInformation;

            if (!ConfirmUpgrade(configuration))
            {
                return;
            }

            var upgradeAction = new UpgradeAction(configuration);
            string consoleMessage;
            if (upgradeAction.Execute())
            {
                string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
                if (solrotiaFullPath == null)
                {
                    return;
                }

                // Reading the instance again after the upgrade picks up the new DLL version; if
                // this lookup fails, the message leaves the version out.
                var info = InstanceInformationManager.GetInstanceInformation(solrotiaFullPath);
                if (info != null)
                {
                    consoleMessage = "Upgrade to version " + info.Version + " completed!";
                }
                else
                {
                    consoleMessage = "Upgrade completed!";
                }
            }
            else
            {
                consoleMessage = $"Upgrade failed with {upgradeAction.ErrorCount} error(s)!";
            }

            configuration.LogInfo("\r\n" + consoleMessage +"\r\n");
        }


    }
}

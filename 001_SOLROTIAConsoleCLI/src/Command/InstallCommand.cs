/*
 * Implements the install command that deploys a new server. The constructor maps the command-line
 * options onto InstallArguments and sets Install as the run action. Install checks the EULA and
 * the arguments, then builds an InstallConfiguration that attaches a file logger and runs
 * InstallAction. After that it reads the new instance back through IIS and the database to report
 * the result. The success text differs when an existing database was targeted, because the
 * matching encryption keys must then be imported.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Business;
using SOLROTIA.Console.CLI.Business.Helper.Log;
using SOLROTIA.Console.CLI.Business.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Command
{
    internal class InstallCommand : SOLROTIACommand<InstallArguments>
    {

        public InstallCommand(LogHelper logHelper)
            :base("install", "Deploy a new Daldevel Password Server.", logHelper)
        {
            // Options ending in = take a value. The others are switches that become true when the
            // parser supplies a non-null value, except quiet, which tests for a non-empty value
            // instead.
            SetOptions(new OptionSet
            {
                {
                    "server|serverName=", "Daldevel Password Server name",
                    a => Arguments.SOLROTIAServerName = a
                },
                {
                    "serial|serverSerialKey=", "SOLROTIA serial key",
                    a => Arguments.SOLROTIAServerSerialKey = a
                },
                {
                    "i|zip|installZip=", "Path to a local install zip file",
                    a => Arguments.SourceZipPath = a
                },
                {
                    "appName|webApplicationName=", "Web application name",
                    a => Arguments.WebApplicationName = a
                },
                {
                    "website|SOLROTIAWebsiteName=", "SOLROTIA website name",
                    a => Arguments.WebsiteName = a
                },
                {
                    "keysPath|backupKeysPath=", "Path for your backup encryption keys file",
                    a => Arguments.BackupEncryptionKeysPath = a
                },
                {
                    "keysPassword|backupKeysPassword=", "Password for your backup encryption keys file",
                    a => Arguments.BackupEncryptionKeysPassword = a
                },
                {
                    "disable|disablePassword", "Console no longer requires a password",
                    a => Arguments.DisablePasswordConsole = a != null
                },

                {
                    "dbHost|databaseHost=", "Database host server",
                    a => Arguments.DatabaseHost = a
                },
                {
                    "dbAzure|databaseAzure", "Database host is on Azure",
                    a => Arguments.IsAzureDatabase = a != null
                },
                {
                    "dbIntegratedSecurity|databaseIntegratedSecurity", "Activate integrated security",
                    a => Arguments.DatabaseIntegratedSecurity = a != null
                },
                {
                    "dbName|databaseName=", "Database name",
                    a => Arguments.DatabaseName = a
                },
                {
                    "dbConsoleUsername|databaseConsoleUsername=", "Database console login",
                    a => Arguments.ConsoleDatabaseUsername = a
                },
                {
                    "dbConsolePassword|databaseConsolePassword=", "Database console password",
                    a => Arguments.ConsoleDatabasePassword = a
                },
                {
                    "dbVaultUsername|databaseVaultUsername=", "Database vault login",
                    a => Arguments.VaultDatabaseUsername = a
                },
                {
                    "dbVaultPassword|databaseVaultPassword=", "Database vault password",
                    a => Arguments.VaultDatabasePassword = a
                },
                {
                    "dbSchedulerUsername|databaseSchedulerUsername=", "Database scheduler login",
                    a => Arguments.SchedulerDatabaseUsername = a
                },
                {
                    "dbSchedulerPassword|databaseSchedulerPassword=", "Database scheduler password",
                    a => Arguments.SchedulerDatabasePassword = a
                },
                {
                    "disableHttps", "Disable https requirement",
                    a => Arguments.DisableHttps = a != null
                },
                {
                    "disableEncryptConfig", "Disable web.config encryption",
                    a => Arguments.DisableEncryptConfig = a != null
                },
               {
                    "adminUsername=", "SOLROTIA default administrator username",
                    a => Arguments.AdministratorUsername = a
                },
                {
                    "adminPassword=", "SOLROTIA default administrator password",
                    a => Arguments.AdministratorPassword = a
                },
                {
                    "adminEmail=", "SOLROTIA default administrator email",
                    a => Arguments.AdministratorEmail = a
                },
                {
                    "q|quiet", "Suppress all confirmation message",
                    a =>  Arguments.Quiet = !String.IsNullOrEmpty(a)
                }
            });

            Run = Install;
        }

        private InstallConfiguration GetConfiguration()
        {
            // The configuration receives this command's LogHelper, and the file logger named by
            // LogFileName is added through it before InstallAction runs, so installation progress
            // is written to that file as well.
            var config = new InstallConfiguration {InstallArguments = Arguments, LogHelper = LogHelper};
            config.LogHelper.AddLogger(new FileLogger(config.LogFileName));

            return config;
        }

        /// <summary>
        /// Success is reported only when InstallAction succeeds and the instance can then be read
        /// back. If the action succeeds but the lookup returns null, the outcome is still reported
        /// as a failure with the action's error count.
        /// </summary>
        private void Install(IEnumerable<string> obj)
        {
            if (!ValidateOptions())
            {
                return;
            }

            var installAction = new InstallAction(GetConfiguration());
            if (installAction.Execute())
            {
                LogHelper.LogInfo("");
                // Reads the instance from the installation path so the server name stored in the
                // database can be shown; this repeats the IIS, connection-string and settings
                // checks.
                IInstanceInformation informaion = InstanceInformationManager.GetInstanceInformation(Arguments.GetSolrotiaFullPath());
                if (informaion != null)
                {
	                // With an existing database, the new install cannot use its data until the
	                // matching keys are imported, so these lines warn instead of naming the
	                // server.
	                if (Arguments.ExistingDatabase)
	                {
		                LogHelper.LogInfo("Installation completed!");
		                LogHelper.LogInfo("You must now import the encryption keys that are valid for target database.");
		                LogHelper.LogInfo("Until you do the server will be unusable.");
		                LogHelper.LogInfo("Importing the wrong encryption keys will corrupt the data.");
	                }
	                else
	                {
		               LogHelper.LogInfo("Installation server [" + informaion.Name + "] completed!");
	                }
                }
                else
                {
                    LogHelper.LogInfo($"Install failed with {installAction.ErrorCount} error(s)!");
                }
            }
            else
            {
                LogHelper.LogInfo("");
                LogHelper.LogInfo($"Install failed with {installAction.ErrorCount} error(s)!");
            }

            LogHelper.LogInfo("");
        }

        /// <summary>
        /// EULA acceptance is checked before any argument validation. InstallValidation also
        /// receives this command's Confirm member alongside the log and the arguments.
        /// </summary>
        private bool ValidateOptions()
        {

            if (!EnsureAcceptEula())
            {
                return false;
            }

            var installValidation = new InstallValidation(this.LogHelper, this.Arguments, this.Confirm);
            return installValidation.ValidateArguments();

        }

    }
}

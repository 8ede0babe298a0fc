/*
 * Implements the configureConsole command, which sets or disables the console password stored in
 * the instance's console database. SetPassword runs three gates in order: the old-password check,
 * EULA acceptance, and the argument check. Only then does SaveSolrotiaConsolePassword build the
 * new password state and store it using the installation's encryption config. When the database
 * write succeeds, the change is recorded in the database log, through the event log manager, and
 * over syslog.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.CLI.Command
{
    internal class PasswordCommand : SOLROTIACommand<PasswordCommandArguments>
    {
        #region Methods

        public PasswordCommand(LogHelper logHelper)
            : base("configureConsole", "Configure console password.", logHelper)
        {
            SetOptions(new OptionSet
            {
                {
                    "d|disablePassword", "Console no longer requires a password",
                    a => Arguments.DisablePassword = a != null
                },
                {
                    "p|password=", "Console new password",
                    a => Arguments.Password = a
                }
            });

            Run = SetPassword;
        }


        /// <summary>
        /// Writes the same change notice to three places: the database log via the adapter, the
        /// event log manager, and syslog using the settings loaded with the instance. It is called
        /// only after the adapter reports a successful save.
        /// </summary>
        private void LogConsolePasswordSaved(IInstanceInformation instance, Common.Business.Database.IDatabaseAdapter adapter)
        {
            adapter.AddLogMessage(MsgResources.SOLROTIAConsolePasswordChanged, MsgResources.TheSOLROTIAConsolePasswordWasChanged, LogMessageCategory.SOLROTIAConsoleCommands, LogMessageType.Information);

            EventLogManager.LogToBrarovanSource(MsgResources.TheSOLROTIAConsolePasswordWasChanged, LogMessageType.Information, true);
            var syslogManager = new SysLogManager(instance.SysLogSettings);
            syslogManager.SendMessage(LogMessageCategory.SOLROTIAConsoleCommands.ToString(), SyslogEvent.Local7Info, MsgResources.TheSOLROTIAConsolePasswordWasChanged, LogMessageType.Information, MsgResources.DaldevelPasswordServer);
        }


        private void SaveSolrotiaConsolePassword()
        {
            string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
            if (solrotiaFullPath == null)
            {
                return;
            }

            SOLROTIAConsolePassword config = new SOLROTIAConsolePassword();
            // Disabling stores a null hash; otherwise the new password is hashed, so only the hash
            // is placed in the config sent to the adapter.
            config.PasswordState = Arguments.DisablePassword ? SOLROTIAConsolePasswordState.Disabled : SOLROTIAConsolePasswordState.Active;
            config.PasswordSaved = config.PasswordState == SOLROTIAConsolePasswordState.Disabled
                ? null
                : AdvancedEncryptionManager.HashPassword(Arguments.Password);
            var instance = CurrentInstanceInformation;
            // The adapter is bound to the console connection string and its errors go to the
            // command log, so a failed save is reported there and no success message follows.
            var adapter  = Common.Business.Database.DatabaseAdapterFactory.GetDatabaseAdapter(instance.ConsoleConnectionString);
            adapter.LogError += LogHelper.LogError;
            var solrotiaConfig = EncryptionConfigManager.GetConfig(solrotiaFullPath);
            var res = adapter.SetSOLROTIAConsolePassword(config, solrotiaConfig);

            if (res)
            {
                LogConsolePasswordSaved(instance, adapter);
                LogHelper.LogInfo("Console Password successfully saved");
            }
        }

        private void SetPassword(IEnumerable<string> enumerable)
        {
            if (!ValidateConsolePasswordForPasswordCommand())
            {
                return;
            }

            if (!EnsureAcceptEula())
            {
                return;
            }

            if (!ValidateArgument())
            {
                return;
            }

            SaveSolrotiaConsolePassword();
        }

        /// <summary>
        /// Exactly one of password or disablePassword is required: neither gives the first error
        /// and both give the second. For example, -p secret alone passes, -d alone passes, and -d
        /// -p secret fails.
        /// </summary>
        private bool ValidateArgument()
        {
            if (string.IsNullOrEmpty(Arguments.Password) && !Arguments.DisablePassword)
            {
                LogHelper.LogError("Provide a new password using the \"" + "password" + "\" option or use the disable option \"" + "disablePassword" + "\".");
                return false;
            }
            if (!string.IsNullOrEmpty(Arguments.Password) && Arguments.DisablePassword)
            {
                LogHelper.LogError("Provide only one option whether a new password or the disable option.");
                return false;

            }

            return true;
        }

        /// <summary>
        /// A null instance or a missing password config stops the command, and a missing config is
        /// reported as an installation that needs the upgrade command. An undefined or disabled
        /// state needs no old password. An active state requires the consolepwd value and checks it
        /// against the stored hash.
        /// </summary>
        private bool ValidateConsolePasswordForPasswordCommand()
        {
            IInstanceInformation information = this.CurrentInstanceInformation;

            if (information == null)
            {
                return false;
            }

            SOLROTIAConsolePassword config = GetSolrotiaConsolePasswordConfig(information);
            
            LogHelper.LogInfo("Validating Console Password");

            if (config == null)
            {
                LogHelper.LogError("You need to upgrade your SOLROTIA installation with the \"upgrade\" command.");
                return false;
            }

            SOLROTIAConsolePasswordState state = config?.PasswordState ?? SOLROTIAConsolePasswordState.Undefined;
            if (state == SOLROTIAConsolePasswordState.Undefined || state == SOLROTIAConsolePasswordState.Disabled)
            {
                return true;
            }

            if (string.IsNullOrEmpty(Arguments.ConsolePassword))
            {
                LogHelper.LogError("Old SOLROTIA password is required. Use the \"consolepwd\" option.");
                return false;
            }


            if (config?.PasswordSaved != null && !AdvancedEncryptionManager.VerifyHashedPassword(config.PasswordSaved, Arguments.ConsolePassword))
            {
                LogHelper.LogError("Old SOLROTIA password is incorrect.");
                return false;
            }

            LogHelper.LogInfo("Console Password is correct");
            return true;
        }
        #endregion
    }
}

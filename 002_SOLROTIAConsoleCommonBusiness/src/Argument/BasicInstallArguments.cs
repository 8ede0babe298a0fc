/*
 * Builds a localized, multi-line summary of the install settings inherited from InstallArguments.
 * It covers the application server URL, an optional database block, the lblBrarovanUser
 * administrator credentials and an optional encryption-key block, and each block ends with a blank
 * line.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using System;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class BasicInstallArguments : InstallArguments
    {
        #region Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine($"{UIResources.lblApplicationServerUrl}: {this.AccessUri}");
            sb.AppendLine(string.Empty);

            // The database block appears only when InstallSqlExpress is set. With integrated
            // security, the user name and password lines are replaced by a single
            // Windows-authentication line.
            if (InstallSqlExpress)
            {
                sb.AppendLine(UIResources.lblDatabase);
                sb.AppendLine($"{UIResources.lblServer}: {this.DatabaseHost}");

                if (!DatabaseIntegratedSecurity)
                {
                    sb.AppendLine($"{UIResources.lblUserName}: {this.DatabaseUserName}");
                    sb.AppendLine($"{UIResources.lblPassword}: {this.DatabasePassword}");
                }
                else
                    sb.AppendLine(UIResources.lblUseWindowsAuthentication);

                sb.AppendLine(string.Empty);
            }
            sb.AppendLine(UIResources.lblBrarovanUser);
            sb.AppendLine($"{UIResources.lblUserName}: {AdministratorUsername}");
            sb.AppendLine($"{UIResources.lblPassword}: {AdministratorPassword}");
            sb.AppendLine(string.Empty);

            // RecoveryKitSaveLocation is a string parsed case-insensitively, so "none" counts the
            // same as None. An unrecognized value or None leaves the encryption-key block out.
            if (Enum.TryParse<RecoveryKitSaveLocation>(this.RecoveryKitSaveLocation, true, out RecoveryKitSaveLocation location) && location != Business.RecoveryKitSaveLocation.None)
            {
                sb.AppendLine(UIResources.lblEncryptionKeys);
                sb.AppendLine($"{UIResources.lblPassword}: {BackupEncryptionKeysPassword}");
                sb.AppendLine(string.Empty);
            }
            return sb.ToString();
        }

        #endregion
    }
}

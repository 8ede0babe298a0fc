/*
 * Checks that the arguments an installation needs are present and consistent, logging the first
 * problem found. An existing versioned database needs only the encryption keys file, and only when
 * it already holds app settings. A new install needs the server name, administrator credentials,
 * email unless basic, and an access URI where the version supports it. It also needs valid console
 * password, recovery kit and gateway options, checked in that order.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class RequiredArguments : BaseValidation
	{
		public RequiredArguments(InstallConfiguration configuration) : base(configuration)
		{ }

		public override bool Validate()
		{
			// All new-install arguments are skipped here, matching the steps that skip
			// administrator and settings setup for existing versioned databases.
			if (Configuration.ExistingDatabaseHasVersionNumber)
			{
				if (Configuration.ExistingDatabaseHasAppSettings && !ValidateEncryptionFileArguments())
				{
					return false;
				}
				return true;
			}

			if (string.IsNullOrWhiteSpace(Arguments.SOLROTIAServerName))
			{
				LogError("Daldevel Server name cannot be empty.");
				return false;
			}

			if (string.IsNullOrWhiteSpace(Arguments.AdministratorUsername))
			{
				LogError("Administrator username cannot be empty.");
				return false;
			}

			if (string.IsNullOrWhiteSpace(Arguments.AdministratorPassword))
			{
				LogError("Administrator password cannot be empty.");
				return false;
			}

			// A basic installation may omit the administrator email.
			if (!Arguments.BasicInstallation && string.IsNullOrWhiteSpace(Arguments.AdministratorEmail))
			{
				LogError("Administrator email cannot be empty.");
				return false;
			}

			if (VersionHelper.IsAccessUriSupported(Arguments.InstallVersion) && string.IsNullOrWhiteSpace(Arguments.AccessUri))
			{
				LogError("Access URI cannot be empty.");
				return false;
			}

			if (!ValidatePasswordConsole()) { return false; }

			if (!ValidateCreateRecoveryKit()) { return false; }

			if (!ValidateInstallDaldevelGateway()) { return false; }

			return true;
		}

		private bool ValidateCreateRecoveryKit()
		{
			// A local save location needs a file path, and every location needs the backup
			// password. Azure Key Vault also needs client ID, client secret, vault URI and tenant
			// ID, all non-empty.
			if (!Configuration.CreateRecoveryKit) { return true; }

			if (Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.Local && string.IsNullOrEmpty(Arguments.CreateRecoveryKitPath))
			{
				LogError("Path for your recovery kit file cannot be empty.");
				return false;
			}

			if (string.IsNullOrEmpty(Arguments.BackupEncryptionKeysPassword))
			{
				LogError("Password for your backup encryption keys file cannot be empty.");
				return false;
			}

			if (Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.AzureKeyVault)
			{
				if (new string[]
				{
					Arguments.AzureClientID,
					Arguments.AzureClientSecret,
					Arguments.AzureKeyVaultUri,
					Arguments.AzureTenantID
				}.Any(string.IsNullOrEmpty))
				{
					LogError("TenantId, ClientId, Vault url and client secret are required to save the recovery kit in Azure Key Vault.");
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The keys file path must be non-blank and name an existing file.
		/// </summary>
		private bool ValidateEncryptionFileArguments()
		{
			if (string.IsNullOrWhiteSpace(Arguments.ImportedEncryptionKeysPath))
			{
				LogError("Encryption keys file must have a value when database contain encrypted data a value");
				return false;
			}

			if (!File.Exists(Arguments.ImportedEncryptionKeysPath))
			{
				LogError("Encryption keys file doesn't exists");
				return false;
			}

			return true;
		}

		private bool ValidateInstallDaldevelGateway()
		{
			if (!Arguments.InstallDaldevelGateway) { return true; }

			// The MSI path is optional, but when given it must name an existing file.
			if (!string.IsNullOrEmpty(Configuration.GatewayMsiFilePath) && !File.Exists(Configuration.GatewayMsiFilePath))
			{
				LogError("Daldevel Gateway msi file doesn't exist");
				return false;
			}
			return true;
		}

		private bool ValidatePasswordConsole()
		{
			var consolePassword = Arguments.ConsolePassword;
			var disablePwd = Arguments.DisablePasswordConsole;

			// Exactly one of a console password or the disable option must be given; neither or
			// both fails.
			if (string.IsNullOrEmpty(consolePassword) && !disablePwd)
			{
				LogError("Provide a new password using the \"consolepwd\" option or use the disable option \"disablePassword\".");
				return false;
			}

			if (!string.IsNullOrEmpty(consolePassword) && disablePwd)
			{
				LogError("Provide only one option whether a new password or the disable option.");
				return false;
			}

			return true;
		}
	}
}

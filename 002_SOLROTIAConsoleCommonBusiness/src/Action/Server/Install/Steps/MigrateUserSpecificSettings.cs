/*
 * Moves each user's per-user connection overrides into a new stored format. For each user returned
 * with such settings, it loads that user's security provider settings and opens a shared-password
 * provider keyed on the lowercased user ID. It then decrypts the stored override string and parses
 * each override's XML content back into a BaseConnectionOverride. The resulting list is
 * serialized, Zlib-compressed to Base64 and saved for that user. Users whose stored string is
 * empty are skipped as already migrated.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.BusinessManagerServices;
using System;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class MigrateUserSpecificSettings : InstallStep
{
    public MigrateUserSpecificSettings(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        var usersWithUserSpecificSettings = Configuration.DatabaseAdapter.GetUsersWithUserSpecificSettings();

        LogInfo($"Found {usersWithUserSpecificSettings.Count()} users with specific settings. Starting migration...");
        
        foreach (var userWithSpecificSettings in usersWithUserSpecificSettings)
        {
            if (string.IsNullOrEmpty(userWithSpecificSettings.ObfuscatedUserSpecificSettings))
            {
                LogInfo($"User settings for user ID {userWithSpecificSettings.Id} are stored in the User Settings Vault; already migrated.");
                continue;
            }

            var userSettings = Configuration.DatabaseAdapter.GetDataSourceUserSettings(userWithSpecificSettings.Id);
            // One user with missing or invalid settings stops the whole step with false. Users
            // handled before that point keep their saved migrated data.
            if (userSettings is null || !BusinessManager.SecurityProviderService.ValidateUserSecurityProviderSettings(userSettings, out string providerJsonSettings))
            {
                LogInfo($"Could not load security provider settings for user ID: \"{userWithSpecificSettings.Id}\"");
                return false;
            }
            LogInfo($"Starting user settings migration for user ID: {userWithSpecificSettings.Id}");
            // The passphrase is built from the lowercased user ID, the same way the vault
            // decryption step builds it.
            string userPassphrase = SharedPasswordSecurityProvider.PreparePassphrase(userWithSpecificSettings.Id.ToString().ToLower());
            string oldObfuscatedUserSpecificSettings = userWithSpecificSettings.ObfuscatedUserSpecificSettings;

            BusinessManager.SecurityProviderService.InitializeSecurityProvider(providerJsonSettings, userPassphrase, out SharedPasswordSecurityProvider sharedPasswordSecurityProvider);
            // Each override's Content holds XML. A null Content becomes a null entry in the list
            // instead of throwing.
            var newUserSpecificSettingsString = SerializationManager.SaveObjectToString(new ConnectionOverrideSaver(ConnectionOverrideSaver.FromEncryptedString(oldObfuscatedUserSpecificSettings, userWithSpecificSettings.Id, sharedPasswordSecurityProvider).Overrides.Select(or => ToBaseConnectionOverride(or.Content)).ToList()));

            var info = new ConnectionOverrideInfoEntity
            {
                Data = CompressionUtils.CompressStringBase64(newUserSpecificSettingsString, CompressionUtilsMode.Zlib),
                ID = userWithSpecificSettings.Id
            };

            Configuration.DatabaseAdapter.SaveUserSpecificSettings(userWithSpecificSettings.Id, info);
            LogInfo($"Saved migrated user settings for user ID: {userWithSpecificSettings.Id}");
        }
        return true;

        // This local function is declared after the return, which C# allows, and it is called from
        // inside the loop above.
        BaseConnectionOverride ToBaseConnectionOverride(string xml) => xml is not null ? SerializationManager.LoadObjectFromString<BaseConnectionOverride>(xml) : null;
    }
}

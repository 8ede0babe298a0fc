/*
 * Decrypts user-vault connections that were encrypted with their owner's security provider and
 * saves them back as plain data. Connections are grouped by owner, so each user's provider is set
 * up once from that user's settings and a passphrase derived from the lowercased user ID. Failures
 * for a user or a single connection are logged and skipped, and the step still returns true.
 */
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.BusinessManagerServices;
using SOLROTIA.Console.Common.Business.Database.User;
using System;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class RemoveSecurityProviderEncryptionOnUserVaults : InstallStep
{
    public RemoveSecurityProviderEncryptionOnUserVaults(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        var allConnections = Configuration.DatabaseAdapter.GetEncryptedUserVaultsConnections();
        // Example: five connections owned by two users form two groups, and the count logged below
        // is 5.
        var groupedByUserIdConnections = allConnections.GroupBy(e => e.OwnerUserId, f => f).ToArray();

        LogInfo($"Found {groupedByUserIdConnections.Sum(g => g.Count())} encrypted connections from user vaults. Starting decryption...");
        foreach (var connections in groupedByUserIdConnections)
        {
            var userId = connections.Key;

            var dataSourceUserSettings = Configuration.DatabaseAdapter.GetDataSourceUserSettings(userId);

            // Unlike in the settings migration step, an invalid user here only skips that user's
            // connections, which stay encrypted.
            if (!BusinessManager.SecurityProviderService.ValidateUserSecurityProviderSettings(dataSourceUserSettings, out string providerJsonSettings))
            {
                LogError($"Could not load security provider settings for user ID: \"{userId}\"");
                continue;
            }
            LogInfo($"Starting decryption process for user ID: {userId}");

            string userPassphrase = Daldevel.RemoteDesktopManager.Business.SharedPasswordSecurityProvider.PreparePassphrase(userId.ToString().ToLower());
            BusinessManager.SecurityProviderService.InitializeSecurityProvider(providerJsonSettings, userPassphrase, out var sharedPasswordSecurityProvider);

            foreach (var connection in connections)
            {
                // A connection that fails to decrypt is left as stored, and the loop moves on to
                // the next one.
                if (!BusinessManager.SecurityProviderService.TryDecryptData(sharedPasswordSecurityProvider, connection, out var decryptedData))
                {
                    LogError($"Could not decrypt data for connection ID: \"{connection.Id}\"");
                    continue;
                }

                Configuration.DatabaseAdapter.SaveConnectionData(connection.Id, decryptedData);
                LogInfo($" Successfully decrypted and saved data for connection ID: \"{connection.Id}\"");
            }
        }
        return true;
    }
}

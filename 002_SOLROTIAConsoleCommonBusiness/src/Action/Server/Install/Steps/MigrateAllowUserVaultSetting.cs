/*
 * Turns off custom private-vault security for all users, then sets the allow-user-vault flag on
 * the user template.
 */
using System;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class MigrateAllowUserVaultSetting : InstallStep
{
    public MigrateAllowUserVaultSetting(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        // Only a SqlException becomes a false result. If the second call fails, the first change
        // stays in place because nothing here reverts it.
        try
        {
            Configuration.DatabaseAdapter.DisableAllUsersPrivateVaultCustomSecurity();
            Configuration.DatabaseAdapter.SetUserTemplateAllowUserVault();
            return true;
        }
        catch (SqlException exception)
        {
            LogError($"Migrate allow user vault: {exception.Message}");
            return false;
        }
    }
}

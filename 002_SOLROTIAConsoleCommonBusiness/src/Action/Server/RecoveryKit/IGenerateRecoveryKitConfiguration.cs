using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;

/// <summary>
/// What a recovery kit is built from and where it is saved.
/// </summary>
public interface IGenerateRecoveryKitConfiguration : IActionConfiguration
{
    string AzureClientID { get; }

    string AzureClientSecret { get; }

    string AzureKeyVaultUri { get; }

    string AzureTenantID { get; }

    bool CreateRecoveryKit { get; }

    string EncryptionKeysPassword { get; }

    InstallArguments InstallArguments { get; }

    string RecoveryKitPath { get; }

    bool RecoveryKitResponseTypeIncludePassword { get; }

    RecoveryKitSaveLocation RecoveryKitSaveLocation { get; }
}

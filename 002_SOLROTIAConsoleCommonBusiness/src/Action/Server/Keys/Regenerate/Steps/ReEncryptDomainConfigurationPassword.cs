/*
 * Re-encrypts the administration password of each domain configuration using advanced encryption
 * and the key chosen by PasswordStorageKey. Each record is cloned, only the password field is
 * replaced on the clone, and the clone is what the base step receives.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptDomainConfigurationPassword :
    BaseReEncryptStep<DomainConfiguration>
{
    public ReEncryptDomainConfigurationPassword(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetDomainConfigurations, configuration.DatabaseAdapter.SaveDomainConfigurations,
            c => c.PasswordStorageKey) { }

    protected override string StartMessage => "ReEncrypting Domain configurations passwords...";

    protected override object GetEntryId(DomainConfiguration data) => data.ID;

    protected override DomainConfiguration ReEncrypt(DomainConfiguration originalData, ReEncryptionContext<DomainConfiguration> context)
    {
        // The returned clone is what the step hands back; the record passed in is not assigned to
        // here.
        var result = originalData.Clone();

        // Null and empty passwords are skipped. For an empty string this avoids a decrypt attempt
        // that would otherwise throw and be logged under the record's description.
        if (!string.IsNullOrEmpty(originalData.AdministrationEncryptedPassword))
        {
            result.AdministrationEncryptedPassword = context.ReEncryptValueWithAdvancedEncryption(originalData.AdministrationEncryptedPassword);
        }

        return result;
    }
}

/*
 * Re-encrypts the Commands field of each PAM SSH JIT template using advanced encryption and the
 * key chosen by PasswordStorageKey. Templates move in batches of 100 from GetPamSshJitTemplate to
 * SavePamSshJitTemplates.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptPamSshJitTemplate : BaseReEncryptStep<PamSshJitTemplate>
{
    public ReEncryptPamSshJitTemplate(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamSshJitTemplate, configuration.DatabaseAdapter.SavePamSshJitTemplates,
            c => c.PasswordStorageKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting PAM ssh jit templates...";

    protected override object GetEntryId(PamSshJitTemplate data) => data.ID;

    protected override PamSshJitTemplate ReEncrypt(PamSshJitTemplate originalData, ReEncryptionContext<PamSshJitTemplate> context)
    {
        // Commands is replaced in place with no empty-string check, unlike the clone-based steps,
        // so an empty value reaches the decryptor.
        originalData.Commands = context.ReEncryptValueWithAdvancedEncryption(originalData.Commands);
        return originalData;
    }
}

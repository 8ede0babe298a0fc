/*
 * Re-encrypts the PrivateKey of each Daldevel gateway using the key chosen by PasswordStorageKey.
 * It uses advanced encryption, reads and saves through the adapter, and writes into the Clone of
 * each record rather than the record itself. The alias just below picks the re-encryption model's
 * DaldevelGateway type over any other type of that name.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

using DaldevelGateway = SOLROTIA.Console.Common.Business.Database.ReEncryption.Model.DaldevelGateway;

internal class ReEncryptDaldevelGatewayKeys :
    BaseReEncryptStep<DaldevelGateway>
{
    public ReEncryptDaldevelGatewayKeys(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetDaldevelGateways, configuration.DatabaseAdapter.SaveDaldevelGateways,
            c => c.PasswordStorageKey) { }

    protected override string StartMessage => "ReEncrypting Daldevel Gateways keys...";

    protected override object GetEntryId(DaldevelGateway data) => data.ID;

    protected override DaldevelGateway ReEncrypt(DaldevelGateway originalData, ReEncryptionContext<DaldevelGateway> context)
    {
        // Other fields pass through unchanged on the clone. When PrivateKey is skipped, the clone
        // keeps whatever value Clone gave it.
        var result = originalData.Clone();

        // ReEncryptValueWithAdvancedEncryption short-circuits only on null, so without this check
        // an empty key would reach the decryptor, fail, and be logged.
        if (!string.IsNullOrEmpty(originalData.PrivateKey))
        {
            result.PrivateKey = context.ReEncryptValueWithAdvancedEncryption(originalData.PrivateKey);
        }

        return result;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider.Steps;

// ReSharper disable once InconsistentNaming
internal class RemoveEntriesSecurityProvider : TaskChainStep<RemoveSecurityProviderConfiguration>
{
    public RemoveEntriesSecurityProvider(RemoveSecurityProviderConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        this.LogInfo("Removing entries security provider encryption...");

        // All reads and writes share one transaction, so an exception partway leaves the stored
        // entries unchanged.
        this.Configuration.DatabaseAdapter.WrapInTransaction((transaction =>
        {
            // Entries are saved in batches of 100 to bound the size of each write. For example,
            // 250 entries are saved as 100, 100 and 50.
            var batch = new List<SimpleReEncryptionData<Guid, string>>(100);

            // ToList reads every connection before any save, so the writes do not disturb the open
            // reader.
            foreach (var connection in this.Configuration.DatabaseAdapter.GetConnections(transaction).ToList())
            {
                this.LogInfo($"Re encrypting entry with ID {connection.Id}");
                // Layers are removed from the outside in: the at-rest layer first, then the
                // provider layer, then the at-rest encryption is applied again if enabled.
                connection.Data = this.EncryptAtRest(this.DecryptSecurityProvider(connection.Id, this.DecrypDataAtRest(connection.Data)));
                batch.Add(connection);

                if (batch.Count >= 100)
                {
                    this.Save(batch.ToArray());
                    batch.Clear();
                }
            }

            // Saves the remainder. When the total is a multiple of 100, this passes an empty
            // array.
            this.Save(batch.ToArray());
        }));

        return true;
    }

    /// <summary>
    ///     Decode data encrypted at rest into clear text
    /// </summary>
    /// <param name="value">The current data in the database</param>
    private string DecrypDataAtRest(string value)
    {
        try
        {

            // Data that is not encrypted at rest fails to decrypt or returns null, and is then
            // passed through unchanged.
            return Managed.DecryptWithKeyAsUtf8String(value, this.Configuration.EncryptionConfig.DataEncryptionKey) ?? value;
        }
        catch (DaldevelCryptoException)
        {
            return value;
        }
    }

    /// <summary>
    ///     Decode a value by using security provider
    /// </summary>
    /// <param name="id">The connection id on which this action is done</param>
    /// <param name="value">The current data in the database</param>
    private string DecryptSecurityProvider(Guid id, string value)
    {
        return this.Configuration.CurrentSecurityProvider.Decrypt(null, id, value);
    }

    /// <summary>
    ///     Encode data to encrypted at rest if required
    /// </summary>
    /// <param name="value">The current data in the database</param>
    private string EncryptAtRest(string value)
    {
        if (!this.Configuration.IsEncryptedAtRest)
        {
            return value;
        }

        // When encryption returns null, the clear text is stored as is.
        return Managed.EncryptWithKeyAsBase64String(value, this.Configuration.EncryptionConfig.DataEncryptionKey) ?? value;
    }

    private void Save(SimpleReEncryptionData<Guid, string>[] batch)
    {
        this.Configuration.DatabaseAdapter.SaveConnections(batch);
    }
}

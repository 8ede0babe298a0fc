/*
 * Shared engine for re-encrypting one kind of stored row. Inside one transaction it loads all
 * rows, skips any id it has already handled, and has the subclass re-encrypt each row with a
 * context that holds the old and new keys. It saves the results in batches. Subclasses supply the
 * loader, the saver, the key selector, the entry id and the per-row transform.
 */
using SOLROTIA.Console.Common.Business.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Server.EncryptionConfiguration.Models;
using System.Data.Common;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal abstract class BaseReEncryptStep<T> : TaskChainStep<RegenerateKeysConfiguration>
    {
        /// <summary>
        /// Kept as uint to rule out negatives, and capped at Int32.MaxValue because it is cast to
        /// int for the list capacity.
        /// </summary>
        private readonly uint batchSize;
        /// <summary>
        /// Lives as long as the step instance, so an id is handled at most once even if it appears
        /// several times in the loaded rows.
        /// </summary>
        private readonly HashSet<object> doneEntries = new HashSet<object>();
        private readonly Func<DbTransaction, IEnumerable<T>> getData;
        /// <summary>
        /// Picks which key of an EncryptionConfig this step uses; it is applied to both the current
        /// and the new config.
        /// </summary>
        private readonly Func<EncryptionConfig, byte[]> keySelector;
        private readonly Action<T[]> save;

        protected BaseReEncryptStep(
            RegenerateKeysConfiguration configuration,
            Func<DbTransaction, IEnumerable<T>> getData,
            Action<T[]> save,
            Func<EncryptionConfig, byte[]> keySelector,
            uint batchSize = 100)
            : base(configuration)
        {
            this.getData = getData ?? throw new ArgumentNullException(nameof(getData));
            this.keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
            this.save = save ?? throw new ArgumentNullException(nameof(save));

            if (batchSize > Int32.MaxValue)
            {
                throw new ArgumentException("Batch size is to large", nameof(batchSize));
            }

            this.batchSize = batchSize;
        }


        /// <summary>
        /// If true, we will not try to decrypt the data. We ignore what it contains.
        /// </summary>
        public bool SkipDecryption { get; set; }

        /// <summary>
        /// If true, we will not try to encrypt the data.
        /// </summary>
        public bool SkipEncryption { get; set; }


        protected abstract string StartMessage { get; }

        protected override bool Run()
        {
            LogInfo(StartMessage);

            List<T> batch = new List<T>((int)batchSize);
            Configuration.DatabaseAdapter.WrapInTransaction(transaction =>
            {
                // ToArray reads the whole result set before any row is re-encrypted or saved.
                foreach (T data in getData(transaction).ToArray())
                {
                    if (IsDone(data))
                    {
                        continue;
                    }

                    batch.Add(ReEncrypt(data, CreateReEncryptionContext(data)));

                    // With the default size of 100 and 250 rows, this saves 100, then 100, and the
                    // final save below writes the last 50.
                    if (batch.Count >= batchSize)
                    {
                        save(batch.ToArray());
                        batch.Clear();
                    }
                }

                // Runs even when the batch is empty; for example, 200 rows with a size of 100 end
                // with a save of zero items.
                save(batch.ToArray());
            });

            return true;
        }

        protected abstract object GetEntryId(T data);
        protected abstract T ReEncrypt(T originalData, ReEncryptionContext<T> context);

        private ReEncryptionContext<T> CreateReEncryptionContext(T data)
        {
            return new ReEncryptionContext<T>(data, GetCurrentKey(), GetNewKey(), Logger);
        }

        private byte[] GetCurrentKey()
        {
            // A null key tells the context not to decrypt the value.
            return SkipDecryption ? null : keySelector(Configuration.CurrentEncryptionConfig);
        }
        private byte[] GetNewKey()
        {
            return SkipEncryption ? null : keySelector(Configuration.NewEncryptionConfig);
        }


        private bool IsDone(T data)
        {
            // HashSet.Add returns false for an id already seen, so only the first row with a given
            // id is re-encrypted.
            return !doneEntries.Add(GetEntryId(data));
        }
    }
}

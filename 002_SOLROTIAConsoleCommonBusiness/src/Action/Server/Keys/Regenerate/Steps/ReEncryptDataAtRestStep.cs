/*
 * Base for steps whose rows hold data-at-rest ciphertext. It passes its loaders, saver, key
 * selector and batch size (default 100) straight to BaseReEncryptStep. It also sets the skip flags
 * from the configuration, so every subclass follows the same rules.
 */
using System;
using System.Collections.Generic;
using Daldevel.Cryptography;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using System.Data.Common;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal abstract class ReEncryptDataAtRestStep<T> : BaseReEncryptStep<T>
{
    protected ReEncryptDataAtRestStep(RegenerateKeysConfiguration configuration, Func<DbTransaction?, IEnumerable<T?>> getData, Action<T?[]> save, Func<EncryptionConfig, byte[]?> keySelector, uint batchSize = 100)
        : base(configuration, getData, save, keySelector, batchSize)
    {
        // Decryption is skipped when IsDataAtRestActivated is false, and encryption is skipped
        // when DecryptDataAtRest is set. The two flags are independent, so both can be true at
        // once.
        SkipDecryption = !Configuration.IsDataAtRestActivated;
        SkipEncryption = Configuration.DecryptDataAtRest;
    }
}

/*
 * Exposes one process-wide ResourceSynchronizer keyed by Guid; the static constructor builds it
 * and the private constructor stops any other instance being made.
 */
using System;

namespace SOLROTIA.Common
{
    public class StorageTargetSync : ResourceSynchronizer<Guid>
    {
        static StorageTargetSync _instance;
        public static StorageTargetSync Instance
        {
            get { return StorageTargetSync._instance; }
        }

        static StorageTargetSync()
        {
            _instance = new StorageTargetSync();
        }

        private StorageTargetSync()
        { }
    }
}

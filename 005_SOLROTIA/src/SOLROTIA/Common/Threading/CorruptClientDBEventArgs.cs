/*
 * Event data carrying the DatabaseType read from a CorruptClientDatabaseException; passing null to
 * the constructor throws NullReferenceException.
 */
using System;
using SOLROTIA.Common.Exceptions;
using SOLROTIA.Common.ILogicalDriveWorkers;
using SOLROTIA.Config;
using SOLROTIA.FileSystem;
using SOLROTIA.Logging;
using SOLROTIA.Shared;

namespace SOLROTIA.Common.Threading
{
    public class CorruptClientDBEventArgs : EventArgs
    {
        public readonly Type DatabaseType;

        public CorruptClientDBEventArgs(CorruptClientDatabaseException thrownException)
        {
            DatabaseType = thrownException.DatabaseType;
        }
    }
}

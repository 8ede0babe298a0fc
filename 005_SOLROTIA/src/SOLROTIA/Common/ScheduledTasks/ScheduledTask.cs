/*
 * Base for work that TaskAdministrator runs repeatedly: GetNextRun gives the due time, Run returns
 * false for an expected failure, and Name appears in logs.
 */
using System;
using System.Timers;
using SOLROTIA.Common.Exceptions;
using SOLROTIA.Common.Threading;
using SOLROTIA.FileSystem;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.ScheduledTasks
{
    public abstract class ScheduledTask : CancellableObject
    {
        public ScheduledTask(OperationCanceller oc) : base(oc)
        {
        }

        public abstract DateTime GetNextRun();
        public abstract bool Run();
        public abstract string Name { get; }
    }
}

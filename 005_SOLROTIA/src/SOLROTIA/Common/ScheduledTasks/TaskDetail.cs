/*
 * Pairs a scheduled task with the time it is next due.
 */
using System;

namespace SOLROTIA.Common.ScheduledTasks
{
    class TaskDetail
    {
        public DateTime NextRun { get; set; }
        public ScheduledTask Task { get; set; }
    }
}

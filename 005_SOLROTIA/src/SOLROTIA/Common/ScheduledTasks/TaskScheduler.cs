/*
 * Holds task entries in no particular order; GetNextTask removes and returns the one with the
 * earliest NextRun, or null when the list is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Common.ScheduledTasks
{
    class TaskScheduler
    {
        private List<TaskDetail> details = new List<TaskDetail>();

        public void AddTask(TaskDetail detail)
        {
            details.Add(detail);
        }

        public TaskDetail GetNextTask()
        {
            if (details.Any())
            {
                // OrderBy is stable, so among equal due times the entry added first wins.
                TaskDetail ret = details.OrderBy(d => d.NextRun).First();
                details.Remove(ret);
                return ret;
            }
            return null;
        }

        public void Clear()
        {
            details.Clear();
        }
    }
}

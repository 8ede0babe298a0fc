/*
 * Runs ScheduledTask objects one at a time on the calling thread, in order of due time, until
 * cancelled. Tasks are kept as TaskDetail entries in a TaskScheduler. RunTasksInfinite takes the
 * earliest entry, waits until it is due, runs it and puts it back with a new due time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Timers;
using SOLROTIA.Common.Exceptions;
using SOLROTIA.Common.Threading;
using SOLROTIA.FileSystem;
using SOLROTIA.Logging;
using Timer = System.Timers.Timer;

namespace SOLROTIA.Common.ScheduledTasks
{
    public class TaskAdministrator : CancellableObject
    {
        #region Constructors and logging
		private readonly bool LogLongTasks;

        public TaskAdministrator(OperationCanceller oc, bool logLongTasks = false )
		    : base(oc)
		{
		    // Elapsed fires on a thread-pool thread and only reads CurrentTaskDetail to name the
		    // task in its warning.
		    TaskTimer.Elapsed += TaskTimer_Elapsed;
			LogLongTasks = logLongTasks;
		}
		
		private TaskDetail CurrentTaskDetail;
        private Timer TaskTimer = new Timer(10 * 60 * 1000); // 10 minutes

        #endregion Constructors and logging

        #region Task Detail and TaskScheduler

        private TaskScheduler scheduler = new TaskScheduler();

        #endregion Task Detail and TaskScheduler

        #region Public methods

        public void AddTask(ScheduledTask taskType)
        {
            // The task is asked for its first due time once, when it is added.
            scheduler.AddTask(new TaskDetail {NextRun = taskType.GetNextRun(), Task = taskType});
        }

        public void RunTasksInfinite()
        {
            while (!IsCancellationPending)
            {
                // The scheduler removes the entry it hands back, so any return or break before it
                // is re-added leaves that task out of the scheduler.
                CurrentTaskDetail = scheduler.GetNextTask();
                if (CurrentTaskDetail == null)
                {
                    LANVADEXLogger.Warn(LogKey.TaskAdministrator, "No tasks to run in task administrator.");
                    // An empty scheduler ends the loop instead of waiting for tasks added later.
                    return;
                }
                
                if (IsCancellationPending)
                    return;

                var next = CurrentTaskDetail.NextRun;
                var now = DateTime.Now;
                if (next > now)
                {
                    if (IsCancellationPending)
                        return;
                    // The wait is passed the canceller; no further cancellation check follows
                    // before Run.
                    EngineState.WorkWait(next.Subtract(now), Canceller);
                }
                else if (next < now)
                    LANVADEXLogger.Info(LogKey.TaskAdministrator,
                        String.Concat(CurrentTaskDetail.Task.Name, " is overdue by ", now.Subtract(next).ToString()));

                LANVADEXLogger.Debug(LogKey.TaskAdministrator, CurrentTaskDetail.Task.Name + " is running.");

                try
                {
                    if (CurrentTaskDetail.Task.Run())
                    {
                        // On success the task chooses its own next due time.
                        CurrentTaskDetail.NextRun = CurrentTaskDetail.Task.GetNextRun();
                        TaskTimer.Stop();
                    }
                    else if (!IsCancellationPending)
                    {
                        LANVADEXLogger.Warn(LogKey.TaskAdministrator, String.Format("Expected error in scheduled task: {0}.  Trying again in 30 minutes.", CurrentTaskDetail.Task.Name));
                        // A false result while not cancelled retries after 30 minutes; a false
                        // result while cancelled breaks out and drops the task.
                        CurrentTaskDetail.NextRun = DateTime.Now.AddMinutes(30);
                    }
                    else break;
                }
                catch (CorruptClientDatabaseException)
                {
                    // A corrupt client database ends the loop by passing the exception to the
                    // caller, and the task is not re-added.
                    throw;
                }
                catch (Exception e)
                {
                    // Any other exception is logged and the task is retried an hour later, which
                    // keeps the loop running.
                    LANVADEXLogger.Error(LogKey.TaskAdministrator,
                        String.Format("Unexpected scheduled task error in Task:{0}.  Adding task back to run in one hour. ", CurrentTaskDetail.Task.Name), e);
                    // Throw scheduled task back in to try again soon!
                    CurrentTaskDetail.NextRun = DateTime.Now.AddHours(1);
                }
                scheduler.AddTask(CurrentTaskDetail);
            }
        }

        #endregion Public methods

        #region private actions

        void TaskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LANVADEXLogger.Warn(LogKey.Threading, "Task running for over 10 minutes: " +
                                          (CurrentTaskDetail == null ? "null" : CurrentTaskDetail.Task.Name));
        }

	    #endregion private actions

        public void Clear()
        {
            scheduler.Clear();
        }
    }
}

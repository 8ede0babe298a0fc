/*
 * Base for a task like BackgroundWorker that runs DoThreadWork once per RunAsync call on a new
 * thread. RunAsync refuses to start while an earlier run is busy. The busy flag is set under a
 * lock before the thread starts, and it is cleared only after the WorkCompleted handlers have run.
 * Run logs any exception from the work, then raises WorkCompleted with the result stored in
 * DoWorkEventArgs and whether cancellation was pending. Abort and InterruptJoinAbort stop the
 * current thread; InterruptJoinAbort acts only once per instance.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Threading
{
    /// <summary>
    /// Provides functionality similar to the BackgroundWorker class, but allows more control over the worker thread.
    /// </summary>
    public abstract class WorkerThread2 : CancellableObject
    {
        #region WorkCompleted
        public event RunWorkerCompletedEventHandler WorkCompleted;
        #endregion WorkCompleted

        #region Thread
        /// <summary>
        /// Guards only _isBusy. RunAsync takes a separate lock so that checking and setting the
        /// flag happen as one step.
        /// </summary>
        private readonly object BusySync = new object();
        private bool _isBusy;
        /// <summary>
        /// Set once by InterruptJoinAbort and never reset, so later calls return at once.
        /// </summary>
        protected bool IsAborted { get; private set; }
        /**
         * 
         * SYNCHRONIZATION
         * In theory, the accessor for this bool should never need to be synchronized, but the method
         * it is called from is publically available, and may therefore be called by more than one thread.
         */
        public bool IsBusy
        {
            get
            {
                bool temp;
                lock (BusySync)
                {
                    temp = _isBusy;
                }

                return temp;
            }
            private set
            {
                lock (BusySync)
                {
                    _isBusy = value;
                }
            }
        }
        protected string ThreadName { get; private set; }
        private Thread actionThread;
        private ThreadPriority Priority = ThreadPriority.Normal;
        protected virtual void HandleAbort()
        { }
        #endregion Thread

        #region Constructor
        protected WorkerThread2(string threadName, ThreadPriority priority, OperationCanceller oc) : base(oc)
        {
            ThreadName = threadName;
            Priority = priority;
        }
        #endregion Constructor

        #region Threaded behavior
        public void RunAsync(object argument)
        {
            // SYNCHRONIZATION
            lock (this)
            {
                // The check and the set happen under one lock, so two callers cannot both start a
                // thread; the second caller gets an InvalidOperationException.
                if (IsBusy)
                    throw new InvalidOperationException(ThreadName + " is in use.");

                IsBusy = true;
                // Each run gets a new foreground thread stored in actionThread, so Join and Abort
                // act on the latest run.
                actionThread = new Thread(new ParameterizedThreadStart(Run));
                actionThread.Name = ThreadName;
                actionThread.Start(argument);
            }
        }

        public void RunAsync()
        {
            // SYNCHRONIZATION
            lock (this)
            {
                if (IsBusy)
                    throw new InvalidOperationException(ThreadName + " is in use.");

                IsBusy = true;
                actionThread = new Thread(new ThreadStart(Run));
                actionThread.Name = ThreadName;
                actionThread.Start();
            }
        }

        public void UnhookEvents()
        {
            SOLROTIA.Common.Events.SubscriptionRemover.RemoveDelegates(ref WorkCompleted);
        }

        private void Run(object argument)
        {
            // args carries the RunAsync argument in, and carries DoThreadWork's Result out to
            // WorkCompleted.
            DoWorkEventArgs args = new DoWorkEventArgs(argument);

            try
            {
                DoThreadWork(args);
            }

            catch (Exception Ex)
            {
                DLBLogger.Error(LogKey.ThreadCore, "Unknown thread error - " + ThreadName, Ex, true);
            }

            finally
            {
                try
                {
                    // The nested finally clears IsBusy even if a handler throws, so the worker can
                    // run again. The handler gets the Cancelled flag from IsCancellationPending;
                    // Error is always null because exceptions were already logged above.
                    if (WorkCompleted != null)
                        WorkCompleted(this, new RunWorkerCompletedEventArgs(args.Result, null, IsCancellationPending));
                }

                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Run the thread work without an argument.
        /// </summary>
        private void Run()
        {
            Run(null);
        }

        /// <summary>
        /// method to run the workload implementation method in a background thread.
        /// </summary>
        protected abstract void DoThreadWork(DoWorkEventArgs args);

        /// <summary>
        /// Blindly abort the running thread, if there is one.
        /// </summary>
        public void Abort()
        {
            // HandleAbort runs before the abort so a subclass can release what the thread waits
            // on. actionThread is then cleared, so Join returns true at once.
            HandleAbort();
            if (actionThread != null)
            {
                actionThread.Abort();
                actionThread = null;
            }
        }

        public bool Join(int timeoutMS)
        {
            // With no thread started, or after Abort, there is nothing to wait for, so it returns
            // true.
            return actionThread == null || actionThread.Join(timeoutMS);
        }

        public void InterruptJoinAbort(int timeoutMS)
        {
            if (IsAborted)
                return;

            IsAborted = true;

            if (actionThread != null)
            {
                // The interrupt wakes a blocked thread with ThreadInterruptedException, and the
                // thread is aborted only if it has not ended within timeoutMS. Unlike Abort, this
                // leaves actionThread set.
                actionThread.Interrupt();
                if (!actionThread.Join(timeoutMS))
                    actionThread.Abort();
            }
        }
        #endregion Threaded behavior
    }
}

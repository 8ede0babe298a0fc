/*
 * Base class for a long-lived background worker that owns one dedicated thread. The thread created
 * in the constructor is a background thread at lowest priority. Start runs it; it calls
 * DoStartupWork once, then calls DoWork repeatedly until its own OperationCanceller is cancelled.
 * Exceptions are handled by type: load failures stop the backup service, a corrupt client database
 * is raised as an event, a catastrophic error ends the loop, and most other errors are logged and
 * followed by a five-minute pause. Stop cancels, runs the subclass's stop work, interrupts the
 * thread and joins it, and aborts the thread if it does not end in time.
 */
using System;
using SOLROTIA.Common.ExecutionWrapping;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Configuration;
using SOLROTIA.Common.Exceptions;
using SOLROTIA.Common.Services;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Threading
{
    /// <summary>
    /// Provides functionality similar to the BackgroundWorker class, but allows more control over the worker thread.
    /// </summary>
    public abstract class WorkerThread : IEngineWorker, ICancellable
    {
        /// <summary>
        /// The loop checks for cancellation only between calls, so a call that never returns keeps
        /// the thread running until Stop aborts it.
        /// </summary>
        protected abstract void DoWork();

        #region Properties
        public string Name { get { return Thread.Name; } set { Thread.Name = value; } }
        protected Thread Thread { get; set; }
        public int ThreadId { get { return Thread.ManagedThreadId; } }
        public ThreadPriority Priority { get { return Thread.Priority; } set { Thread.Priority = value; } }
        public bool IsAlive { get { return Thread.IsAlive; } }
        #endregion Properties

        #region Events
        public event EventHandler<CorruptClientDBEventArgs> OnCorruptClientDatabase;
        #endregion Events

        protected bool IsCancellationPending { get { return ThreadCanceller.IsCancellationPending; } }
        /// <summary>
        /// Each worker owns its canceller, and both CancelAsync and Stop signal it.
        /// </summary>
        protected OperationCanceller ThreadCanceller = new OperationCanceller();
        public WorkerThread(string name)
        {
            // The thread is created here but does not run until Start, and as a background thread
            // it does not keep the process alive.
            Thread = new Thread(Run);
            Thread.IsBackground = true;
            Thread.Priority = ThreadPriority.Lowest;
            Thread.Name = name;
        }

        #region Startup threaded work

        public void Start()
        {
            DLBLogger.Debug(LogKey.ThreadCore, string.Format("Starting {0}", Name));
            // Thread.Start throws if called a second time, so a stopped worker cannot be
            // restarted.
            Thread.Start();
        }

        protected virtual void DoStartupWork()
        { }

        #endregion Startup threaded work
        #region Shutdown threaded work

        protected virtual void DoCustomStopWork()
        { }

        public void Stop()
        {
            // Waits up to 2000 ms for the thread to end before aborting it.
            Stop(2000);
        }

        /// <summary>
        /// Signal the worker thread to shut down.
        /// </summary>
        public void CancelAsync()
        {
            // Only sets the cancel flag. A thread that is already sleeping or waiting keeps doing
            // so until it wakes and checks.
            ThreadCanceller.CancelAsync();
        }

        public void Stop(int timeoutMS)
        {
            DLBLogger.Debug(LogKey.ThreadCore, string.Format("Stopping {0}", Name));
            // The order matters. Cancelling first makes the loop exit at its next check. The
            // subclass then releases anything it blocks on. The interrupt then wakes any Sleep,
            // Wait or Join, so the thread reaches that check without waiting out its pause.
            ThreadCanceller.CancelAsync();
            DoCustomStopWork();
            Interrupt();

            // Example: with 2000 ms, a worker halfway through its five-minute error pause is
            // interrupted, Sleep catches the interrupt and returns, the loop sees the
            // cancellation, and Join succeeds. If DoWork is busy in code that never waits, Join
            // times out and the thread is aborted.
            if (Join(timeoutMS))
            {
                DLBLogger.Debug(LogKey.ThreadCore, string.Format("{0} shutdown", Name));
                return;
            }

            Abort();
            DLBLogger.Warn(LogKey.ThreadCore, string.Format("{0} abnormally shutdown", Name), new Exception("Thread Aborted"));
        }

        public void Abort()
        {
            Thread.Abort();
        }

        /// <summary>
        /// Interrupt the worker thread if it is waiting.
        /// </summary>
        public void Interrupt()
        {
            Thread.Interrupt();
        }

        /// <summary>
        /// Suspends the current thead to wait until the worker thread terminates,
        /// while continuing to perform standard COM and SendMessage pumping.
        /// </summary>
        /// <returns> True if the worker terminates, otherwise false.</returns>
        public bool Join()
        {
            // -1 ms becomes a TimeSpan that Thread.Join treats as waiting forever.
            return Join(-1);
        }

        /// <summary>
        /// Suspends the current thead to wait until the worker thread terminates, timing out if necessary,
        /// while continuing to perform standard COM and SendMessage pumping.
        /// </summary>
        /// <param name="millisecondsTimeout">An integer value which is the timeout in milliseconds.</param>
        /// <returns> True if the worker terminates, otherwise false.</returns>
        public bool Join(int millisecondsTimeout)
        {
            TimeSpan timeout = TimeSpan.FromMilliseconds(millisecondsTimeout);
            return Join(timeout);
        }

        /// <summary>
        /// Suspends the current thead to wait until the worker thread terminates, timing out if necessary,
        /// while continuing to perform standard COM and SendMessage pumping.
        /// </summary>
        /// <param name="timeout">TimeSpan instance for thread timeout.</param>
        /// <returns> True if the worker terminates, otherwise false.</returns>
        public bool Join(TimeSpan timeout)
        {
            // A thread that has already ended, or was never started, counts as joined.
            if (!IsAlive)
                return true;

            // A thread joining itself would wait forever, so this reports it as ended. That lets
            // Stop be called from the worker's own code without aborting it.
            if (Thread.CurrentThread.ManagedThreadId == Thread.ManagedThreadId)
                return true;

            return Thread.Join(timeout);
        }

        #endregion Shutdown threaded work

        private void Run()
        {
            try
            {
                // Startup errors are logged or reported, but the work loop below still starts
                // afterwards.
                DoStartupWork();
            }

            catch (BadImageFormatException BIF)
            {
                // Logging has its own try, so a logging failure cannot skip stopping the service.
                try { DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Fatal Thread: {0} error.  Most likely having trouble loading a dll stop the services", Thread.Name), BIF, true); }
                catch { };
                ServiceOperations.StopBackupService();
            }

            catch (FileLoadException FLE)
            {
                try { DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Fatal Thread: {0} error.  Most likely having trouble loading a dll stop the services", Thread.Name), FLE, true); }
                catch { };
                ServiceOperations.StopBackupService();
            }

            catch (CorruptClientDatabaseException ccdbEx)
            {
                // Raised on the worker thread; with no subscriber nothing more happens.
                if (OnCorruptClientDatabase != null)
                {
                    OnCorruptClientDatabase(this, new CorruptClientDBEventArgs(ccdbEx));
                }
            }
                
            catch (Exception Ex)
            {
                DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Error during Prework for a worker thread. Thread: {0}", Name), Ex, true);
            }

            while (!ThreadCanceller.IsCancellationPending)
            {
                try
                {
                    DoWork();
                }

                catch (CatastrophicException cEx)
                {
                    // The only catch that leaves the loop; the thread then ends.
                    DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Catastrophic error, {0} threading terminating.", Name), cEx, true);
                    break;
                }

                catch (ConfigurationErrorsException cx)
                {
                    // Logged unless the worker is cancelling, or the error wraps a
                    // ThreadInterruptedException such as the one Stop's interrupt causes. No pause
                    // follows, so DoWork is retried at once.
                    if (!ThreadCanceller.IsCancellationPending && (cx.InnerException == null || cx.InnerException.GetType() != Type.GetType("System.Threading.ThreadInterruptedException")))
                    {
                        DLBLogger.Error(LogKey.ThreadCore, "Unknown thread error - " + Thread.Name, cx);
                    }
                }

                catch (BadImageFormatException BIF)
                {
                    try { DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Fatal Thread: {0} error.  Most likely having trouble loading a dll stop the services", Thread.Name), BIF, true); }
                    catch { };
                    // The loop does not break here, so DoWork runs again unless cancellation has
                    // been signalled.
                    ServiceOperations.StopBackupService();
                }

                catch (FileLoadException FLE)
                {
                    try { DLBLogger.Fatal(LogKey.ThreadCore, string.Format("Fatal Thread: {0} error.  Most likely having trouble loading a dll stop the services", Thread.Name), FLE, true); }
                    catch { };
                    ServiceOperations.StopBackupService();
                }

                catch (CorruptClientDatabaseException ccdbEx)
                {
                    if (OnCorruptClientDatabase != null)
                    {
                        OnCorruptClientDatabase(this, new CorruptClientDBEventArgs(ccdbEx));
                    }
                }

                catch (Exception Ex)
                {
                    // Ignored while cancelling, for an exact COMException (not its subclasses) and
                    // for the shutdown message; ignored errors retry at once. Other errors are
                    // logged and then pause five minutes, so a DoWork that keeps failing logs
                    // about once per five minutes, and Stop's interrupt cuts the pause short.
                    if (!ThreadCanceller.IsCancellationPending &&
                        Ex.GetType() != typeof(System.Runtime.InteropServices.COMException) &&
                        !Ex.Message.StartsWith("A system shutdown is in progress."))
                    {
                        DLBLogger.Fatal(LogKey.ThreadCore, "Unknown thread error - " + Thread.Name, Ex, true);
                        EngineState.WorkWaitMinutes(5, ThreadCanceller);
                    }
                }
            }
        }
    }
}

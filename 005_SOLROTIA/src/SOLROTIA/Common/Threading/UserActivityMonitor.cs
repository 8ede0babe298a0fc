/*
 * Holds process-wide engine state and shared wait helpers, and a watcher that records the time of
 * the last mouse or keyboard input. EngineState is a singleton created once by its static
 * constructor. Its status starts as Running. The wait helpers convert hours, minutes or seconds
 * down to milliseconds, and all of them end in Sleep. GlobalUserEventWatcherThread starts a
 * separate highest-priority thread that subscribes to hook events and keeps pumping messages until
 * Cancel is set.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SOLROTIA.Logging;
using SOLROTIA.Common.Computer;

namespace SOLROTIA.Common.Threading
{
    public sealed class EngineState
    {
        public enum EngineStatus
        {
            Running, Paused, InRestore
        }

        /// <summary>
        /// volatile, so a value set on one thread is seen by other threads that read it without a
        /// lock.
        /// </summary>
        private volatile bool _restoreCancel;
        private static EngineState _instance;

        public bool RestoreCancel
        {
            get { return _restoreCancel; }
            set { _restoreCancel = value; }
        }

        public ClientFeatureStatus CurrentFeatureStatus { get; set; }
        public EngineStatus CurrentEngineStatus { get; set; }

        /// <summary>
        /// The type initializer creates the single instance once, before the first access to
        /// Instance.
        /// </summary>
        static EngineState()
        {
            _instance = new EngineState();
        }

        private EngineState()
        {
            CurrentEngineStatus = EngineStatus.Running;
            CurrentFeatureStatus = new ClientFeatureStatus(true, true, true);
        }

        public static EngineState Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Example: 2 hours becomes 120 minutes, then 7,200 seconds, then 7,200,000 ms. The
        /// products are int, so input must stay under about 596 hours to fit in int milliseconds.
        /// </summary>
        public static void WorkWaitHours(int hours, OperationCanceller canceller)
        {
            WorkWaitMinutes(hours * 60, canceller);
        }

        public static void WorkWaitMinutes(int minutes, OperationCanceller canceller)
        {
            WorkWaitSeconds(minutes * 60, canceller);
        }

        public static void WorkWaitSeconds(int seconds, OperationCanceller canceller)
        {
            WorkWait(seconds * 1000, canceller);
        }

        public static void WorkWait(int milliseconds, OperationCanceller canceller)
        {
            // The format groups thousands, so 300000 is logged as 300,000.
            DLBLogger.Debug(LogKey.Works, string.Format("-----------  Work Wait {0:#,###} ms on {1}", milliseconds,
                Thread.CurrentThread.Name));
            Sleep(milliseconds, canceller);
        }

        public static void WorkWait(TimeSpan timeSpan, OperationCanceller canceller)
        {
            DLBLogger.Debug(LogKey.Works, string.Format("-----------  Work Wait {0:#,###} ms on {1}", timeSpan.TotalMilliseconds,
                Thread.CurrentThread.Name));
            Sleep(timeSpan, canceller);
        }

        public static void PerfWait(int milliseconds, string location, OperationCanceller canceller)
        {
            int modWait = GetModifiedPerfWait(milliseconds);
            DLBLogger.Debug(LogKey.Works, string.Format("Perf Wait {0} ms in {1}", modWait, location));
            Sleep(modWait, canceller);
        }

        public static void CheckUserActivity()
        {
        }

        /// <summary>
        /// The controller alters the wait first, and GetModifiedPerfWait then scales and clamps the
        /// result again. The controller's DebugName is used as the log location.
        /// </summary>
        public static void PerfWait(int milliseconds, IPerfController controller, OperationCanceller canceller)
        {
            PerfWait(controller.GetAlteredPerfWait(milliseconds), controller.DebugName, canceller);
        }

        private static void SleepMinutes(int minutes, OperationCanceller canceller)
        {
            SleepSeconds(minutes * 60, canceller);
        }

        private static void SleepSeconds(int seconds, OperationCanceller canceller)
        {
            Sleep(seconds * 1000, canceller);
        }

        private static int GetModifiedPerfWait(int ms)
        {
            // Scales by PerfMultiplier, then clamps to the range 50 to 5000 ms. Example: 1000 ms
            // with multiplier 2.5 gives 2500, with 10 gives 10000 clamped to 5000, and with 0.01
            // gives 10 raised to 50.
            return Math.Min(Math.Max(50, Convert.ToInt32(ms * LocalMachine.PerfMultiplier)), 5000);
        }

        public static void Sleep(int milliseconds, OperationCanceller canceller)
        {
            try
            {
                // Cancellation is checked only before sleeping, and a null canceller always
                // sleeps. A cancel that arrives mid-sleep does not wake the thread;
                // WorkerThread.Stop uses Interrupt for that.
                if (canceller != null && canceller.IsCancellationPending)
                    return; 

                // An interrupt ends the sleep with ThreadInterruptedException, which is caught
                // below so the caller simply returns. A caught ThreadAbortException is raised
                // again by the runtime at the end of its catch.
                Thread.Sleep(milliseconds);
            }

            catch (ThreadAbortException)
            {
            }

            catch (ThreadInterruptedException)
            {
            }
        }

        public static void Sleep(TimeSpan timespan, OperationCanceller canceller)
        {
            // Convert.ToInt32 rounds the double, and throws OverflowException for spans above
            // int.MaxValue ms, about 24.8 days.
            Sleep(Convert.ToInt32(timespan.TotalMilliseconds), canceller);
        }
    }

    public static class GlobalUserEventWatcherThread
    {
        /// <summary>
        /// The watcher loop checks this flag about every 5 ms; setting it to true ends the loop.
        /// </summary>
        public static bool Cancel = false;
        /// <summary>
        /// Written by the hook handlers; stays default(DateTime) until the first input is seen.
        /// </summary>
        public static DateTime LastUserActionUtc { get; private set; }

        public static void Run()
        {
            try
            {
                // Reset before starting, so a stop set earlier does not end the new thread at
                // once.
                Cancel = false;
                DLBLogger.Debug(LogKey.Works, "Starting global user event watcher thread.");
                // Not a background thread, so it keeps the process alive until Cancel is set.
                new Thread(RunGlobalEventsWatcher)
                {
                    Priority = ThreadPriority.Highest
                }.Start();
            }

            catch (Exception Ex)
            {
                DLBLogger.Error(LogKey.Unknown, "Global event watcher error.", Ex, true);
            }
        }

        private static void RunGlobalEventsWatcher()
        {
            try
            {
                // Monitor Users Activity
                UserActivityMonitor.HookManager.MouseMove += HookManager_MouseMove;
                UserActivityMonitor.HookManager.MouseClick += HookManager_MouseClick;
                UserActivityMonitor.HookManager.MouseWheel += HookManager_MouseWheel;
                UserActivityMonitor.HookManager.KeyPress += HookManager_KeyPress;

                while (!Cancel)
                {
                    // DoEvents services this thread's message queue while the hook events are
                    // subscribed; the 5 ms sleep keeps the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
            }

            catch (Exception Ex)
            {
                DLBLogger.Error(LogKey.Unknown, "Global event watcher error 2.", Ex, true);
            }
        }

        /// <summary>
        /// Each of the four handlers only stamps the current UTC time and ignores the event
        /// details.
        /// </summary>
        private static void HookManager_KeyPress(object sender, KeyPressEventArgs e)
        {
            LastUserActionUtc = DateTime.UtcNow;
        }

        private static void HookManager_MouseWheel(object sender, MouseEventArgs e)
        {
            LastUserActionUtc = DateTime.UtcNow;
        }

        private static void HookManager_MouseClick(object sender, MouseEventArgs e)
        {
            LastUserActionUtc = DateTime.UtcNow;
        }

        private static void HookManager_MouseMove(object sender, MouseEventArgs e)
        {
            LastUserActionUtc = DateTime.UtcNow;
        }
    }
}

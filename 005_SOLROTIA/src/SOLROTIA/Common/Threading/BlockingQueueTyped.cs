/*
 * Declares control contracts for engine and worker components: start, stop, cancel, pause, resume,
 * and service power and session events. It also declares the event data that carries an item
 * refused by a full queue.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceProcess;

namespace SOLROTIA.Common.Threading
{
    public interface ICancellable
    {
        void CancelAsync();
    }

    public interface IEngine
    {
        void OnStart();
        void OnStop();
        void OnPowerEvent(PowerBroadcastStatus powerStatus);
        void OnSessionChange(SessionChangeDescription changeDescription);
    }

    public interface IEngineWorker : ICancellable
    {
        event EventHandler<CorruptClientDBEventArgs> OnCorruptClientDatabase;
        void Start();
        void Stop();
    }

    public interface IPausable
    {
        void PauseAsync();
        void Resume();
    }

    public class QueueOverflowArgs<T> : EventArgs
    {
        /// <summary>
        /// The item that was refused because the queue had reached its size limit.
        /// </summary>
        public readonly T TheOverFlow;

        public QueueOverflowArgs(T overflow)
        {
            TheOverFlow = overflow;
        }
    }
}

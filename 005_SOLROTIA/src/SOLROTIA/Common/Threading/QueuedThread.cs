/*
 * Base for a worker thread that consumes items from its own blocking queue, one at a time.
 * Producers call AddToQueue from any thread. The thread started through WorkerThread2 runs
 * DoThreadWork, which dequeues each item and passes it to the subclass's DoWorkForSingleItem until
 * cancellation, then clears the queue. The overflow and starvation events pass subscriptions
 * straight to the inner queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Threading
{
    public abstract class QueuedThread<T> : WorkerThread2
    {
        private BlockingQueue<T> _queue;

        public int Count { get { return _queue.Count; } }

        /// <summary>
        /// Handlers are stored on the queue itself. Overflow handlers run on the enqueuing thread,
        /// and starvation handlers run on the dequeuing thread.
        /// </summary>
        public event EventHandler<QueueOverflowArgs<T>> OnQueueOverflow
        {
            add { _queue.OnQueueOverflow += value; }
            remove { _queue.OnQueueOverflow -= value; }
        }

        public event EventHandler<EventArgs> OnQueueStarved
        {
            add { _queue.QueueStarved += value; }
            remove { _queue.QueueStarved -= value; }
        }

        public QueuedThread(string threadName, ThreadPriority priority, OperationCanceller oc) : base(threadName, priority, oc)
        {
            _queue = new BlockingQueue<T>(oc);
        }

        public QueuedThread(string threadName, ThreadPriority priority, int sizeLimit, OperationCanceller oc)
            : base(threadName, priority, oc)
        {
            _queue = new BlockingQueue<T>(sizeLimit, oc);
        }

        public void AddToQueue(T key)
        {
            _queue.Enqueue(key);
        }

        public void AddToQueue(IEnumerable<T> keys)
        {
            foreach (T key in keys)
                _queue.Enqueue(key);
        }

        protected override void DoThreadWork(DoWorkEventArgs args)
        {
            while (!IsCancellationPending)
            {
                T item = _queue.Dequeue();

                // An exception from one item is logged and the loop moves on, so one bad item does
                // not stop the consumer.
                try
                {
                    DoWorkForSingleItem(item);
                }

                catch (Exception ex)
                {
                    DLBLogger.Error(LogKey.BackgroundThread, "Queued thread error. DoWorkForSingleItem", ex, true);
                }
            }

            // Items still queued after cancellation are discarded rather than processed.
            _queue.Clear();
        }

        protected abstract void DoWorkForSingleItem(T workItem);
    }
}

/*
 * A FIFO queue that blocks readers until an item arrives, with an optional size cap. Enqueue and
 * Dequeue share one lock and signal each other through Monitor.Pulse and Monitor.Wait. A waiting
 * reader wakes at least once a second to check the canceller. While the reader is not cancelled,
 * it raises QueueStarved after every wake-up, including a wake-up caused by a new item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace SOLROTIA.Common.Threading
{
    class BlockingQueue<T> : CancellableObject
    {
        /// <summary>
        /// Upper bound in ms on each wait, so a pending cancellation is noticed within about a
        /// second even if nothing is ever enqueued.
        /// </summary>
        private readonly int CancelCheckMS = 1000;
        public event EventHandler<QueueOverflowArgs<T>> OnQueueOverflow;
        public event EventHandler<EventArgs> QueueStarved;
        private object SyncRoot = new object();
        private Queue<T> _queue = new Queue<T>();
        /// <summary>
        /// Defaults to int.MaxValue, which in practice means no limit.
        /// </summary>
        private int _sizeLimit = 2147483647;

        public int Count { get { return _queue.Count; } }

        public BlockingQueue(OperationCanceller oc) : base(oc)
        {
        }

        public BlockingQueue(int sizeLimit, OperationCanceller oc) : this(oc)
        {
            _sizeLimit = sizeLimit;
        }

        public void Clear()
        {
            lock (SyncRoot)
            {
                _queue.Clear();
            }
        }

        public T Dequeue()
        {
            T result;

            lock (SyncRoot)
            {
                // A loop rather than an if: after a timeout the queue may still be empty, so the
                // count is checked again before dequeueing.
                while (_queue.Count == 0)
                {
                    Monitor.Wait(SyncRoot, CancelCheckMS);

                    if (IsCancellationPending)
                    {
                        // On cancellation the waiting thread is aborted instead of returning, so a
                        // caller never receives a default value.
                        Thread.CurrentThread.Abort();
                    }
                    else if (QueueStarved != null)
                        QueueStarved(this, null);
                }

                result = _queue.Dequeue();
            }

            return result;
        }

        /// <summary>
        /// There is a problem, if we don't have correspondent listener
        /// </summary>
        /// <param name="t"></param>
        public void Enqueue(T t)
        {
            lock (SyncRoot)
            {
                // When the queue is full, the item is handed to OnQueueOverflow and is not stored.
                // Example: with sizeLimit 2 and two items queued, a third item reaches only the
                // event.
                if (_queue.Count >= _sizeLimit)
                {
                    if (OnQueueOverflow != null)
                        OnQueueOverflow(this, new QueueOverflowArgs<T>(t));
                }

                else
                    _queue.Enqueue(t);

                // Pulses even on overflow and wakes one waiting Dequeue. That reader goes on only
                // after this method releases the lock.
                Monitor.Pulse(SyncRoot);
            }
        }

        public bool Contains(T key)
        {
            return _queue.Contains(key);
        }
    }
}

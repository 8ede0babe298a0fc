/*
 * Clears every subscriber from an event delegate variable passed by reference, with one overload
 * for EventHandler<T> and one for RunWorkerCompletedEventHandler. Each overload takes a snapshot
 * of the invocation list and removes its entries one by one, writing the shrinking delegate back
 * into the caller's variable. Any exception is logged and swallowed.
 */
using System;
using System.ComponentModel;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Events
{
    public static class SubscriptionRemover
    {
        public static void RemoveDelegates<T>(ref EventHandler<T> handler) where T : EventArgs
        {
            try
            {
                if (handler != null)
                {
                    Delegate[] delegates = handler.GetInvocationList();
                    // Removing every entry of the snapshot leaves handler null, so the caller's
                    // field ends up null; a null handler skips the loop entirely.
                    for (int delegateIndex = 0; delegateIndex < delegates.Length; delegateIndex++)
                    {
                        handler = (EventHandler<T>)Delegate.Remove(handler, delegates[delegateIndex] as EventHandler<T>);
                    }
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.UnknownError, "error removing delegates from an event.", ex);
            }
        }

        /// <summary>
        /// Same steps as the generic overload, applied to BackgroundWorker completion handlers.
        /// </summary>
        public static void RemoveDelegates(ref RunWorkerCompletedEventHandler handler)
        {
            try
            {
                if (handler != null)
                {
                    Delegate[] delegates = handler.GetInvocationList();
                    for (int delegateIndex = 0; delegateIndex < delegates.Length; delegateIndex++)
                    {
                        handler = (RunWorkerCompletedEventHandler)Delegate.Remove(handler, delegates[delegateIndex] as RunWorkerCompletedEventHandler);
                    }
                }
            }
            catch (Exception Ex)
            {
                DLBLogger.Error(LogKey.UnknownError, "error removing delegates from an event.", Ex);
            }
        }
    }
}

using System;
using System.Threading;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Threading
{
    /// <summary>
    /// Used to wrap objects in comnmonly used threadpool patterns
    /// </summary>
    public class ThreadPoolWrapper
    {
        /// <summary>
        /// Executes a delegate in a Thread Pool with a try catch that get's us writing to the error log in the event of an exception, thereby eliminating unhandled exceptions from Services
        /// </summary>
        /// <param name="act"></param>
        public static void QueueWithCatch(Action act)
        {
            // Exceptions from act are logged instead of escaping the pool thread, where an
            // unhandled exception would end the process. The caller gets no result or completion
            // signal.
            ThreadPool.QueueUserWorkItem(a => 
            {
                try
                {
                    act.Invoke();
                }
                catch (Exception e)
                {
                    DLBLogger.Error(LogKey.USER_ACTION, "ThreadPoolWrapper error.", e, true);
                }
            });
        }

        /// <summary>
        /// Executes a delegate in a Thread Pool with a try catch that get's us writing to the error log in the event of an exception, thereby eliminating unhandled exceptions from Services
        /// </summary>
        /// <param name="act"></param>
        public static void QueueWithCatch(Action<object> act, object param)
        {
            // The closure captures param and passes it on unchanged. The thread pool's own state
            // argument is not used.
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    act.Invoke(param);
                }
                catch (Exception e)
                {
                    DLBLogger.Error(LogKey.USER_ACTION, "ThreadPoolWrapper error.", e, true);
                }
            });
        }
    }
}

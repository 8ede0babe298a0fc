/*
 * Lets one thread pause others that call CheckWait at safe points. The event starts signalled, so
 * CheckWait returns at once until SetPause resets it, and then blocks until Resume.
 */
using System;
using System.Threading;

namespace SOLROTIA.Common.Threading
{
    public class Pauser
    {
        ManualResetEvent mre = new ManualResetEvent(true);
        private Object syncRoot = new Object();

        public bool IsPaused
        {
            get; 
            private set;
        }

        public void SetPause()
        {
            mre.Reset();
            IsPaused = true;
        }

        public void CheckWait()
        {
            mre.WaitOne();
            // Cleared by the waiter once it passes, not by Resume, so IsPaused stays true until
            // some thread calls CheckWait.
            IsPaused = false;
        }
        
        public void Resume()
        {           
            mre.Set();
        }

    }
}

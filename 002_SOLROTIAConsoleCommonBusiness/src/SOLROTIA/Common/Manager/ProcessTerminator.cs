using System;
using System.Diagnostics;

namespace SOLROTIA.Common.Manager
{
    public static class ProcessTerminator
    {
        /// <summary>
        /// True when the process with this id has exited within <paramref name="timeoutMilliseconds"/>,
        /// or was not running at all.
        /// </summary>
        public static bool WaitForProcessExitById(int processId, int timeoutMilliseconds)
        {
            Process process;
            try
            {
                process = Process.GetProcessById(processId);
            }
            catch (ArgumentException)
            {
                return true;
            }

            using (process)
            {
                return process.WaitForExit(timeoutMilliseconds);
            }
        }
    }
}

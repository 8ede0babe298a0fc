/*
 * Starts, stops, pauses, resumes and queries the backup and update Windows services through
 * ServiceController. Each public method takes the shared ServiceLock, so only one start, stop or
 * status check runs at a time in this process. Each also logs and swallows any exception, and the
 * queries answer false when that happens. The private helpers do the work: StartServices and
 * StopServices loop, re-checking state through AreStarted or AreStopped until the wanted state is
 * reached or a retry limit is hit. Stopping falls back to killing a service's process by name.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using SOLROTIA.Common.Threading;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Services
{
    public static class ServiceOperations
    {
        /// <summary>
        /// Held by every public start, stop and status method; the private helpers take no lock
        /// themselves, so callers must hold it.
        /// </summary>
        static object ServiceLock = new object();
        const string UpdateServiceFile = "DataProtectionUpdateService.exe";
        const string SOLROTIAFile = "DataProtectionService.exe";

        /// <summary>
        /// Single shared descriptors, passed to the helpers as params arrays.
        /// </summary>
        static readonly BackupServiceData BackupService = new BackupServiceData();
        static readonly UpdateServiceData UpdateService = new UpdateServiceData();

        /// <summary>
        /// Sends custom command 132 to the backup service; how it reacts is up to the service, and
        /// any failure is only logged.
        /// </summary>
        public static void ResumeBackupService()
        {
            DLBLogger.Debug(LogKey.USER_ACTION, string.Format("Resuming backup Service"));

            try
            {
                var serviceController = new ServiceController(BackupService.ServiceName);
                serviceController.ExecuteCommand(132);
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, "Error Resuming backup Service", ex);
            }
        }

        /// <summary>
        /// Same pattern as ResumeBackupService, but sends custom command 131.
        /// </summary>
        public static void PauseBackupService()
        {
            DLBLogger.Debug(LogKey.USER_ACTION, string.Format("Pausing backup Service"));

            try
            {
                var serviceController = new ServiceController(BackupService.ServiceName);
                serviceController.ExecuteCommand(131);
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, "Error Pausing backup Service", ex);
            }
        }

        #region Start/Stop Services

        /// <summary>
        /// Stops the backup service and then the update service under the lock; any error is
        /// logged, not thrown.
        /// </summary>
        public static void StopServices()
        {
            try
            {
                lock (ServiceLock)
                {
                    StopServices(BackupService, UpdateService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error stopping services"), ex);
            }
        }

        /// <summary>
        /// Starts both services under the lock; if they are still not running after ten start
        /// rounds, the helper's InvalidOperationException is caught here and logged.
        /// </summary>
        public static void StartServices()
        {
            try
            {
                lock (ServiceLock)
                {
                    StartServices(BackupService, UpdateService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error starting services"), ex);
            }
        }

        public static void StartUpdateService()
        {
            try
            {
                lock (ServiceLock)
                {
                    StartServices(UpdateService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error starting services"), ex);
            }
        }

        /// <summary>
        /// A service counts as running while it is Running or StartPending; an exception gives
        /// false.
        /// </summary>
        public static bool IsUpdateServiceRunning()
        {
            try
            {
                lock (ServiceLock)
                {
                    return AreStarted(UpdateService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error checking is update service running services"), ex);
                return false;
            }
        }

        public static bool IsBackupServiceRunning()
        {
            try
            {
                lock (ServiceLock)
                {
                    return AreStarted(BackupService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error checking is update service running services"), ex);
                return false;
            }
        }

        public static bool AreBothServicesRunning()
        {
            try
            {
                lock (ServiceLock)
                {
                    return AreStarted(BackupService, UpdateService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error checking is update service running services"), ex);
                return false;
            }
        }

        public static void StopBackupService()
        {
            try
            {
                lock (ServiceLock)
                {
                    StopServices(BackupService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error stopping services"), ex);
            }
        }

        public static void StartBackupService()
        {
            try
            {
                lock (ServiceLock)
                {
                    StartServices(BackupService);
                }
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error starting services"), ex);
            }
        }

        /// <summary>
        /// Returns false at the first service not in the Stopped state. A service whose status
        /// cannot be read is logged and skipped, so it does not block a true result; an empty array
        /// also gives true.
        /// </summary>
        static bool AreStopped(params ServiceData[] serviceData)
        {
            foreach (var data in serviceData)
            {
                try
                {
                    var serviceController = new ServiceController(data.ServiceName);
                    if (serviceController.Status != ServiceControllerStatus.Stopped)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error checking {0} state", data), ex);
                }
            }

            return true;
        }

        /// <summary>
        /// Like AreStopped, but Running and StartPending both count as started, so a service that
        /// is still starting is not started again.
        /// </summary>
        static bool AreStarted(params ServiceData[] serviceData)
        {
            foreach (var data in serviceData)
            {
                try
                {
                    var serviceController = new ServiceController(data.ServiceName);
                    if (serviceController.Status != ServiceControllerStatus.Running &&
                        serviceController.Status != ServiceControllerStatus.StartPending)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error checking {0} state", data), ex);
                }
            }

            return true;
        }

        /// <summary>
        /// Each round starts every listed service not yet started and waits up to one minute for it
        /// to reach Running. The counter is incremented before the check, so rounds 1 to 10 run and
        /// the eleventh check throws InvalidOperationException. Any error while starting, including
        /// the one-minute wait timing out, is logged and returns false at once, leaving later
        /// services unstarted.
        /// </summary>
        static bool StartServices(params ServiceData[] serviceData)
        {
            DLBLogger.Debug(LogKey.USER_ACTION, string.Format("Starting services"));
            var numTries = 0;
            while (!AreStarted(serviceData))
            {
                if (++numTries > 10)
                {
                    throw new InvalidOperationException("Cannot start services after 10 tries.");
                }

                foreach (var data in serviceData)
                {
                    try
                    {
                        if (!AreStarted(data))
                        {
                            var s = new ServiceController(data.ServiceName);
                            s.Start();
                            s.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                        }
                    }
                    catch (Exception ex)
                    {
                        DLBLogger.Error(LogKey.USER_ACTION, string.Format("Error starting {0}", data.ServiceName), ex);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each round asks every listed service that accepts stop to stop, and waits up to a minute
        /// for Stopped. The post-increment test lets rounds run with counts 0 to 3. On the fifth
        /// check, if any service is still not stopped, every listed process is killed by name and
        /// the method returns without checking again.
        /// </summary>
        static void StopServices(params ServiceData[] serviceData)
        {
            DLBLogger.Debug(LogKey.USER_ACTION, string.Format("Stopping services"));
            ServiceController service = null;
            var numTries = 0;
            while (!AreStopped(serviceData))
            {
                if (numTries++ > 3)
                {
                    foreach (var data in serviceData)
                    {
                        KillProcess(data.ProcessName);
                    }

                    return;
                }
                foreach (var data in serviceData)
                {
                    try
                    {
                        service = new ServiceController(data.ServiceName);
                        // A service reporting that it cannot stop is not sent Stop; if it still
                        // counts as not stopped, the rounds run out and its process is killed.
                        if (service.CanStop)
                        {
                            if (service.Status != ServiceControllerStatus.Stopped
                                || service.Status != ServiceControllerStatus.StopPending)
                            {
                                service.Stop();
                                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
                                // Reaching Stopped does not prove the process has exited. The
                                // process is therefore checked again after
                                // EngineState.WorkWaitSeconds(15, null) and killed only if still
                                // present.
                                if (IsProcessAlive(data.ProcessName))
                                {
                                    EngineState.WorkWaitSeconds(15, null);
                                    if (IsProcessAlive(data.ProcessName))
                                    {
                                        DLBLogger.Warn(LogKey.USER_ACTION, data.ServiceName + " process is still alive after being stopped. Killing it now.");
                                        KillProcess(data.ProcessName);
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        DLBLogger.Error(LogKey.USER_ACTION, string.Format("Failed to stop {0}. Sleeping for 2 seconds.", data), ex);
                        Thread.Sleep(2 * 1000);
                    }
                    catch (System.ServiceProcess.TimeoutException ex)
                    {
                        DLBLogger.Error(LogKey.USER_ACTION, string.Format("Stopping {0} timed out. Sleeping for 2 seconds. will try again.", data), ex);
                        Thread.Sleep(2 * 1000);
                        break;
                    }
                    catch (Exception ex)
                    {
                        DLBLogger.Error(LogKey.USER_ACTION, string.Format("Failed to stop {0}", data), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Kills every process whose name matches. GetProcessesByName expects the name without
        /// extension, hence the removed .exe. Errors from Kill are not caught here.
        /// </summary>
        public static void KillProcess(string processName)
        {
            var processes = Process.GetProcessesByName(processName.Replace(".exe", ""));
            foreach (var process in processes)
            {
                process.Kill();
            }
        }

        /// <summary>
        /// True when at least one process with that name, minus .exe, exists.
        /// </summary>
        public static bool IsProcessAlive(string processName)
        {
            var processes = Process.GetProcessesByName(processName.Replace(".exe", ""));
            return processes.Length > 0;
        }

        #endregion
    }
}

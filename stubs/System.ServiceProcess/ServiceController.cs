// Stand-in for System.ServiceProcess.ServiceController over the registry service store; starting a service does not run its program, it only marks the service Running (a plain stand-in of the SCM).
using System.ComponentModel;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public enum ServiceStartMode
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Like the real one, the controller caches what it read until <see cref="Refresh"/>; a name
    /// that matches no service throws <see cref="InvalidOperationException"/> when the service is
    /// first read.
    /// </summary>
    public class ServiceController : Component
    {
        private readonly string requestedName;
        private string displayName;
        private string serviceName;
        private ServiceStartMode? startType;
        private ServiceControllerStatus? status;

        public ServiceController(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Invalid value '' for parameter 'name'.", nameof(name));
            }

            requestedName = name;
        }

        public string DisplayName
        {
            get
            {
                Load();
                return displayName;
            }
        }

        public string ServiceName
        {
            get
            {
                Load();
                return serviceName;
            }
        }

        public ServiceStartMode StartType
        {
            get
            {
                Load();
                return startType.Value;
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                Load();
                return status.Value;
            }
        }

        public static ServiceController[] GetServices()
        {
            return ServiceStore.Names().Select(n => new ServiceController(n)).ToArray();
        }

        public void Refresh()
        {
            serviceName = null;
            status = null;
        }

        public void Start()
        {
            Start(new string[0]);
        }

        /// <summary>
        /// The service goes straight to Running; no program is launched and the arguments are not used.
        /// </summary>
        public void Start(string[] args)
        {
            Refresh();
            Load();
            if (startType == ServiceStartMode.Disabled)
            {
                throw new InvalidOperationException($"Cannot start service {serviceName} on computer '.'.", new Win32Exception(1058, "The service cannot be started because it is disabled."));
            }

            if (status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException($"Cannot start service {serviceName} on computer '.'.", new Win32Exception(1056, "An instance of the service is already running."));
            }

            ServiceStore.SetStatus(serviceName, ServiceControllerStatus.Running);
            Refresh();
        }

        public void Stop()
        {
            Refresh();
            Load();
            if (status == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException($"Cannot stop {serviceName} service on computer '.'.", new Win32Exception(1062, "The service has not been started."));
            }

            ServiceStore.SetStatus(serviceName, ServiceControllerStatus.Stopped);
            Refresh();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Polls the store every 250 ms, as the real controller polls the SCM.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var start = DateTime.UtcNow;
            Refresh();
            while (Status != desiredStatus)
            {
                if (timeout != TimeSpan.MaxValue && DateTime.UtcNow - start > timeout)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }

                Thread.Sleep(250);
                Refresh();
            }
        }

        private void Load()
        {
            if (serviceName != null && status != null)
            {
                return;
            }

            var name = ServiceStore.Resolve(serviceName ?? requestedName) ?? throw ServiceStore.NotFound(requestedName);
            using var key = ServiceStore.Open(name) ?? throw ServiceStore.NotFound(requestedName);
            serviceName = name;
            displayName = key.GetValue("DisplayName") as string ?? name;
            startType = (ServiceStartMode)Convert.ToInt32(key.GetValue("Start", (int)ServiceStartMode.Manual));
            status = ServiceStore.Status(key);
        }
    }
}

// Stand-in for the maker's library (Daldevel.Utils): Windows service helpers over System.ServiceProcess.ServiceController.
using System;
using System.Linq;
using System.ServiceProcess;

namespace Daldevel.Utils
{
    public static class ServiceUtils
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        public static bool ServiceIsInstalled(string serviceName)
        {
            return !string.IsNullOrEmpty(serviceName)
                && ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }

        public static bool ServiceIsRunning(string serviceName)
        {
            if (!ServiceIsInstalled(serviceName))
            {
                return false;
            }

            using (var controller = new ServiceController(serviceName))
            {
                return controller.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>Starts the service and waits until it runs; false when it does not.</summary>
        public static bool StartService(string serviceName)
        {
            return ChangeStatus(serviceName, ServiceControllerStatus.Running, c => c.Start());
        }

        /// <summary>Stops the service and waits until it is stopped; false when it does not stop.</summary>
        public static bool StopService(string serviceName)
        {
            return ChangeStatus(serviceName, ServiceControllerStatus.Stopped, c => c.Stop());
        }

        private static bool ChangeStatus(string serviceName, ServiceControllerStatus wanted, Action<ServiceController> change)
        {
            if (!ServiceIsInstalled(serviceName))
            {
                return false;
            }

            try
            {
                using (var controller = new ServiceController(serviceName))
                {
                    if (controller.Status != wanted)
                    {
                        change(controller);
                        controller.WaitForStatus(wanted, Timeout);
                    }

                    controller.Refresh();
                    return controller.Status == wanted;
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                return false;
            }
        }
    }
}

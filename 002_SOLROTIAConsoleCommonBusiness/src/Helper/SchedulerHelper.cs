using SOLROTIA.Console.Common.Business.Instance;
using System;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class SchedulerHelper
    {
        public SchedulerHelper(SolrotiaInstance solrotia)
        {
            Solrotia = solrotia;
        }

        /// <summary>
        /// The service name depends on the application path, so each instance gets its own service.
        /// For example, "/solrotia" gives "DaldevelSchedulerServicedps". WebApplicationFullName must
        /// not be null.
        /// </summary>
        public string ServiceName =>
            string.Format("DaldevelSchedulerService" + Solrotia.InstanceInformation.WebApplicationFullName.TrimStart('/'));

        private SolrotiaInstance Solrotia { get; }

        public bool IsInstalled()
        {
            // Reading DisplayName of a service that does not exist throws
            // InvalidOperationException, which is treated as not installed.
            try
            {
                ServiceController recordingService = new ServiceController(ServiceName);
                return !string.IsNullOrEmpty(recordingService.DisplayName);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}

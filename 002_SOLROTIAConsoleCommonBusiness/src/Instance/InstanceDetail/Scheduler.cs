/*
 * Reports the state of an instance's scheduler Windows service and writes its connection string.
 * The ServiceHelper behind the state properties is chosen once, on first read. It prefers the
 * current service name and falls back to the legacy name only when the current one is not
 * registered and the legacy one is. Service names and paths come from settings built over the
 * instance information passed in.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Manager;
using System;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    public class Scheduler
    {
        #region Variables

        private readonly SchedulerSettings schedullerSettings;

        private readonly Lazy<ServiceHelper> serviceHelper;

        #endregion Variables

        #region Properties

        public bool IsInstalled => ServiceHelper.IsRegistered;

        public bool IsRunning => ServiceHelper.IsRunning;

        public ServiceAccount ServiceAccount => ServiceHelper.ServiceAccount;

        public string UserName => ServiceHelper.UserName;

        private ServiceHelper ServiceHelper => serviceHelper.Value;

        #endregion Properties

        #region Constructor

        public Scheduler(IInstanceInformation instanceInformation)
        {
            schedullerSettings = new SchedulerSettings(instanceInformation);
            serviceHelper = new Lazy<ServiceHelper>(FindServiceHelper);
        }

        #endregion Constructor

        #region Methods

        public void SetConnectionString(string connectionString, bool encryptConfig)
        {
            // The store is chosen from the scheduler service folder. When the factory returns
            // null, the call does nothing.
            var connectionStringDataStore = SchedulerServiceConnectionStringDataStoreFactory.Get(schedullerSettings.SchedulerServicePath, LogManager.GetLogger());
            connectionStringDataStore?.SetConnectionString(encryptConfig, connectionString);
        }
        
        private ServiceHelper FindServiceHelper()
        {
            var helper = new ServiceHelper(schedullerSettings.ServiceName());

            if (!helper.IsRegistered)
            {
                var legacyServiceName = schedullerSettings.LegacyServiceName();

                if (legacyServiceName is not null)
                {
                    var legacyServiceHelper = new ServiceHelper(legacyServiceName);

                    if (legacyServiceHelper.IsRegistered)
                    {
                        return legacyServiceHelper;
                    }
                }
            }

            // If neither name is registered, the helper for the current name is kept, so
            // IsInstalled reports false.
            return helper;
        }

        #endregion Methods
    }
}

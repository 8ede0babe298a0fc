/*
 * Base for scheduler commands. It resolves the current instance, builds scheduler settings from
 * it, and reports whether the scheduler service for those settings is already registered on the
 * machine.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    abstract class SchedulerCommand<T> : SOLROTIACommand<T> where T : SOLROTIACommandArguments
    {
        protected SchedulerCommand(string prototype, string description) : base(prototype, description)
        {
        }

        /// <summary>
        /// Logs and returns true when a service with the settings' service name exists. It returns
        /// false without logging when the service is absent.
        /// </summary>
        protected bool CheckServiceInstalled(SchedulerSettings schedulerSettings)
        {
            if (ServiceUtils.ServiceIsInstalled(schedulerSettings.ServiceName()))
            {
                Logger.LogInfo("Scheduler service is already installed.");
                return true;
            }
            return false;
        }

        protected (IInstanceInformation, SchedulerSettings) GetInstanceSettings()
        {
            IInstanceInformation instance = CurrentInstanceInformation;
            // Without an instance the command stops, and the exception carries the path argument.
            if (instance == null)
            {
                throw new SolrotiaInstanceNullException
                {
                    InstallationPath = Arguments.SOLROTIAPath
                };
            }

            var schedulerSettings = new SchedulerSettings(instance);
      
            Logger.LogInfo("Done");

            return (instance, schedulerSettings);
        }
    }
}

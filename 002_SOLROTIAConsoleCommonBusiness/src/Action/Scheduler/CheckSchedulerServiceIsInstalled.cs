/*
 * Checks, as one step of a scheduler task chain, that the current instance is usable and that the
 * scheduler service is installed, throwing SolrotiaException otherwise; Run returns true only when
 * both checks pass.
 */
using System;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler
{
    public class CheckSchedulerServiceIsInstalled : TaskChainStep<SchedulerConfiguration<SOLROTIACommandArguments>>
    {
        public CheckSchedulerServiceIsInstalled(SchedulerConfiguration<SOLROTIACommandArguments> configuration)
            : base(configuration, false, null)
        {
        }

        protected override bool Run()
        {
            // A null CurrentInstanceInformation makes this comparison null == false, which is
            // false, so only an instance that reports IsValid as false is rejected here.
            if (Configuration.CurrentInstanceInformation?.IsValid == false)
            {
                throw new SolrotiaException("Current Instance is invalid");
            }

            if (!Configuration.ServiceManager.IsInstalled)
            {
                throw new SolrotiaException("Scheduler service is not installed") {InstanceName = Configuration.CurrentInstanceName};
            }       
            return true;
        }
    }
}

/*
 * Builds the server uninstall as an ordered chain of steps that all share one
 * UninstallConfiguration. The chain runs a start message, the CanDelete guard, a yes/no
 * confirmation, the server removal and finally the related service removal.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.Common.Business.Action.Server.Uninstall
{
    public class UninstallAction : BaseAction<UninstallConfiguration>
    {
        public UninstallAction(UninstallConfiguration configuration) : base(configuration)
        {
        }

        public override string FailedActionMessage => "Daldevel Server uninstallation failed.";

        protected override BaseTaskChainStep[] CreateSteps(UninstallConfiguration configuration)
        {
            // The guard and the confirmation are placed ahead of both removal steps. The service
            // step is built with true as its second argument, and the confirmation text is filled
            // with the instance name.
            return new BaseTaskChainStep[] {
                new SOLROTIA.Console.Common.Business.Action.Steps.Message(configuration, "Starting server " + configuration.CurrentInstanceName + " uninstall..."),
                new Steps.CanDelete(configuration),
                new SOLROTIA.Console.Common.Business.Action.Steps.Confirm.Confirm<UninstallConfiguration>(configuration, string.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.DoYouReallyWantToDeleteTheWebSiteInstalledInX, configuration.CurrentInstanceName)),
                new Steps.UninstallServer(configuration),
                new SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps.UninstallService<UninstallConfiguration>(configuration, true),
            };
        }
    }
}

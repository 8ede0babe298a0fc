/*
 * Enables delegation of the IIS Windows Authentication feature for the current instance's web site
 * and application, as one task-chain step that skips the change when delegation is already
 * allowed. A failure is logged as a warning telling the user to do it in IIS Manager.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;

using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Steps
{
    internal class AllowWindowsAuthenticationFeatureDelegation : TaskChainStep<IDPSInstanceConfiguration>
    {
        public AllowWindowsAuthenticationFeatureDelegation(IDPSInstanceConfiguration configuration) : base(configuration, true, null)
        {
        }

        /// <summary>
        /// Runs the base handling first, then adds the manual-fallback warning.
        /// </summary>
        protected override void OnException(Exception exception)
        {
            base.OnException(exception);

            LogWarning("Unable to allow windows authentication feature delegation. You will need to do this step manually through the IIS Manager");
        }

        protected override bool Run()
        {
            IISHelper iisHelper = new IISHelper();

            // Checking first means a rerun changes nothing when delegation is already allowed.
            if (!iisHelper.IsWindowsAuthenticationDelegationAllowed(
                       Configuration.CurrentInstanceInformation.WebSiteName,
                       Configuration.CurrentInstanceInformation.WebApplicationFullName))
            {
                LogInfo("Allowing Windows Authentication Feature Delegation...");

                iisHelper.AllowWindowsAuthenticationFeatureDelegation(
                        Configuration.CurrentInstanceInformation.WebSiteName,
                        Configuration.CurrentInstanceInformation.WebApplicationFullName);
            }

            // Reports success whether or not a change was needed.
            return true;
        }
    }
}

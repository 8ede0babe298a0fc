/*
 * Refuses to uninstall an IIS-hosted instance when its application name is at most one character
 * long and its website still holds applications or virtual directories. Kestrel instances skip the
 * check and pass. Returning false marks this guard step as failed, and an error message names the
 * instance and the site.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.Common.Business.Action.Server.Uninstall.Steps
{
    public class CanDelete : TaskChainStep<UninstallConfiguration>
    {
        public CanDelete(UninstallConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            // Kestrel instances don't use IIS sites; skip IIS-level validation.
            if (Configuration.Arguments.InstanceType == InstanceType.Kestrel)
            {
                return true;
            }

            var iisHelper = new IISHelper();

            // The site is queried only when the application full name has zero or one character;
            // any longer name skips the query and passes.
            if (Configuration.CurrentInstanceInformation.WebApplicationFullName.Length <= 1 && iisHelper.WebSiteHasAppOrVirtualDirectory(Configuration.CurrentInstanceInformation.WebSiteName))
            {
                LogError($"Cannot uninstall {Configuration.CurrentInstanceInformation.Name} because its website, {Configuration.CurrentInstanceInformation.WebSiteName}, contains web applications or virtual directories.");

                return false;
            }

            return true;
        }
    }
}

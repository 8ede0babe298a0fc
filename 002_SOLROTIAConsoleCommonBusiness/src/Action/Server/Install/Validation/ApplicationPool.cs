/*
 * Records whether the resolved application pool already exists. Then, for the SpecificUser
 * identity only, it requires a username and, unless that name contains '$', a password.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    internal class ApplicationPool : BaseValidation
    {
        public ApplicationPool(InstallConfiguration configuration) : base(configuration)
        {
        }

        public override bool Validate()
        {
            var helper = new IISHelper();
            // This runs before the identity check, so ExistingApplicationPool is set whatever
            // identity type is chosen.
            Configuration.ExistingApplicationPool = helper.ApplicationPoolExists(Configuration.ApplicationPoolName);

            // Verify AppPool User and Password requirements
            if (Arguments.AppPoolIdentityType != ProcessModelIdentityType.SpecificUser)
                return true;

            if (string.IsNullOrEmpty(Arguments.AppPoolUserName))
            {
                LogError($"When application pool indentity type is {Enum.GetName(typeof(ProcessModelIdentityType), ProcessModelIdentityType.SpecificUser)}, the app pool username is mandatory.");
                return false;
            }
            // A username containing '$', such as "svc$", passes with a blank password. Any other
            // username needs a non-whitespace password.
            if (!Arguments.AppPoolUserName.Contains('$') && string.IsNullOrWhiteSpace(Arguments.AppPoolPassword))
            {
                LogError($"When application pool indentity type is {Enum.GetName(typeof(ProcessModelIdentityType), ProcessModelIdentityType.SpecificUser)}, the app pool password is mandatory.");
                return false;
            }
            return true;
        }
    }
}

/*
 * Runs the install argument checks against one InstallConfiguration and reports whether all of
 * them passed. The eight common checks are listed first. Then either the IIS-only checks (web
 * application name, application pool) or the Kestrel-only checks (instance name, port) are
 * appended, chosen by IsKestrelInstallation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
    public class InstallValidation
    {
        public InstallValidation(InstallConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        private InstallConfiguration Configuration { get; }

        public bool ValidateArguments()
        {
            var validationList = new List<Func<bool>>()
            {
                // Common validation
                new DatabaseConnections(this.Configuration).Validate,
                new RequiredArguments(this.Configuration).Validate,
                new AccessUris(this.Configuration).Validate,
                new InstallationSource(this.Configuration).Validate,
                new SchedulerServiceInformation(this.Configuration).Validate,
                new CheckWritePermission(this.Configuration).Validate,
                new IsSqlMigrationAndHasSecurityProvider(this.Configuration).Validate,
                new InstallationPath(this.Configuration).Validate

            };

            // IIS Installation only validation
            if (!Configuration.IsKestrelInstallation)
            {
                validationList.Add(new WebApplicationName(this.Configuration).Validate);
                validationList.Add(new ApplicationPool(this.Configuration).Validate);
            }

            // Kestrel Only validation
            if (Configuration.IsKestrelInstallation)
            {
                validationList.Add(new InstanceName(this.Configuration).Validate);
                validationList.Add(new Port(this.Configuration).Validate);
            }
            // All stops at the first false, so later checks neither run nor log. Order therefore
            // matters: for example, ApplicationPool records ExistingApplicationPool only when
            // every earlier check has passed.
            return validationList.All(validate => validate.Invoke());
        }
    }
}

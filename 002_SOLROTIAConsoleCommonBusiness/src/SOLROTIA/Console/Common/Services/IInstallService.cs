using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using System;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.PreInstallCheck;

namespace SOLROTIA.Console.Common.Services
{
    /// <summary>
    /// Factories for install steps that are run by the install action chain.
    /// </summary>
    public interface IInstallService
    {
        /// <summary>
        /// Create a new ANCM step
        /// </summary>
        /// <param name="configuration">Configuration</param>
        /// <returns><see cref="TaskChainStep{IActionConfiguration}"/></returns>
        TaskChainStep<IActionConfiguration> NewInstallAncmStep(IActionConfiguration configuration);

        /// <summary>
        /// Create a new SQL Server console step.
        /// </summary>
        /// <param name="configuration"><see cref="InstallConfiguration"/></param>
        /// <returns><see cref="InstallStep"/></returns>
        InstallStep NewInstallSqlExpressStep(InstallConfiguration configuration);
    }

}

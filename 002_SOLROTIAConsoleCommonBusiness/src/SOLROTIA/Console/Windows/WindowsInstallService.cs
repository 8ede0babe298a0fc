using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Services;

namespace SOLROTIA.Console.Windows
{
    public class WindowsInstallService : IInstallService
    {
        public TaskChainStep<IActionConfiguration> NewInstallAncmStep(IActionConfiguration configuration)
        {
            return new CheckAspNetCoreModuleStep(configuration);
        }

        public InstallStep NewInstallSqlExpressStep(InstallConfiguration configuration)
        {
            return new InstallSqlExpressStep(configuration);
        }
    }
}

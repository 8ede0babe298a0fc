using Microsoft.Win32;
using SOLROTIA.Console.Common.Business.Action;

namespace SOLROTIA.Console.Windows
{
    /// <summary>
    /// Looks for the ASP.NET Core Module V2, which the ASP.NET Core Hosting Bundle registers. The
    /// console does not install the bundle: a missing module is reported as a warning and the chain
    /// goes on, since a server run by Kestrel as a Windows service does not load the IIS module.
    /// </summary>
    public class CheckAspNetCoreModuleStep : TaskChainStep<IActionConfiguration>
    {
        private const string ModuleKey = @"SOFTWARE\Microsoft\IIS Extensions\IIS AspNetCore Module V2";

        public CheckAspNetCoreModuleStep(IActionConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Checking the ASP.NET Core Module...");

            using (var key = Registry.LocalMachine.OpenSubKey(ModuleKey))
            {
                var version = key?.GetValue("Version") as string;
                if (version == null)
                {
                    LogWarning("The ASP.NET Core Module V2 is not registered. Install the ASP.NET Core Hosting Bundle if the server is to be hosted by IIS.");
                    return true;
                }

                LogInfo($"ASP.NET Core Module V2 {version} found.");
            }

            LogDone();
            return true;
        }
    }
}

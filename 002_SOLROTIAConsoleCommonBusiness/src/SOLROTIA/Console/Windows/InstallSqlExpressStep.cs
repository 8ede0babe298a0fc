using SOLROTIA.Console.Common.Business.Action.Server.Install;

namespace SOLROTIA.Console.Windows
{
    /// <summary>
    /// Runs only when the arguments ask for a local SQL Server Express. This console has no SQL
    /// Server Express setup to run, so such an install stops here with an error naming what to do.
    /// </summary>
    public class InstallSqlExpressStep : InstallStep
    {
        public InstallSqlExpressStep(InstallConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            if (!Configuration.InstallArguments.InstallSqlExpress)
            {
                return true;
            }

            LogError("No SQL Server was found on this computer and SQL Server Express cannot be installed by this console. Install SQL Server first, or give the host of an existing database server.");
            return false;
        }
    }
}

using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.GetVersion
{
    /// <summary>
    /// The database to read from, and where the version read is handed.
    /// </summary>
    public class GetVersionConfiguration : BaseDatabaseConfiguration<DatabaseArguments>
    {
        public GetVersionConfiguration(DatabaseArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        public Action<int> GetVersionCallBack { get; set; }
    }
}

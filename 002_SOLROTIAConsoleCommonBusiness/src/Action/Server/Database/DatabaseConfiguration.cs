/*
 * Binds the shared database configuration to plain DatabaseArguments, giving database steps and
 * actions one concrete configuration type.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database
{
    public class DatabaseConfiguration : BaseDatabaseConfiguration<DatabaseArguments>
    {
        public DatabaseConfiguration(DatabaseArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }
    }
}

/*
 * Database configuration typed to SaveSchemaArguments, which supply the file name that the schema
 * export writes to.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.SaveSchema;

public class SaveSchemaConfiguration : BaseDatabaseConfiguration<SaveSchemaArguments>
{
    public SaveSchemaConfiguration(SaveSchemaArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }
}

/*
 * Groups the Daldevel Server database commands under "db": create, update, get-version, and the
 * migrate, export and import commands.
 */
using SOLROTIA.Console.CLI.Command.Server.Database;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    class DatabaseCommandSet : BaseSOLROTIACommandSet
    {
        public DatabaseCommandSet() : base("db")
        {
            Add(new CreateDatabaseCommand());
            Add(new UpdateDatabaseCommand());
            Add(new GetVersionCommand());
            Add(new MigrateDatabaseCommand());
            Add(new ExportDatabaseCommand());
            Add(new ImportDatabaseCommand());
        }
    }
}

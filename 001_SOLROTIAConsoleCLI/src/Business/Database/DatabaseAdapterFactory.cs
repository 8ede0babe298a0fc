/*
 * Hands out database adapters; every call builds a new SQL Server adapter for the given connection
 * string.
 */
namespace SOLROTIA.Console.CLI.Business.Database
{
    static class DatabaseAdapterFactory
    {
        public static IDatabaseAdapter GetDatabaseAdapter(string connectionString)
        {
            return new SqlDatabaseAdapter(connectionString);
        }
    }
}

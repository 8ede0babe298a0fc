/*
 * Exports the database schema to the file named in the arguments. It first tests the connection
 * through the configuration's adapter, then asks the adapter for the schema text. That request
 * passes the assembly version and, only when the instance's console connection string is valid,
 * the instance name and version. The process-wide SQL command timeout is raised for the export and
 * restored afterwards.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.SaveSchema;

public class SaveSchemaAction : IConsoleAction
{
    private readonly SaveSchemaConfiguration configuration;

    public SaveSchemaAction(SaveSchemaConfiguration configuration)
    {
        this.configuration = configuration;
    }

    public bool Execute()
    {
        IDatabaseAdapter adapter;
        
        // The failure has already been logged inside the test, so the method only returns false
        // here.
        if (!TestDatabaseConnection(out adapter))
        {
            return false;
        }


        configuration.Logger.LogInfo("Exporting Schema...");
        try
        {
            var instanceInformation = configuration.CurrentInstanceInformation;

            // The previous timeout is saved so the finally block can restore it even if the export
            // or the file write throws.
            var oldtimeOut = SqlClientUtils.DefaultSqlCommandTimeout;
            try
            {
                // Sets the process-wide default command timeout to 600 for the duration of the
                // export only.
                SqlClientUtils.DefaultSqlCommandTimeout = 600;

                // When the console connection string is not valid, the instance name and version
                // are passed as null, so the schema omits them.
                string schema = adapter.GetSchema(AssemblyHelper.AssemblyVersion.ToString(), instanceInformation.IsConsoleConnectionStringValid ? instanceInformation.Name : null, instanceInformation.IsConsoleConnectionStringValid ? instanceInformation.Version : null, instanceInformation.DatabaseUpdateScriptsPath);

                // WriteAllText replaces any existing file at this path.
                File.WriteAllText(configuration.Arguments.FileName, schema);
            }
            finally
            {
                SqlClientUtils.DefaultSqlCommandTimeout = oldtimeOut;
            }
        }
        catch (Exception e)
        {
            configuration.Logger.LogError(e);
            return false;
        }

        configuration.Logger.LogInfo($"Schema exported...");
        return true;
    }

    /// <summary>
    /// The adapter is assigned even when the test fails, because an out parameter must be set on
    /// every return path.
    /// </summary>
    private bool TestDatabaseConnection(out IDatabaseAdapter adapter)
    {
        configuration.Logger.LogInfo("Testing database connection...");
        adapter = configuration.ActionDatabaseAdapter;
        if (!adapter.TestConnection())
        {
            configuration.Logger.LogError("Database connection failed.");
            return false;
        }

        return true;
    }
}

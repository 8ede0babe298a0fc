using Npgsql;
using System;
using System.Data.Common;
using System.Globalization;

namespace SOLROTIA.Console.Common.Business.Database
{
    public static class PostgreSqlClient
    {
        /// <summary>
        /// Runs once before the first member of this class is used, so the switch is set before
        /// these helpers open any connection.
        /// </summary>
        static PostgreSqlClient()
        {
            // Keeps Npgsql's legacy DateTime and timestamp handling, so existing date values are
            // read and written the same way.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", isEnabled: true);
        }

        public static NpgsqlConnection CreateConnection(string connectionString)
        {
            NpgsqlConnectionStringBuilder csb = new(connectionString);
            // A search path given in the connection string is kept; only a missing one is set, so
            // unqualified names look in dbo first and then public.
            if (string.IsNullOrEmpty(csb.SearchPath))
            {
                csb.SearchPath = "dbo,public";
            }
            return new NpgsqlConnection(csb.ConnectionString);
        }

        /// <summary>
        /// Checks if the connection string is for a PostgreSQL database
        /// </summary>
        /// <param name="connectionString">The connection string to check</param>
        /// <returns>True if the connection string is for a PostgreSQL database, false otherwise</returns>
        public static bool IsPostgreSqlConnectionString(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;
                
            try
            {
                // For PostgreSQL strings, check if it contains the Host parameter
                // which is a typical PostgreSQL connection string parameter
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                // Only the presence of a Host key decides the engine; a string that cannot be
                // parsed counts as not PostgreSQL.
                return builder.ContainsKey("Host");
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Normalizes parameter values for PostgreSQL compatibility
        /// </summary>
        /// <param name="value">The original parameter value</param>
        /// <returns>Normalized value compatible with PostgreSQL/Npgsql</returns>
        public static object NormalizeParameterValue(object? value)
        {
            // Enums are sent as their underlying integer, and null becomes DBNull.Value, so
            // parameters never carry a raw enum or null.
            if (value is Enum)
                return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
                
            return value ?? DBNull.Value;
        }
    }
}

/*
 * Turns install arguments, raw connection strings or a SqlConnectionStringBuilder into
 * ConnectionStringParameters, and turns those parameters back into an engine-specific connection
 * string. Creating parameters dispatches on the argument's runtime type, while building a string
 * dispatches on Engine to the matching adapter or client. The InstallArguments overload adds
 * credential overrides and SQL Express encryption on top of the arguments' own conversion.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Database
{
    public static class ConnectionStringFactory
    {
        /// <summary>
        /// Any engine other than PostgreSQL or SQLite falls through to the SQL Server adapter,
        /// including values outside the enum.
        /// </summary>
        public static string BuildConnectionString(ConnectionStringParameters parameters)
        {
            return parameters.Engine switch
            {
                DatabaseEngine.PostgreSql => PostgreSqlDatabaseAdapter.GetConnectionString(parameters),
                DatabaseEngine.Sqlite => SqliteClient.GetConnectionString(parameters),
                _ => SqlDatabaseAdapter.GetConnectionString(parameters)
            };
        }

        /// <summary>
        /// A string is parsed as a connection string of whichever engine it looks like. Null or any
        /// other type yields a fresh parameter set that holds only the property defaults, such as
        /// MaxPoolSize 100 and Timeout 15. A caller whose argument is statically typed as
        /// InstallArguments binds to the more specific overload below instead.
        /// </summary>
        public static ConnectionStringParameters CreateConnectionStringParameters(object? argument)
        {
            return argument switch
            {
                InstallArguments args => args.ToConnectionStringParameters(),
                InstallSchedulerStandaloneArguments schedulerArgs => schedulerArgs.ToConnectionStringParameters(),
                string sqlConnectionString => ConnectionStringParameters.FromSqlConnectionString(sqlConnectionString),
                _ => new ConnectionStringParameters()
            };
        }

        /// <summary>
        /// Factory helper to create connection string parameters from InstallArguments without object casting.
        /// </summary>
        public static ConnectionStringParameters CreateConnectionStringParameters(InstallArguments arguments, string? username = null, string? password = null)
        {
            var parameters = arguments.ToConnectionStringParameters();
            
            // Null, empty or whitespace-only credentials are ignored, so the values from the
            // arguments' own conversion are kept.
            if (!string.IsNullOrWhiteSpace(username))
                parameters.UserId = username;
            if (!string.IsNullOrWhiteSpace(password))
                parameters.Password = password;
            
            // Use an encrypted connection that trusts the server certificate for SQL Express
            if (arguments.InstallSqlExpress)
            {
                // When InstallSqlExpress is false, both flags keep the values that
                // ToConnectionStringParameters produced.
                parameters.EncryptedConnection = true;
                parameters.TrustServerCertificate = true;
            }
            
            return parameters;
        }

        /// <summary>
        /// Copies the SQL Server builder values one to one, and both encryption properties come
        /// from the same Encrypt option. Engine is not assigned, so it keeps its default.
        /// FailoverPartner and CustomSqlProperties become empty rather than null.
        /// </summary>
        public static ConnectionStringParameters CreateConnectionStringParametersFromBuilder(
            SqlConnectionStringBuilder builder, List<string>? customSqlProperties = null)
        {
            return new ConnectionStringParameters
            {
                Host = builder.DataSource,
                UserId = builder.UserID,
                Password = builder.Password,
                Database = builder.InitialCatalog,
                IntegratedSecurity = builder.IntegratedSecurity,
                FailoverPartner = builder.FailoverPartner ?? string.Empty,
                MaxPoolSize = builder.MaxPoolSize,
                MinPoolSize = builder.MinPoolSize,
                RetryCount = builder.ConnectRetryCount,
                RetryInterval = builder.ConnectRetryInterval,
                Timeout = builder.ConnectTimeout,
                TrustServerCertificate = builder.TrustServerCertificate,
                EncryptedConnection = builder.Encrypt,
                SqlServerEncryption = builder.Encrypt,
                CustomSqlProperties = customSqlProperties ?? new List<string>()
            };
        }
    }
}

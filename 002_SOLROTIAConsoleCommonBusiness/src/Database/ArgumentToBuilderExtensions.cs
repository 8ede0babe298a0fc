/*
 * Converts parsed install arguments into connection settings, either the generic
 * ConnectionStringParameters used across engines or a SQL Server SqlConnectionStringBuilder. Each
 * of the two argument types has its own overload of each conversion. The InstallArguments
 * overloads fill absent values with fixed defaults, while the InstallSchedulerStandaloneArguments
 * overloads pass pool, retry and timeout values through unchanged. Missing text values become
 * empty strings, except host and database name in the SQL builders.
 */
using Microsoft.Data.SqlClient;
using SOLROTIA.Console.Common.Business.Argument;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Database
{
    public static class ArgumentToBuilderExtensions
    {
        /// <summary>
        /// Fills every field from the arguments and replaces each absent value with a default: 100
        /// max pool, 0 min pool, 1 retry, 1 retry interval, 15 timeout, and false for certificate
        /// trust and encryption. For example, a null DatabaseMaxPoolSize yields MaxPoolSize 100.
        /// CustomSqlProperties is copied into a new list, or becomes an empty list when absent.
        /// </summary>
        public static ConnectionStringParameters ToConnectionStringParameters(this InstallArguments arguments)
        {
            var parameters = new ConnectionStringParameters
            {
                Engine = arguments.DatabaseType,
                PostgreSqlSslMode = arguments.PostgreSqlSslMode,
                FilePath = arguments.DatabaseFile,
                Host = arguments.DatabaseHost ?? string.Empty,
                Database = arguments.DatabaseName ?? string.Empty,
                UserId = arguments.DatabaseUserName ?? string.Empty,
                Password = arguments.DatabasePassword ?? string.Empty,
                IntegratedSecurity = arguments.DatabaseIntegratedSecurity,
                FailoverPartner = arguments.DatabaseFailoverPartner ?? string.Empty,
                MaxPoolSize = arguments.DatabaseMaxPoolSize ?? 100,
                MinPoolSize = arguments.DatabaseMinPoolSize ?? 0,
                RetryCount = arguments.DatabaseRetryCount ?? 1,
                RetryInterval = arguments.DatabaseRetryInterval ?? 1,
                Timeout = arguments.DatabaseConnectionTimeout ?? 15,
                TrustServerCertificate = arguments.DatabaseTrustServerCertificate ?? false,
                EncryptedConnection = arguments.DatabaseUseEncryptedConnection ?? false,
                CustomSqlProperties = arguments.CustomSqlProperties?.ToList() ?? []
            };

            // Port is set only when given, so otherwise ConnectionStringParameters keeps its own
            // initial value.
            if (arguments.DatabasePort.HasValue)
            {
                parameters.Port = arguments.DatabasePort.Value;
            }

            return parameters;
        }

        /// <summary>
        /// Unlike the InstallArguments overload, this one copies pool, retry and timeout values as
        /// they are, with no fallback. It sets neither PostgreSqlSslMode nor Port.
        /// </summary>
        public static ConnectionStringParameters ToConnectionStringParameters(this InstallSchedulerStandaloneArguments arguments)
        {
            return new ConnectionStringParameters
            {
                Engine = arguments.DatabaseType,
                FilePath = arguments.DatabaseFile,
                Host = arguments.DatabaseHost ?? string.Empty,
                Database = arguments.DatabaseName ?? string.Empty,
                UserId = arguments.DatabaseUserName ?? string.Empty,
                Password = arguments.DatabasePassword ?? string.Empty,
                IntegratedSecurity = arguments.DatabaseIntegratedSecurity,
                FailoverPartner = arguments.DatabaseFailoverPartner ?? string.Empty,
                MaxPoolSize = arguments.DatabaseMaxPoolSize,
                MinPoolSize = arguments.DatabaseMinPoolSize,
                RetryCount = arguments.DatabaseRetryCount,
                RetryInterval = arguments.DatabaseRetryInterval,
                Timeout = arguments.DatabaseConnectionTimeout,
                TrustServerCertificate = arguments.DatabaseTrustServerCertificate ?? false,
                EncryptedConnection = arguments.DatabaseUseEncryptedConnection ?? false,
                CustomSqlProperties = arguments.CustomSqlProperties?.ToList() ?? []
            };
        }
        /// <summary>
        /// Builds a SQL Server builder directly. DataSource and InitialCatalog take the arguments
        /// as they are, with no empty-string fallback. The numeric defaults match the
        /// ToConnectionStringParameters overload above, so both paths agree when values are absent.
        /// </summary>
        public static SqlConnectionStringBuilder ToSqlConnectionStringBuilder(this InstallArguments arguments)
        {
            return new SqlConnectionStringBuilder
            {
                DataSource = arguments.DatabaseHost,
                InitialCatalog = arguments.DatabaseName,
                UserID = arguments.DatabaseUserName ?? string.Empty,
                Password = arguments.DatabasePassword ?? string.Empty,
                IntegratedSecurity = arguments.DatabaseIntegratedSecurity,
                Encrypt = (SqlConnectionEncryptOption)(arguments.DatabaseUseEncryptedConnection ?? false),
                TrustServerCertificate = arguments.DatabaseTrustServerCertificate ?? false,
                FailoverPartner = arguments.DatabaseFailoverPartner ?? string.Empty,
                MaxPoolSize = arguments.DatabaseMaxPoolSize ?? 100,
                MinPoolSize = arguments.DatabaseMinPoolSize ?? 0,
                ConnectRetryCount = arguments.DatabaseRetryCount ?? 1,
                ConnectRetryInterval = arguments.DatabaseRetryInterval ?? 1,
                ConnectTimeout = arguments.DatabaseConnectionTimeout ?? 15
            };
        }

        /// <summary>
        /// Same mapping as the InstallArguments builder, except that pool, retry and timeout values
        /// are copied without defaults.
        /// </summary>
        public static SqlConnectionStringBuilder ToSqlConnectionStringBuilder(this InstallSchedulerStandaloneArguments arguments)
        {
            return new SqlConnectionStringBuilder
            {
                DataSource = arguments.DatabaseHost,
                InitialCatalog = arguments.DatabaseName,
                UserID = arguments.DatabaseUserName ?? string.Empty,
                Password = arguments.DatabasePassword ?? string.Empty,
                IntegratedSecurity = arguments.DatabaseIntegratedSecurity,
                Encrypt = (SqlConnectionEncryptOption)(arguments.DatabaseUseEncryptedConnection ?? false),
                TrustServerCertificate = arguments.DatabaseTrustServerCertificate ?? false,
                FailoverPartner = arguments.DatabaseFailoverPartner ?? string.Empty,
                MaxPoolSize = arguments.DatabaseMaxPoolSize,
                MinPoolSize = arguments.DatabaseMinPoolSize,
                ConnectRetryCount = arguments.DatabaseRetryCount,
                ConnectRetryInterval = arguments.DatabaseRetryInterval,
                ConnectTimeout = arguments.DatabaseConnectionTimeout
            };
        }
    }
}

/*
 * Creates the database adapter that server actions use, building it the first time it is read and
 * reusing it after that. Connection parameters are taken whole from
 * Arguments.ConnectionStringParameters when that is set. Otherwise they start from the current
 * instance's console connection string, or from defaults when no path is given, and each
 * individual argument that is set overrides the matching value. Any argument changes must be made
 * before ActionDatabaseAdapter is first read, because later changes do not reach the cached
 * adapter.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database
{
    public class BaseDatabaseConfiguration<T> : SOLROTIAServerConfiguration<T> where T : DatabaseArguments
    {
        /// <summary>
        /// Built at most once, so every step and action sharing this configuration works through
        /// the same adapter instance.
        /// </summary>
        private readonly Lazy<IDatabaseAdapter> actionDatabaseAdapter;

        protected BaseDatabaseConfiguration(T arguments, ILogger logger) : base(arguments, logger)
        {
            // Parsing the connection string and creating the adapter both happen inside the
            // lambda, so nothing runs until ActionDatabaseAdapter is read.
            actionDatabaseAdapter = new Lazy<IDatabaseAdapter>(() => DatabaseAdapterFactory.GetDatabaseAdapter(ConnectionStringFactory.BuildConnectionString(GetConnectionStringParameters()), Logger));
        }

        public IDatabaseAdapter ActionDatabaseAdapter { get { return actionDatabaseAdapter.Value; } }

        /// <summary>
        /// Overlays the arguments on base parameters: a non-null argument wins and a null one keeps
        /// the base value. For example, with a base Port of 5432 and a null Arguments.Port the
        /// result keeps 5432, while Arguments.Host "db2" replaces the base host.
        /// </summary>
        private ConnectionStringParameters ApplyArguments(ConnectionStringParameters parameters)
        {
            // The assignments below go to the clone rather than to the parameters passed in.
            ConnectionStringParameters newParameters = parameters.Clone();

            newParameters.Database = Arguments.Database ?? parameters.Database;
            newParameters.FilePath = Arguments.DatabaseFile ?? parameters.FilePath;
            newParameters.EncryptedConnection = Arguments.EncryptedConnection ?? parameters.EncryptedConnection;
            newParameters.FailoverPartner = Arguments.FailoverPartner ?? parameters.FailoverPartner;
            newParameters.Host = Arguments.Host ?? parameters.Host;
            newParameters.IntegratedSecurity = Arguments.IntegratedSecurity ?? parameters.IntegratedSecurity;
            newParameters.Engine = Arguments.DatabaseType ?? parameters.Engine;
            newParameters.MaxPoolSize = Arguments.MaxPoolSize ?? parameters.MaxPoolSize;
            newParameters.MinPoolSize = Arguments.MinPoolSize ?? parameters.MinPoolSize;
            newParameters.Password = Arguments.Password ?? parameters.Password;
            newParameters.Port = Arguments.Port ?? parameters.Port;
            newParameters.RetryCount = Arguments.RetryCount ?? parameters.RetryCount;
            newParameters.RetryInterval = Arguments.RetryInterval ?? parameters.RetryInterval;
            newParameters.Timeout = Arguments.Timeout ?? parameters.Timeout;
            newParameters.TrustServerCertificate = Arguments.TrustServerCertificate ?? parameters.TrustServerCertificate;
            newParameters.UserId = Arguments.UserId ?? parameters.UserId;

            return newParameters;
        }

        private ConnectionStringParameters GetConnectionStringParameters()
        {
            // A complete parameter set in the arguments is used as is, so the individual overrides
            // in ApplyArguments are not applied to it.
            return Arguments.ConnectionStringParameters is not null
                ? Arguments.ConnectionStringParameters
                : ApplyArguments(GetInstanceConnectionParameters());
        }

        private ConnectionStringParameters GetInstanceConnectionParameters()
        {
            // With no path there is no instance connection string to read, so the overrides start
            // from a default parameter object.
            if (string.IsNullOrWhiteSpace(Arguments.SOLROTIAPath))
            {
                return new ConnectionStringParameters();
            }

            return ConnectionStringParameters.FromSqlConnectionString(CurrentInstanceInformation.ConsoleConnectionString);
        }
    }
}

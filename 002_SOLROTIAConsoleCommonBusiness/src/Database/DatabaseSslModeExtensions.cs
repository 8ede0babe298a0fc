using Npgsql;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Extension methods for DatabaseSslMode conversions
    /// </summary>
    public static class DatabaseSslModeExtensions
    {
        /// <summary>
        /// Converts DatabaseSslMode to NpgsqlSslMode for PostgreSQL connections
        /// </summary>
        /// <param name="sslMode">The database SSL mode</param>
        /// <returns>The corresponding Npgsql SSL mode</returns>
        public static SslMode ToNpgsqlSslMode(this DatabaseSslMode sslMode)
        {
            // The two conversions map the same six modes one to one, so a round trip keeps the
            // mode; any other value falls back to Prefer in both directions.
            return sslMode switch
            {
                DatabaseSslMode.Disable => SslMode.Disable,
                DatabaseSslMode.Allow => SslMode.Allow,
                DatabaseSslMode.Prefer => SslMode.Prefer,
                DatabaseSslMode.Require => SslMode.Require,
                DatabaseSslMode.VerifyCA => SslMode.VerifyCA,
                DatabaseSslMode.VerifyFull => SslMode.VerifyFull,
                _ => SslMode.Prefer
            };
        }
        
        /// <summary>
        /// Converts NpgsqlSslMode to DatabaseSslMode
        /// </summary>
        /// <param name="sslMode">The Npgsql SSL mode</param>
        /// <returns>The corresponding database SSL mode</returns>
        public static DatabaseSslMode ToDatabaseSslMode(this SslMode sslMode)
        {
            // Any Npgsql mode with no match here, for example one added in a later Npgsql version,
            // becomes Prefer, which is also the default for PostgreSqlSslMode.
            return sslMode switch
            {
                SslMode.Disable => DatabaseSslMode.Disable,
                SslMode.Allow => DatabaseSslMode.Allow,
                SslMode.Prefer => DatabaseSslMode.Prefer,
                SslMode.Require => DatabaseSslMode.Require,
                SslMode.VerifyCA => DatabaseSslMode.VerifyCA,
                SslMode.VerifyFull => DatabaseSslMode.VerifyFull,
                _ => DatabaseSslMode.Prefer
            };
        }
    }
}

namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// SSL mode of a PostgreSQL connection, one value for each Npgsql mode.
    /// </summary>
    public enum DatabaseSslMode
    {
        Disable,
        Allow,
        Prefer,
        Require,
        VerifyCA,
        VerifyFull
    }
}

using System;

namespace SOLROTIA.Common.Exceptions
{
    /// <summary>
    /// represents client databases failing an integrity check.
    /// </summary>
    public class CorruptClientDatabaseException : Exception
    {
        /// <summary>
        /// Lets handlers tell which client database failed its integrity check.
        /// </summary>
        public readonly Type DatabaseType;
        public CorruptClientDatabaseException(Type type)
            : base("Corrupt client database exception.")
        {
            DatabaseType = type;
        }
    }
}

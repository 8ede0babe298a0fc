/*
 * Exception for a database that cannot be opened; its message includes the database path.
 */
using System;

namespace SOLROTIA.Common.Exceptions
{
	public class DatabaseIntegrityException : Exception
    {
        public DatabaseIntegrityException( string databasePath ) :
            base( String.Format( "Unable to open database {0}", databasePath) )
        { }

    }
}

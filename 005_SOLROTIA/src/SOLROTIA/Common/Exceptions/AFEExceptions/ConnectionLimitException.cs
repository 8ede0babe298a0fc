/*
 * Parameterless exception with a fixed message that the connection limit was reached.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class ConnectionLimitException : Exception
    {
        public ConnectionLimitException()
            : base("Connection limit has been reached, try again later.")
        {
        }
    }
}

/*
 * Parameterless exception for a server that did not answer in time; its fixed message, joined from
 * three string literals, says the client may repeat the request unchanged.
 */
using System;

namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class ServerRequestTimeoutException : Exception
    {
        public ServerRequestTimeoutException()
            : base("The server could not produce a response within a suitable amount of time, for example, if it could not " 
            +"determine the location of the user in time.  The client MAY repeat the request without modifications at"
            + "any later time.")
        {
        }
    }
}

/*
 * Parameterless exception with a fixed message that the user is not logged onto the SIP server.
 */
using System;

namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class UserUnavailableException : Exception
    {
        public UserUnavailableException()
            : base("User is not logged onto the SIP server to initiate a connection.")
        {
        }
    }
}

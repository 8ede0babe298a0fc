/*
 * Parameterless exception with a fixed message that resetting the timeout after a connection
 * opened failed.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class ResetTimeoutFailureException : Exception
    {
        public ResetTimeoutFailureException()
            : base("Unable to reset timeout after connection has opened.")
        {
        }
    }
}

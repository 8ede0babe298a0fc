/*
 * Parameterless exception whose fixed message says the ICE check failed and the connection should
 * be retried.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class ICECheckFailureException : Exception
    {
        public ICECheckFailureException()
            : base("Ice check has failed, retry the connection.")
        {
        }
    }
}

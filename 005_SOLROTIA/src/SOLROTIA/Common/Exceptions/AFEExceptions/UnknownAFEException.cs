/*
 * Parameterless exception with a generic fixed message for AFE errors of unknown cause.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{

    public class UnknownAFEException : Exception
    {
        public UnknownAFEException()
            : base("Unknown AFE exception.")
        {
        }
    }

}

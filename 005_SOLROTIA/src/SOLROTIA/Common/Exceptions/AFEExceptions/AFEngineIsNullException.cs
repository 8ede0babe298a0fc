/*
 * Parameterless exception whose fixed message states that the AF engine is null.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class AFEngineIsNullException : Exception
    {
        public AFEngineIsNullException()
            : base("The AF engine is null.")
        {
        }
    }
}

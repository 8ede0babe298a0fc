/*
 * Exception with a fixed message saying the AF engine was not initialized properly.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class AFEngineIsNotInitializedException : Exception
    {
        public AFEngineIsNotInitializedException()
            : base("AF engine was not initialized properly.")
        {
        }
    }
}

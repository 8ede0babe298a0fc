/*
 * Parameterless marker exception that adds no message or data.
 */
using System;

namespace SOLROTIA.Common.Exceptions
{
    public class NullStorageNameException : Exception
    {
        public NullStorageNameException()
        {
        }
    }
}

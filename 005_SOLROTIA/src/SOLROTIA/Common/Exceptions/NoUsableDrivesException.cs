/*
 * Exception without a message or data of its own, told apart by type alone.
 */
using System;
namespace SOLROTIA.Common.Exceptions
{
    public class NoUsableDrivesException : Exception
    {
        public NoUsableDrivesException()
        {
        }
    }
}

/*
 * Parameterless exception with a fixed message that the DUM was not instantiated.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class DUMIsNullException : Exception
    {
        public DUMIsNullException()
            : base("The Dialog usage manager(DUM) wasn't instantiated.")
        {
        }
    }
}

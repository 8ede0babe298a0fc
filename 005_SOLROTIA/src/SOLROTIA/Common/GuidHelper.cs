/*
 * Reports whether a string parses as a GUID; any exception from the Guid constructor, including
 * one for null, gives false.
 */
using System;

namespace SOLROTIA.Common
{
    public static class GuidHelper
    {
        public static bool IsGuid(string expression)
        {
            try
            {
                new Guid(expression);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

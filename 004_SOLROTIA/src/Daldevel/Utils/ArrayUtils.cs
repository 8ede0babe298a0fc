using System;


namespace Daldevel.Utils
{
    internal static class ArrayUtils
    {
        public static bool IsNullOrEmpty(Array array)
        {
            return (array == null) || array.Length == 0;
        }

        public static bool IsNullOrEmpty<T>(T[] array)
        {
            return (array == null) || array.Length == 0;
        }
    }
}

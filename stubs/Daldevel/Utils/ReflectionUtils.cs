// Stand-in for the maker's library (Daldevel.Utils): reading a field of an object by its name.
using System.Reflection;

namespace Daldevel.Utils
{
    public static class ReflectionUtils
    {
        /// <summary>
        /// The value of the named instance field of the object or of one of its base types, public or
        /// not when includeNonPublic is set; null when there is no such field.
        /// </summary>
        public static object ReadFieldValue(object instance, string fieldName, bool includeNonPublic)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | (includeNonPublic ? BindingFlags.NonPublic : 0);
            for (var type = instance?.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(fieldName, flags);
                if (field != null)
                {
                    return field.GetValue(instance);
                }
            }

            return null;
        }
    }
}

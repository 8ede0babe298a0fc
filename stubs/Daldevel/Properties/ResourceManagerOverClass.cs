// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Properties): the ResourceManager behind each
// resource class, answering a resource name with the text of the class's property of that name (null when none).
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Daldevel.RemoteDesktopManager.Properties
{
    internal sealed class ResourceManagerOverClass : ResourceManager
    {
        private readonly Type resourceClass;

        public ResourceManagerOverClass(Type resourceClass)
        {
            this.resourceClass = resourceClass;
        }

        public override string GetString(string name) => GetString(name, null);

        public override string GetString(string name, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var property = resourceClass.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
            return property?.PropertyType == typeof(string) ? (string)property.GetValue(null) : null;
        }
    }
}

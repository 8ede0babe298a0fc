// Stand-in for System.Management's WMI queries on Win32_Service, answered from the same registry service store as ServiceController.
using System.Collections;
using System.ServiceProcess;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// A WQL query of the form "select p1, p2 from Win32_Service [where Name = 'value']".
    /// </summary>
    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count => objects.Count;

        public void Dispose()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Wql = new Regex(
            @"^\s*select\s+(?<properties>.+?)\s+from\s+(?<class>\w+)(\s+where\s+(?<key>\w+)\s*=\s*'(?<value>(?:[^'\\]|\\.)*)')?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Only Win32_Service is known, filtered by at most one "property = 'value'" condition, in
        /// which "\\" and "\'" stand for a backslash and a quote.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var match = Wql.Match(query.QueryString);
            if (!match.Success || !match.Groups["class"].Value.Equals(ManagementObject.ServiceClass, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("This WMI stand-in answers only \"select … from Win32_Service [where Property = 'value']\": " + query.QueryString);
            }

            var key = match.Groups["key"].Success ? match.Groups["key"].Value : null;
            var value = Regex.Replace(match.Groups["value"].Value, @"\\(.)", "$1");
            var found = ServiceStore.Names()
                .Select(ManagementObject.ReadService)
                .Where(o => o != null && (key == null || string.Equals(Convert.ToString(o[key]), value, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            return new ManagementObjectCollection(found);
        }
    }

    /// <summary>
    /// A Win32_Service instance: its properties are read from the service's registry key when the
    /// object is made, and its methods change that key.
    /// </summary>
    public class ManagementObject : IDisposable
    {
        internal const string ServiceClass = "Win32_Service";

        private static readonly Regex ServicePath = new Regex(@"^(.*:)?Win32_Service\.Name\s*=\s*[""'](?<name>.*)[""']$", RegexOptions.IgnoreCase);

        private static readonly string[] StartModes = { "Boot", "System", "Auto", "Manual", "Disabled" };

        private readonly Dictionary<string, object> properties;

        private ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// The path must be "Win32_Service.Name='service name'".
        /// </summary>
        public ManagementObject(ManagementPath path)
        {
            var match = ServicePath.Match(path.Path);
            if (!match.Success)
            {
                throw new NotSupportedException("This WMI stand-in knows only Win32_Service.Name='…' paths: " + path.Path);
            }

            properties = ReadService(match.Groups["name"].Value)?.properties ?? throw new InvalidOperationException("Not found");
        }

        public object this[string propertyName] => properties.TryGetValue(propertyName, out var value) ? value : throw new ArgumentException("Not found: " + propertyName);

        public void Dispose()
        {
        }

        /// <summary>
        /// Supports Win32_Service.Change (DisplayName, PathName, ServiceType, ErrorControl,
        /// StartMode, DesktopInteract, StartName, StartPassword, …; null leaves a setting as it is)
        /// and ChangeStartMode (StartMode). Returns 0 on success, as WMI does; 21 for an invalid
        /// start mode. The start password is not kept.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            var name = (string)properties["Name"];
            using var key = ServiceStore.Open(name, true) ?? throw new InvalidOperationException("Not found");
            object Arg(int index) => args != null && args.Length > index ? args[index] : null;

            switch (methodName)
            {
                case "Change":
                    if (Arg(0) is string displayName)
                    {
                        key.SetValue("DisplayName", displayName);
                    }

                    if (Arg(1) is string pathName)
                    {
                        key.SetValue("ImagePath", pathName, Microsoft.Win32.RegistryValueKind.ExpandString);
                    }

                    if (Arg(4) is string changeMode && !SetStartMode(key, changeMode))
                    {
                        return 21u;
                    }

                    if (Arg(6) is string startName)
                    {
                        key.SetValue("ObjectName", startName);
                    }

                    break;
                case "ChangeStartMode":
                    if (!SetStartMode(key, Arg(0) as string))
                    {
                        return 21u;
                    }

                    break;
                default:
                    throw new NotSupportedException("This WMI stand-in does not support Win32_Service." + methodName);
            }

            key.Flush();
            var fresh = ReadService(name);
            foreach (var pair in fresh.properties)
            {
                properties[pair.Key] = pair.Value;
            }

            return 0u;
        }

        internal static ManagementObject ReadService(string name)
        {
            using var key = ServiceStore.Open(name);
            if (key == null)
            {
                return null;
            }

            var status = ServiceStore.Status(key);
            var start = Convert.ToInt32(key.GetValue("Start", (int)ServiceStartMode.Manual));
            var objectName = key.GetValue("ObjectName") as string;
            return new ManagementObject(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Name"] = name,
                ["DisplayName"] = key.GetValue("DisplayName") as string ?? name,
                ["Description"] = key.GetValue("Description") as string,
                ["PathName"] = key.GetValue("ImagePath") as string,
                ["StartName"] = objectName,
                ["StartMode"] = start >= 0 && start < StartModes.Length ? StartModes[start] : "Unknown",
                ["State"] = status == ServiceControllerStatus.Running ? "Running" : status.ToString(),
                ["Started"] = status == ServiceControllerStatus.Running,
                // No program runs for a stand-in service, so there is never a process id; Windows
                // reports 0 for a service without a process.
                ["ProcessId"] = 0u
            });
        }

        /// <summary>
        /// Accepts the names WMI takes: Boot, System, Automatic, Manual, Disabled.
        /// </summary>
        private static bool SetStartMode(Microsoft.Win32.RegistryKey key, string mode)
        {
            if (mode == null || !Enum.TryParse(mode, true, out ServiceStartMode startMode) || !Enum.IsDefined(typeof(ServiceStartMode), startMode))
            {
                return false;
            }

            key.SetValue("Start", (int)startMode, Microsoft.Win32.RegistryValueKind.DWord);
            return true;
        }
    }
}

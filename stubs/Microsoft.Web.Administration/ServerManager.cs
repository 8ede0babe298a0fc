// Stand-in for IIS's Microsoft.Web.Administration.ServerManager: the configuration lives in one XML file (SOLROTIA_IIS_CONFIG).
using System.Xml.Linq;
using Microsoft.Win32;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Reads the IIS configuration store when created; changes are kept in memory until
    /// <see cref="CommitChanges"/> writes them back. The store is the file named by the environment
    /// variable SOLROTIA_IIS_CONFIG, or else "SOLROTIA/IIS/applicationHost.xml" under the common
    /// application data folder. The path given to the constructor names the real IIS file, which
    /// this stand-in does not read.
    /// </summary>
    public sealed class ServerManager : IDisposable
    {
        public const string StoreVariable = "SOLROTIA_IIS_CONFIG";

        private readonly XDocument document;

        public ServerManager() : this(null)
        {
        }

        public ServerManager(string applicationHostConfigurationPath)
        {
            document = Load();
            var root = document.Root;
            Sites = new SiteCollection(this, Child(root, "sites"));
            ApplicationPools = new ApplicationPoolCollection(this, Child(root, "applicationPools"));
        }

        public ApplicationPoolCollection ApplicationPools { get; }

        public SiteCollection Sites { get; }

        internal static string StorePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(StoreVariable);
                return string.IsNullOrWhiteSpace(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SOLROTIA", "IIS", "applicationHost.xml")
                    : path;
            }
        }

        public void CommitChanges()
        {
            Save(document);
        }

        public void Dispose()
        {
        }

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(document.Root);
        }

        internal static XElement Child(XElement parent, string name)
        {
            var child = parent.Element(name);
            if (child == null)
            {
                child = new XElement(name);
                parent.Add(child);
            }

            return child;
        }

        internal static XDocument Load()
        {
            var path = StorePath;
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("configuration"));
        }

        internal static void Save(XDocument document)
        {
            var path = StorePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var temporary = path + ".tmp";
            document.Save(temporary);
            if (File.Exists(path))
            {
                File.Replace(temporary, path, null);
            }
            else
            {
                File.Move(temporary, path);
            }

            // Installed IIS records its version where Windows programs look for it (IIS 10).
            using (var inetStp = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\InetStp"))
            {
                inetStp.SetValue("MajorVersion", 10, RegistryValueKind.DWord);
                inetStp.SetValue("MinorVersion", 0, RegistryValueKind.DWord);
            }
        }
    }

    /// <summary>
    /// Base of the element classes: each one wraps its XML element in the store.
    /// </summary>
    public abstract class ConfigurationElement
    {
        internal ConfigurationElement(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }

        public void Delete()
        {
            Element.Remove();
        }

        internal string Get(string name, string defaultValue = null)
        {
            return (string)Element.Attribute(name) ?? defaultValue;
        }

        internal void Set(string name, object value)
        {
            Element.SetAttributeValue(name, value);
        }
    }

    /// <summary>
    /// A live view over the child elements of one store element.
    /// </summary>
    public abstract class ConfigurationElementCollectionBase<T> : IEnumerable<T> where T : ConfigurationElement
    {
        private readonly string itemName;

        internal ConfigurationElementCollectionBase(XElement element, string itemName)
        {
            Element = element;
            this.itemName = itemName;
        }

        public int Count => Element.Elements(itemName).Count();

        internal XElement Element { get; }

        public T this[int index] => Wrap(Element.Elements(itemName).ElementAt(index));

        public IEnumerator<T> GetEnumerator()
        {
            return Element.Elements(itemName).Select(Wrap).ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Remove(T element)
        {
            element.Delete();
        }

        internal T AddElement(XElement element)
        {
            Element.Add(element);
            return Wrap(element);
        }

        internal abstract T Wrap(XElement element);
    }
}

// Stand-in for IIS's Microsoft.Web.Administration sites, applications, virtual directories and bindings.
using System.Globalization;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(ServerManager owner, XElement element) : base(element, "site")
        {
        }

        /// <summary>
        /// Adds a site with one binding and a root application whose root virtual directory points
        /// at <paramref name="physicalPath"/>; the id is one more than the highest in use.
        /// </summary>
        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (this.Any(s => s.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException($"A site named '{name}' already exists.", nameof(name));
            }

            var id = this.Select(s => s.Id).DefaultIfEmpty(0).Max() + 1;
            var site = AddElement(new XElement("site", new XAttribute("name", name), new XAttribute("id", id)));
            site.Bindings.Add(bindingInformation, bindingProtocol);
            site.Applications.Add("/", physicalPath);
            return site;
        }

        internal override Site Wrap(XElement element)
        {
            return new Site(element);
        }
    }

    public sealed class Site : ConfigurationElement
    {
        internal Site(XElement element) : base(element)
        {
        }

        public ApplicationCollection Applications => new ApplicationCollection(Element);

        public BindingCollection Bindings => new BindingCollection(ServerManager.Child(Element, "bindings"));

        public long Id => long.Parse(Get("id", "0"), CultureInfo.InvariantCulture);

        public string Name => Get("name");
    }

    public sealed class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XElement element) : base(element, "application")
        {
        }

        /// <summary>
        /// Adds an application at <paramref name="path"/> with a root virtual directory.
        /// </summary>
        public Application Add(string path, string physicalPath)
        {
            if (this.Any(a => a.Path.Equals(path, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException($"An application at '{path}' already exists.", nameof(path));
            }

            var application = AddElement(new XElement("application", new XAttribute("path", path)));
            application.VirtualDirectories.Add("/", physicalPath);
            return application;
        }

        internal override Application Wrap(XElement element)
        {
            return new Application(element);
        }
    }

    public sealed class Application : ConfigurationElement
    {
        internal Application(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Unset, the application runs in IIS's default pool, as IIS's applicationDefaults say.
        /// </summary>
        public string ApplicationPoolName
        {
            get => Get("applicationPool", "DefaultAppPool");
            set => Set("applicationPool", value);
        }

        public string Path => Get("path");

        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(Element);
    }

    public sealed class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(XElement element) : base(element, "virtualDirectory")
        {
        }

        public VirtualDirectory Add(string path, string physicalPath)
        {
            return AddElement(new XElement("virtualDirectory", new XAttribute("path", path), new XAttribute("physicalPath", physicalPath)));
        }

        internal override VirtualDirectory Wrap(XElement element)
        {
            return new VirtualDirectory(element);
        }
    }

    public sealed class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(XElement element) : base(element)
        {
        }

        public string Path => Get("path");

        public string PhysicalPath
        {
            get => Get("physicalPath");
            set => Set("physicalPath", value);
        }
    }

    public sealed class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(XElement element) : base(element, "binding")
        {
        }

        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            return AddElement(new XElement("binding", new XAttribute("protocol", bindingProtocol), new XAttribute("bindingInformation", bindingInformation)));
        }

        /// <summary>
        /// Adds an https binding that uses the given certificate.
        /// </summary>
        public Binding Add(string bindingInformation, byte[] certificateHash, string certificateStoreName)
        {
            var binding = Add(bindingInformation, Uri.UriSchemeHttps);
            binding.CertificateHash = certificateHash;
            binding.CertificateStoreName = certificateStoreName;
            return binding;
        }

        internal override Binding Wrap(XElement element)
        {
            return new Binding(element);
        }
    }

    /// <summary>
    /// The binding information is "address:port:host", for example "*:443:" or "10.0.0.5:80:www.example.com".
    /// </summary>
    public sealed class Binding : ConfigurationElement
    {
        internal Binding(XElement element) : base(element)
        {
        }

        public string BindingInformation => Get("bindingInformation", string.Empty);

        public byte[] CertificateHash
        {
            get
            {
                var hex = Get("certificateHash");
                return string.IsNullOrEmpty(hex)
                    ? null
                    : Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            }
            set => Set("certificateHash", value == null ? null : string.Concat(value.Select(b => b.ToString("X2"))));
        }

        public string CertificateStoreName
        {
            get => Get("certificateStoreName");
            set => Set("certificateStoreName", value);
        }

        /// <summary>
        /// Address and port for http and https bindings ("*" is any address); null for other
        /// protocols or unreadable information.
        /// </summary>
        public IPEndPoint EndPoint
        {
            get
            {
                if (Protocol != Uri.UriSchemeHttp && Protocol != Uri.UriSchemeHttps)
                {
                    return null;
                }

                var (address, port, _) = Split();
                if (!int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out var number))
                {
                    return null;
                }

                if (address == "*" || address.Length == 0)
                {
                    return new IPEndPoint(IPAddress.Any, number);
                }

                return IPAddress.TryParse(address.Trim('[', ']'), out var ip) ? new IPEndPoint(ip, number) : null;
            }
        }

        public string Host => Split().host;

        public string Protocol => Get("protocol");

        /// <summary>
        /// The port is after the last colon but one, so IPv6 addresses such as "[::1]:80:" keep their colons.
        /// </summary>
        private (string address, string port, string host) Split()
        {
            var text = BindingInformation;
            var hostSeparator = text.LastIndexOf(':');
            if (hostSeparator < 0)
            {
                return (text, string.Empty, string.Empty);
            }

            var portSeparator = text.LastIndexOf(':', Math.Max(hostSeparator - 1, 0));
            if (portSeparator < 0)
            {
                return (string.Empty, text.Substring(0, hostSeparator), text.Substring(hostSeparator + 1));
            }

            return (text.Substring(0, portSeparator), text.Substring(portSeparator + 1, hostSeparator - portSeparator - 1), text.Substring(hostSeparator + 1));
        }
    }
}

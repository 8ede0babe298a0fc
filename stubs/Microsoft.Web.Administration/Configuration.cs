// Stand-in for IIS's Microsoft.Web.Administration configuration sections (applicationHost sections per location, with their feature delegation).
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum OverrideMode
    {
        Inherit = 0,
        Allow = 1,
        Deny = 2
    }

    /// <summary>
    /// The applicationHost configuration of a <see cref="ServerManager"/>; edits are saved by its
    /// CommitChanges.
    /// </summary>
    public sealed class Configuration
    {
        private readonly XElement root;

        internal Configuration(XElement root)
        {
            this.root = root;
        }

        /// <summary>
        /// A section such as "system.webServer/handlers" for one location ("Site/app"), kept as
        /// nested elements under &lt;location path="..."&gt;; an empty location is the server level.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            var parent = root;
            if (!string.IsNullOrEmpty(locationPath))
            {
                parent = root.Elements("location").FirstOrDefault(l => string.Equals((string)l.Attribute("path"), locationPath, StringComparison.OrdinalIgnoreCase));
                if (parent == null)
                {
                    parent = new XElement("location", new XAttribute("path", locationPath));
                    root.Add(parent);
                }
            }

            foreach (var name in sectionPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                parent = ServerManager.Child(parent, name);
            }

            return new ConfigurationSection(parent);
        }
    }

    public sealed class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Unset, the section inherits its parent's delegation.
        /// </summary>
        public OverrideMode OverrideMode
        {
            get => (OverrideMode)Enum.Parse(typeof(OverrideMode), Get("overrideMode", nameof(OverrideMode.Inherit)));
            set => Set("overrideMode", value == OverrideMode.Inherit ? null : (object)value);
        }

        /// <summary>
        /// The attribute as stored (text), or null when unset.
        /// </summary>
        public object this[string attributeName] => Get(attributeName);
    }
}

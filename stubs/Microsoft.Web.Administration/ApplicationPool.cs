// Stand-in for IIS's Microsoft.Web.Administration application pools; start, stop and recycle write the pool's state to the store at once.
using System.Globalization;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1
    }

    public enum ObjectState
    {
        Starting = 0,
        Started = 1,
        Stopping = 2,
        Stopped = 3,
        Unknown = 4
    }

    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3,
        ApplicationPoolIdentity = 4
    }

    public enum StartMode
    {
        OnDemand = 0,
        AlwaysRunning = 1
    }

    public sealed class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(ServerManager owner, XElement element) : base(element, "add")
        {
        }

        /// <summary>
        /// A new pool runs .NET v4.0 in integrated mode under its own identity and is started, as
        /// IIS does with pools that start automatically.
        /// </summary>
        public ApplicationPool Add(string name)
        {
            if (this.Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException($"An application pool named '{name}' already exists.", nameof(name));
            }

            return AddElement(new XElement("add", new XAttribute("name", name), new XAttribute("state", ObjectState.Started)));
        }

        internal override ApplicationPool Wrap(XElement element)
        {
            return new ApplicationPool(element);
        }
    }

    public sealed class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement element) : base(element)
        {
        }

        public bool Enable32BitAppOnWin64 => bool.Parse(Get("enable32BitAppOnWin64", bool.FalseString));

        public ManagedPipelineMode ManagedPipelineMode
        {
            get => (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), Get("managedPipelineMode", nameof(ManagedPipelineMode.Integrated)));
            set => Set("managedPipelineMode", value);
        }

        public string ManagedRuntimeVersion
        {
            get => Get("managedRuntimeVersion", "v4.0");
            set => Set("managedRuntimeVersion", value);
        }

        public string Name => Get("name");

        public ApplicationPoolProcessModel ProcessModel => new ApplicationPoolProcessModel(ServerManager.Child(Element, "processModel"));

        public ApplicationPoolRecycling Recycling => new ApplicationPoolRecycling(ServerManager.Child(Element, "recycling"));

        public StartMode StartMode => (StartMode)Enum.Parse(typeof(StartMode), Get("startMode", nameof(StartMode.OnDemand)));

        public ObjectState State => (ObjectState)Enum.Parse(typeof(ObjectState), Get("state", nameof(ObjectState.Stopped)));

        /// <summary>
        /// Recycling replaces the worker process; only a started pool can be recycled, and it is
        /// started again afterwards. The time of the recycle is kept in the store.
        /// </summary>
        public ObjectState Recycle()
        {
            if (State != ObjectState.Started)
            {
                throw new InvalidOperationException($"The application pool '{Name}' is not started and cannot be recycled.");
            }

            return Change(ObjectState.Started, DateTime.UtcNow);
        }

        public ObjectState Start()
        {
            return Change(ObjectState.Started, null);
        }

        public ObjectState Stop()
        {
            return Change(ObjectState.Stopped, null);
        }

        /// <summary>
        /// Like IIS's runtime commands, this takes effect without CommitChanges: the state is written
        /// into the stored copy of the pool, leaving other pending edits uncommitted.
        /// </summary>
        private ObjectState Change(ObjectState state, DateTime? recycledAt)
        {
            var document = ServerManager.Load();
            var stored = document.Root.Element("applicationPools")?.Elements("add")
                .FirstOrDefault(e => string.Equals((string)e.Attribute("name"), Name, StringComparison.OrdinalIgnoreCase));
            if (stored == null)
            {
                throw new InvalidOperationException($"The application pool '{Name}' is not in the configuration store.");
            }

            foreach (var element in new[] { stored, Element })
            {
                element.SetAttributeValue("state", state);
                if (recycledAt != null)
                {
                    element.SetAttributeValue("lastRecycle", recycledAt.Value.ToString("o"));
                }
            }

            ServerManager.Save(document);
            return state;
        }
    }

    public sealed class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement element) : base(element)
        {
        }

        public ProcessModelIdentityType IdentityType
        {
            get => (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), Get("identityType", nameof(ProcessModelIdentityType.ApplicationPoolIdentity)));
            set => Set("identityType", value);
        }

        /// <summary>
        /// Unset, an idle worker process shuts down after 20 minutes, as in IIS's schema.
        /// </summary>
        public TimeSpan IdleTimeout => TimeSpan.Parse(Get("idleTimeout", "00:20:00"), CultureInfo.InvariantCulture);

        /// <summary>
        /// Unset, the profile is loaded, as IIS's applicationPoolDefaults say.
        /// </summary>
        public bool LoadUserProfile => bool.Parse(Get("loadUserProfile", bool.TrueString));

        /// <summary>
        /// IIS keeps this encrypted in its file; the stand-in keeps it as given.
        /// </summary>
        public string Password
        {
            get => Get("password");
            set => Set("password", value);
        }

        public string UserName
        {
            get => Get("userName");
            set => Set("userName", value);
        }
    }
}

namespace Microsoft.Web.Administration
{
    public sealed class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement element) : base(element)
        {
        }

        public ApplicationPoolPeriodicRestart PeriodicRestart => new ApplicationPoolPeriodicRestart(ServerManager.Child(Element, "periodicRestart"));
    }

    public sealed class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Unset, the pool is recycled every 29 hours, as in IIS's schema.
        /// </summary>
        public TimeSpan Time => TimeSpan.Parse(Get("time", "1.05:00:00"), CultureInfo.InvariantCulture);
    }
}

/*
 * Configuration for modifying one instance. It picks an instance manager from the instance type
 * (Kestrel, or IIS for any other type) and uses it to find the named instance. The manager,
 * instance and release type are all created lazily on first use. The database adapter, encryption
 * config and instance name are read through the resolved instance, so the first access to any of
 * them runs the lookup and may throw.
 */
using SOLROTIA.Console.Common.Business.Action.Server.List;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Models;
using SOLROTIA.Console.Common.Business.Response;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Security;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text.Json;
using Daldevel.Server.EncryptionConfiguration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Modify
{
    public class ModifyConfiguration : IDPSServerConfiguration<InstanceArguments>
    {
        private readonly Lazy<IInstanceInformation> instance;
        private readonly Lazy<IInstanceManager> instanceManager;
        private readonly Lazy<InstanceArgument<ReleaseType>> releaseType;

        public ModifyConfiguration(InstanceArguments arguments, ILogger logger)
        {
            Arguments = arguments;
            Logger = logger;

            // Any instance type other than Kestrel gets an IIS manager.
            instanceManager = new Lazy<IInstanceManager>(() =>
                Arguments.InstanceType == InstanceType.Kestrel
                    ? new KestrelInstanceManager(Logger)
                    : new IISInstanceManager(Logger));

            // Deferred, so a missing instance throws on first access rather than in the
            // constructor.
            instance = new Lazy<IInstanceInformation>(GetInstance);
            releaseType = new Lazy<InstanceArgument<ReleaseType>>(InitializeReleaseType);
        }


        public InstanceArguments Arguments { get; }
        /// <summary>
        /// Same object as Instance, under the name the interface expects.
        /// </summary>
        public IInstanceInformation CurrentInstanceInformation => Instance;
        public string CurrentInstanceName => CurrentInstanceInformation.InstanceName;
        public IDatabaseAdapter DatabaseAdapter => Instance.Database.ConsoleDatabaseAdapter;
        public EncryptionConfig EncryptionConfig => Instance.EncryptionConfig;
        public IInstanceInformation Instance => instance.Value;
        public IInstanceManager InstanceManager => instanceManager.Value;
        public ILogger Logger { get; }
        public InstanceArgument<ReleaseType> ReleaseType => releaseType.Value;

        SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;

        /// <summary>
        /// Throws InvalidCommandArgumentException when the manager returns null for the given name.
        /// </summary>
        private IInstanceInformation GetInstance()
        {
            string instanceValue = Arguments.Instance;
            IInstanceInformation instanceInformation = InstanceManager.GetInstance(instanceValue);

            if (instanceInformation == null)
            {
                throw new InvalidCommandArgumentException("Instance not found.");
            }
            return instanceInformation;
        }

        private InstanceArgument<ReleaseType> InitializeReleaseType()
        {
            // Used as the value when no release type is supplied, because the && then
            // short-circuits and TryParse never runs.
            ReleaseType releaseType = SOLROTIA.Console.Common.Business.ReleaseType.Current;
            // IsProvided is true only when a value was supplied and it parses, ignoring case, as a
            // ReleaseType name.
            bool isProvided = Arguments.ReleaseType.IsProvided
                           && Enum.TryParse(Arguments.ReleaseType.Value, true, out releaseType);

            return new InstanceArgument<ReleaseType>()
            {
                IsProvided = isProvided,
                Value = releaseType
            };
        }
    }
}

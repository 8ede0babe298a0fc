/*
 * Holds the arguments and logger of a server command and derives from them, on first use, the
 * instance being worked on and what hangs off it: database adapter, encryption settings and
 * scheduler service manager. The instance manager, IIS or Kestrel by Arguments.InstanceType, is
 * picked once at first use and kept. Instance, adapter and service manager are reset together by
 * RefreshCurrentInstanceinformation, so when the installation at SOLROTIAPath changes a caller
 * refreshes before reading them again.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action;

public class SOLROTIAServerConfiguration<T> : ISchedulerConfiguration, IDPSServerConfiguration<T>
    where T : SOLROTIACommandArguments
{
    private readonly Lazy<IInstanceManager> instanceManager;
    private IDatabaseAdapter cachedDatabaseAdapter;

    private Lazy<IInstanceInformation> currentInstance;
    private Lazy<SchedulerServiceManager> serviceManager;

    public SOLROTIAServerConfiguration(T arguments, ILogger logger)
    {
        this.Arguments = arguments ?? throw new ArgumentNullException(nameof(arguments));
        this.Logger = logger ?? throw new ArgumentNullException(nameof(logger));

        // The InstanceType check runs when the manager is first needed, not here in the
        // constructor.
        this.instanceManager =
            new Lazy<IInstanceManager>(() => this.Arguments.InstanceType != InstanceType.Kestrel ? new IISInstanceManager(this.Logger) : new KestrelInstanceManager(this.Logger));

        // Sets up the lazy instance, the adapter cache and the service manager; nothing is looked
        // up yet.
        this.RefreshCurrentInstanceinformation();
    }

    public T Arguments { get; }

    /// <summary>
    /// The first read can throw SolrotiaException when the instance at SOLROTIAPath cannot be found.
    /// </summary>
    public IInstanceInformation CurrentInstanceInformation => this.currentInstance.Value;

    public string CurrentInstanceName => this.CurrentInstanceInformation.InstanceName;

    public virtual IDatabaseAdapter DatabaseAdapter
    {
        get
        {
            // A plain null check rather than Lazy, so a null result from InitializeDatabaseAdapter
            // is retried on the next read.
            if (this.cachedDatabaseAdapter == null)
            {
                this.cachedDatabaseAdapter = this.InitializeDatabaseAdapter();
            }

            return this.cachedDatabaseAdapter;
        }
    }

    /// <summary>
    /// Reading this resolves the current instance and may throw the same SolrotiaException as
    /// CurrentInstanceInformation.
    /// </summary>
    public EncryptionConfig EncryptionConfig =>
        this.CurrentInstance.EncryptionConfig;

    public ILogger Logger { get; }

    public Guid SchedulerAppId { get; set; }

    public SchedulerServiceManager ServiceManager => this.serviceManager.Value;

    protected IInstanceInformation CurrentInstance => this.currentInstance.Value;

    SOLROTIACommandArguments IActionConfiguration.Arguments => this.Arguments;

    IDatabaseAdapter ISchedulerConfiguration.DatabaseAdapter => this.DatabaseAdapter;

    private IInstanceManager InstanceInformationManager => this.instanceManager.Value;

    public bool CanAlterLoginUsers()
    {
        return this.DatabaseAdapter.CanAlterLoginUsers();
    }

    public bool IsDbOwner()
    {
        return this.DatabaseAdapter.IsDbOwner();
    }

    public virtual bool LoginExists(string userName)
    {
        return this.DatabaseAdapter.LoginExists(userName);
    }

    public virtual void RefreshCurrentInstanceinformation()
    {
        // A Lazy built from a factory caches an exception thrown by it, so after a failed lookup
        // every read rethrows until this method replaces the Lazy.
        this.currentInstance = new Lazy<IInstanceInformation>(this.InitializeInstanceInformation);
        this.cachedDatabaseAdapter = null;
        this.serviceManager = new Lazy<SchedulerServiceManager>(this.InitializeSchedulerServiceManager);
    }

    protected virtual IDatabaseAdapter InitializeDatabaseAdapter()
    {
        return this.CurrentInstance.Database.ConsoleDatabaseAdapter;
    }

    protected virtual SchedulerServiceManager InitializeSchedulerServiceManager()
    {
        return new SchedulerServiceManager(new SchedulerSettings(this.CurrentInstance));
    }

    /// <summary>
    /// Asks the instance manager for the instance at SOLROTIAPath and turns a null answer into a
    /// SolrotiaException that carries the path.
    /// </summary>
    private IInstanceInformation InitializeInstanceInformation()
    {
        var path = this.Arguments.SOLROTIAPath;
        var instanceInfo = this.InstanceInformationManager.GetInstance(path);
        if (instanceInfo == null)
        {
            throw new SolrotiaException("Could not retrieve Current Instance Information")
            {
                InstallationPath = path
            };
        }

        return instanceInfo;
    }
}

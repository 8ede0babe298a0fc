/*
 * Configuration that finds an instance by the name given in the arguments. It searches a Kestrel
 * instance manager first and an IIS manager only when IIS is installed. The lookup runs once, on
 * the first read of Instance, and its result backs the instance, database adapter and encryption
 * properties. It implements the action, server and instance configuration interfaces directly
 * instead of deriving from a base configuration.
 */
using SOLROTIA.Console.Common.Business.Action.Server.GetDetailedinformation;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Daldevel.Server.EncryptionConfiguration.Models;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Action.Server.GetDetailedinformation;

public class GetDetailedinformationConfiguration : IActionConfiguration, IDPSServerConfiguration<InstanceArguments>, IDPSInstanceConfiguration
{
    private readonly Lazy<IInstanceInformation> instance;
    /// <summary>
    /// The order of this array decides which manager's answer is used when more than one knows the
    /// same name.
    /// </summary>
    private readonly IInstanceManager[] instanceManagers;

    public GetDetailedinformationConfiguration(InstanceArguments arguments, ILogger logger)
    {
        Arguments = arguments;
        Logger = logger;

        var managers = new List<IInstanceManager>
        {
            new KestrelInstanceManager(Logger)
        };

        // The IIS manager is added only when IIS is installed.
        if (EnvironnementHelper.IsIISInstalled())
        {
            managers.Add(new IISInstanceManager(Logger));
        }

        instanceManagers = managers.ToArray();

        // Lazy<T> with a factory caches the factory's exception, so a failed lookup throws again
        // on every later read without searching again.
        instance = new Lazy<IInstanceInformation>(GetInstance);
    }

    public InstanceArguments Arguments { get; }

    public IInstanceInformation CurrentInstanceInformation => Instance;
    /// <summary>
    /// This property and the ones below all read Instance, so whichever is read first triggers the
    /// lookup and may throw.
    /// </summary>
    public string CurrentInstanceName => CurrentInstanceInformation.InstanceName;

    public IDatabaseAdapter DatabaseAdapter => Instance.Database.ConsoleDatabaseAdapter;

    public Action<IInstanceDetailed>? DisplayInstanceDetail => Arguments.DisplayInstanceDetail;

    public EncryptionConfig EncryptionConfig => Instance.EncryptionConfig;

    public IInstanceInformation Instance => instance.Value;

    public ILogger Logger { get; }

    /// <summary>
    /// Explicit implementation that exposes the typed arguments through the interface's base
    /// argument type.
    /// </summary>
    SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;

    private IInstanceInformation GetInstance()
    {
        var instanceName = Arguments.Instance;

        // The first non-null result wins. For example, if the Kestrel manager returns null and the
        // IIS manager finds the instance, the IIS result is returned.
        foreach (var instanceManager in instanceManagers)
        {
            var instanceInformation = instanceManager.GetInstance(instanceName);

            if (instanceInformation != null)
            {
                return instanceInformation;
            }
        }

        throw new InvalidCommandArgumentException("Instance not found.");
    }
}

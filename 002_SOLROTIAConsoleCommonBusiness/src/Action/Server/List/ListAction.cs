/*
 * Lists server instances and hands their summaries to a display callback. It collects either the
 * one instance named in the arguments or every instance from every configured manager. Each
 * instance is converted to a summary, in parallel when there are several, and null instances or
 * summaries are dropped before display.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Server.List
{
    public class ListAction : IConsoleAction
    {
        private readonly ListConfiguration configuration;

        public ListAction(ListConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public bool Execute()
        {
            // Fails before any instance is looked up if no display callback was supplied.
            if (configuration.DisplayInstanceList == null)
            {
                throw new NullReferenceException(
                    "Configuration needs to contain a DisplayInstance method.");
            }

            List<IInstanceInformation> instances = GetInstances().ToList();

            List<IInstanceSummary> summaries;
            // With more than one instance, summaries are built in parallel into a pre-sized array
            // indexed by position. This keeps the original order and avoids concurrent writes to a
            // List.
            if ( instances.Count > 1 )
            {
                summaries = new List<IInstanceSummary>(instances.Count);
                IInstanceSummary[] temp = new IInstanceSummary[instances.Count];
                Parallel.For(0, instances.Count , i =>
                { 
                    temp[i] = instances[i]?.ToInstanceSummary();
                });
                // Null entries come from instances that were not found or from summaries that came
                // back null.
                summaries.AddRange(temp.Where(s => s != null));
            }
            else
            {
                // With zero or one instance, it runs sequentially and applies the same null
                // filtering.
                summaries = instances.Select(i => i?.ToInstanceSummary()).Where(s => s != null).ToList();
            }

            configuration.DisplayInstanceList(summaries);
            return true;
        }

        /// <summary>
        /// Returns null when no manager serves the type, which happens for IIS when IIS is not
        /// installed.
        /// </summary>
        private IInstanceInformation GetInstance(
            string value,
            IInstanceManager[] instanceManagers,
            InstanceType instanceType)
        {
            IInstanceManager instanceManager = GetInstanceManager(instanceType, instanceManagers);
            return instanceManager?.GetInstance(value);
        }

        private IInstanceManager GetInstanceManager(InstanceType instanceType,
            IInstanceManager[] instanceManagers)
        {
            switch (instanceType)
            {
                case InstanceType.IIS:
                    if (!EnvironnementHelper.IsIISInstalled())
                    {
                        return null;
                    }

                    // Returns null if no IIS manager is in the list.
                    return instanceManagers.OfType<IISInstanceManager>().FirstOrDefault();
                case InstanceType.Kestrel:
                    return instanceManagers.OfType<KestrelInstanceManager>().FirstOrDefault();
                default:
                    // Any type other than IIS or Kestrel is rejected.
                    throw new ArgumentOutOfRangeException(nameof(instanceType), instanceType, null);
            }
        }

        private IEnumerable<IInstanceInformation> GetInstances()
        {
            // A named instance yields a one-element sequence that may hold null, and Execute
            // filters that out.
            if (!String.IsNullOrEmpty(configuration.Arguments.Instance))
            {
                return new[]
                {
                    GetInstance(configuration.Arguments.Instance, configuration.InstanceManagers, configuration.Arguments.InstanceType)
                };
            }

            // With no name given, the instances from all managers are concatenated in manager
            // order.
            return configuration.InstanceManagers.SelectMany(instance => instance.GetInstances());
        }
    }
}

/*
 * Supplies ListAction with its arguments, logger, display callback and instance managers. A
 * Kestrel manager is always created, and an IIS manager only when IIS is installed.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Server.List
{
    public class ListConfiguration : IActionConfiguration
    {
        private readonly Lazy<IInstanceManager[]> instanceManagers;

        public ListConfiguration(
            InstanceArguments arguments, 
            ILogger logger)
        {
            Arguments = arguments;
            Logger = logger;

           // The managers are constructed here, when the configuration is built, not when
           // InstanceManagers is first read.
           List<IInstanceManager> instanceManagerList = new List<IInstanceManager>() { new KestrelInstanceManager(Logger)};

           if (EnvironnementHelper.IsIISInstalled())
           {
               instanceManagerList.Add(new IISInstanceManager(Logger));
           }

           // Only turning the list into an array is deferred; the array is made once and then
           // reused.
           instanceManagers = new Lazy<IInstanceManager[]>(() =>
           {
               return instanceManagerList.ToArray();
           });
        }


        public InstanceArguments Arguments { get; }
        /// <summary>
        /// Taken from the arguments, so it is null if the caller set none, and ListAction throws in
        /// that case.
        /// </summary>
        public Action<IEnumerable<IInstanceSummary>> DisplayInstanceList => Arguments.DisplayInstanceList;
        public IInstanceManager[] InstanceManagers => instanceManagers.Value;
        public ILogger Logger { get; }
        /// <summary>
        /// The interface exposes the arguments under their base type.
        /// </summary>
        SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;
    }
}

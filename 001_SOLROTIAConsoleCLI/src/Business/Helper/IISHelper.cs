/*
 * Manages IIS application pools and reads sites through Microsoft.Web.Administration, opening a
 * ServerManager on the applicationhost.config path for each call. Pool names are normalised by
 * CleanApplicationPoolName before CreateEditApplicationPool looks them up or creates them.
 * RecycleAppPool recycles a running pool and waits for it to settle. Only
 * CreateEditApplicationPool catches errors, reporting them through LogMessage; the other methods
 * let IIS exceptions propagate.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.CLI.Business.Helper
{
    public class IISHelper
    {
        public const string FrameWorkRuntimeV20 = "v2.0";
        public const string FrameWorkRuntimeV40 = "v4.0";
        public const string FullIISConfigPath = @"%windir%\system32\inetsrv\config\applicationhost.config";

        public event Action<string> LogMessage;

        public static string CleanApplicationPoolName(string applicationName)
        {
            if (string.IsNullOrEmpty(applicationName))
            {
                return applicationName;
            }

            // Only one leading slash is removed; later slashes are replaced below, so "/apps/site"
            // becomes "apps-site".
            if (applicationName.StartsWith("/"))
            {
                applicationName = applicationName.Substring(1, applicationName.Length - 1);
            }

            var invalidChars = new[]
            {
                '\\',
                '/',
                '"',
                '|',
                '<',
                '>',
                ':',
                '*',
                '?',
                ']',
                '[',
                '+',
                '=',
                ';',
                ',',
                '@',
                '&'
            };

            // Each listed character becomes '-', so "/my:pool?" becomes "my-pool-"; spaces and
            // unlisted characters stay as they are.
            return invalidChars.Aggregate(applicationName, (current, c) => current.Replace(c, '-'));
        }

        /// <summary>
        /// Returns false for an empty name or runtime. IIS errors are logged and return false.
        /// </summary>
        public bool CreateEditApplicationPool(string applicationPoolName, string runtimeVersion, ManagedPipelineMode pipelineMode)
        {
            try
            {
                if (string.IsNullOrEmpty(applicationPoolName))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(runtimeVersion))
                {
                    return false;
                }

                // Any runtime other than these two exact strings, such as "v4.5" or "V4.0", is
                // replaced with v2.0.
                if (runtimeVersion != FrameWorkRuntimeV20 && runtimeVersion != FrameWorkRuntimeV40)
                {
                    runtimeVersion = FrameWorkRuntimeV20;
                }

                // Cleaning happens before the lookup, so "/site" and "site" address the same pool.
                applicationPoolName = CleanApplicationPoolName(applicationPoolName);

                using (var serverManager = new ServerManager(FullIISConfigPath))
                {
                    // Matching ignores case; SingleOrDefault throws if two pools differ only by
                    // case, and the catch turns that into false.
                    var applicationPool = serverManager.ApplicationPools.SingleOrDefault(ap => ap.Name.Equals(applicationPoolName, StringComparison.OrdinalIgnoreCase));
                    if (applicationPool == null)
                    {
                        applicationPool = serverManager.ApplicationPools.Add(applicationPoolName);
                        // Only new pools get the NetworkService identity; an existing pool keeps
                        // its identity, and only its runtime and pipeline mode are changed.
                        applicationPool.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;
                    }

                    applicationPool.ManagedRuntimeVersion = runtimeVersion;
                    applicationPool.ManagedPipelineMode = pipelineMode;

                    // Nothing is written to the configuration until this commit.
                    serverManager.CommitChanges();
                }
            }
            catch (Exception exception)
            {
                OnLogMessage(exception.ToString());
                return false;
            }

            return true;
        }

        public ApplicationPool GetApplicationPool(string name)
        {
            using (var mgr = new ServerManager(FullIISConfigPath))
            {
                // Matches by exact, case-sensitive name without cleaning, unlike the other
                // lookups; returns null when the name is absent.
                return mgr.ApplicationPools.FirstOrDefault(ap => ap.Name == name);
            }
        }

        public Site[] GetSites()
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // The sites are collected into an array before the manager is disposed.
                return serverManager.Sites.ToArray();
            }
        }

        public bool RecycleAppPool(string applicationPoolName)
        {
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                return false;
            }

            using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
            {
                var applicationPool = serverManager.ApplicationPools.SingleOrDefault(ap => ap.Name.Equals(applicationPoolName, StringComparison.OrdinalIgnoreCase));

                if (applicationPool != null)
                {
                    if (applicationPool.State == ObjectState.Started)
                    {
                        applicationPool.Recycle();
                        // Polls every 500 ms until the pool reports Started or Stopped.
                        while (applicationPool.State != ObjectState.Started && applicationPool.State != ObjectState.Stopped)
                        {
                            Thread.Sleep(500);
                        }

                        // True only if the pool came back Started; ending in Stopped yields false.
                        return applicationPool.State == ObjectState.Started;
                    }
                }
            }

            // Also true when the pool is missing or not Started, since there is nothing to
            // recycle.
            return true;
        }

        private void OnLogMessage(string message)
        {
            LogMessage?.Invoke(message);
        }
    }
}

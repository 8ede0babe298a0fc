/*
 * Wraps operating system queries and Windows service control. It covers terminal services and
 * server checks and an OS description, and it reads, sets, starts and stops services by name.
 */
using SOLROTIA.Console.Common.Business;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Services
{
    public interface ISystemService
    {
        public bool IsRunningInTerminalServices { get; }

        bool IsServer { get; }

        /// <summary>
        /// Return the operating system edition, version and service pack
        /// </summary>
        /// <returns></returns>
        string GetOsInfo();

        ServiceStartMode ServiceStartMode(string name);

        bool SetServiceStartMode(string name, ServiceStartMode startMode);

        bool StartService(string name);

        /// <summary>
        /// When the caller omits the timeout, it defaults to 30000 milliseconds, which is 30
        /// seconds.
        /// </summary>
        bool StopService(string name, int timeoutMilliseconds = 30000);
    }


}

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// A SQL Server instance found on the network; a default instance has an empty instance name.
    /// </summary>
    public class ServerInstance
    {
        public ServerInstance(string serverName, string instanceName)
        {
            ServerName = serverName;
            InstanceName = instanceName;
        }

        public string InstanceName { get; }

        public string ServerName { get; }
    }
}

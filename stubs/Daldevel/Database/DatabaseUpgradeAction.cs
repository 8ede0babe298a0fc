// Stand-in for the maker's library (Daldevel): one numbered schema upgrade script.
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A script that brings the database to Version. SQL Server scripts may hold several batches
    /// separated by GO lines.
    /// </summary>
    public class DatabaseUpgradeAction
    {
        public DatabaseUpgradeAction(string script, int version)
        {
            Script = script;
            Version = version;
        }

        public string Script { get; }

        public int Version { get; }
    }
}

// Stand-in for the maker's library (Daldevel): progress reports of an index rebuild.
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public enum RebuildIndexProgressState
    {
        Preparing,
        InProgress,
        Processing,
        Canceled,
        Completed
    }

    /// <summary>
    /// One report; a new instance is sent each time, since IProgress may deliver it later on
    /// another thread. CurrentIndex counts from 0.
    /// </summary>
    public class IndexesRebuildProgress
    {
        public int CurrentIndex { get; set; }

        public string CurrentIndexName { get; set; }

        public int IndexesCount { get; set; }

        public RebuildIndexProgressState State { get; set; }
    }
}

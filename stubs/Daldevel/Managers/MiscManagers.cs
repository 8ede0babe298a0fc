// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Managers): log entries, the log service accessor and repository constants.
using System;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Access to the log service for code that has no BusinessManager at hand.</summary>
    public static class IServiceExtensions
    {
        public static LogService Instance => BusinessManager.LogService;
    }

    /// <summary>A message read from a log (such as the Windows event log).</summary>
    public class LogEntry
    {
        private readonly DateTime date;
        private readonly string message;
        private readonly LogMessageType type;

        public LogEntry(DateTime date, string message, LogMessageType type)
        {
            this.date = date;
            this.message = message;
            this.type = type;
        }
    }

    public static class ConnectionDefinitionManager
    {
        /// <summary>The repository every data source has: the empty identifier.</summary>
        public static Guid DefaultRepositoryID => Guid.Empty;
    }
}

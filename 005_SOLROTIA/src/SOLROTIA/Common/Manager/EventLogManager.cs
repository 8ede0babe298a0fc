/*
 * Registers the BRAROVAN event source under the Daldevel log, writes messages to it, and reads
 * entries back. Log maps each LogMessageType to an EventLogEntryType and drops Silent and blank
 * messages. RetrieveLogEntries filters a log by day range, text and type, and maps each entry back
 * with GetLogMessageType. The mapping is not one-to-one: IT is written as a warning and comes back
 * as Warning, and Debug is recovered only through the entry's source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Security;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.Win32;

namespace SOLROTIA.Common.Manager
{
    /// <summary>
    /// Writes to and reads from the Windows event log named "Daldevel" under the BRAROVAN source.
    /// </summary>
    public static class EventLogManager
    {
        private const string BRAROVANSourceName = "BRAROVAN";
        private const string EventLogName = "Daldevel";

        public static bool ConfigureBrarovanSource()
        {
            // Returns false only when registry access raises SecurityException; creating the
            // source needs write access to HKEY_LOCAL_MACHINE.
            return ConfigureSource(BRAROVANSourceName);
        }

        /// <summary>
        /// The BRAROVAN source is used for debug entries too, so they are only told apart by entry type
        /// when read back.
        /// </summary>
        public static void LogToBrarovanSource(string message, LogMessageType type, bool loggingEnabled = true)
        {
            // BRAROVAN serves as both normal and debug source, so when BRAROVAN is passed as
            // eventSourceDebug, every Information entry from it is read back as Debug.
            Log(BRAROVANSourceName, BRAROVANSourceName, message, type, loggingEnabled);
        }

        public static List<LogEntry> RetrieveLogEntries(string eventLogName, string eventSourceDebug, DateTime? fromDate, DateTime? toDate, string textSearch, LogMessageType? type)
        {
            if (string.IsNullOrEmpty(eventLogName))
            {
                return new List<LogEntry>(0);
            }

            // Dates are widened to whole days: fromDate counts from its midnight, and toDate runs
            // up to the next midnight, so a toDate at 15:30 still includes entries from 23:00 that
            // day.
            DateTime fromDateInclusive = DateTime.MinValue;
            if (fromDate.HasValue)
            {
                fromDateInclusive = fromDate.Value.Date;
            }

            DateTime toDateExclusive = DateTime.MaxValue;
            if (toDate.HasValue)
            {
                toDateExclusive = toDate.Value.Date.AddDays(1);
            }

            CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;

            // A search of only whitespace is treated as no search.
            if (textSearch != null)
            {
                textSearch = textSearch.Trim();

                if (string.IsNullOrEmpty(textSearch))
                {
                    textSearch = null;
                }
            }

            using (EventLog eventLog = new EventLog(eventLogName))
            {
                // Text matching ignores case and diacritics under invariant-culture comparison;
                // the type filter compares the mapped type, so it follows GetLogMessageType's
                // rules.
                var list = eventLog.Entries
                    .OfType<EventLogEntry>()
                    .Where(e =>
                        e.TimeGenerated >= fromDateInclusive
                        && e.TimeGenerated < toDateExclusive
                        && (textSearch == null || compareInfo.IndexOf(e.Message, textSearch, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0)
                        && (!type.HasValue || GetLogMessageType(e, eventSourceDebug) == type.Value))
                    .Select(e => new LogEntry(e.TimeGenerated, e.Message, GetLogMessageType(e, eventSourceDebug)))
                    .ToList();

                // Entries come in the log's own order; reversing puts the last-written first.
                list.Reverse();

                return list;
            }
        }

        private static bool ConfigureSource(string sourceName)
        {
            // Gives SYSTEM\CurrentControlSet\Services\EventLog\Daldevel; each source is a subkey
            // of it.
            string logName = string.Format("{0}{1}", @"SYSTEM\CurrentControlSet\Services\EventLog\", EventLogName );
            try
            {
                using (RegistryKey subSourceKey = Registry.LocalMachine.OpenSubKey(logName + @"\" + sourceName))
                {
                    // An existing source key counts as configured, without any check of its
                    // EventMessageFile.
                    if (subSourceKey != null)
                    {
                        return true;
                    }
                }

                // Creating the key registers the source under the "Daldevel" log. This key is
                // never closed here.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(logName + @"\" + sourceName);
                if (key != null)
                {
                    if (key.GetValue("EventMessageFile") == null)
                    {
                        RegistryKey frameworkRegKey =
                        Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NetFramework\");
                        if (frameworkRegKey != null)
                        {

                            object installRoot = frameworkRegKey.GetValue("InstallRoot", null, RegistryValueOptions.None);

                            if (installRoot != null)
                            {
                                // Builds InstallRoot + "v" + the running runtime's
                                // Major.Minor.Build + "\EventLogMessages.dll"; the value is
                                // written only when that file exists, otherwise the source keeps
                                // no message file.
                                string pathValue = installRoot + "v" + Environment.Version.Major + "." + Environment.Version.Minor + "." + Environment.Version.Build + "\\EventLogMessages.dll";
                                if (System.IO.File.Exists(pathValue))
                                {
                                    key = Registry.LocalMachine.OpenSubKey(logName + @"\" + sourceName, true);
                                    if (key != null)
                                    {
                                        key.SetValue("EventMessageFile", pathValue, RegistryValueKind.String);
                                        key.Close();
                                    }
                                }
                            }

                            frameworkRegKey.Close();
                        }
                    }
                }
            }
            catch (SecurityException)
            {
                // Only SecurityException is caught; other registry errors reach the caller.
                return false;
            }

            return true;
        }

        private static EventLogEntryType GetEventLogEntryType(LogMessageType type)
        {
            switch (type)
            {
                case LogMessageType.Error:
                case LogMessageType.Silent:
                    // Silent maps to Error here, though Log returns before calling this for
                    // Silent.
                    return EventLogEntryType.Error;
                case LogMessageType.Warning:
                case LogMessageType.IT:
                    return EventLogEntryType.Warning;
                default:
                    return EventLogEntryType.Information;
            }
        }

        private static LogMessageType GetLogMessageType(EventLogEntry entry, string eventSourceDebug)
        {
            switch (entry.EntryType)
            {
                case EventLogEntryType.Error:
                    return LogMessageType.Error;
                case EventLogEntryType.Warning:
                    return LogMessageType.Warning;
            }

            // Only entries that are neither errors nor warnings get here; they are Debug when
            // their source matches eventSourceDebug, ignoring case, and Information otherwise.
            return string.Equals(entry.Source, eventSourceDebug, StringComparison.OrdinalIgnoreCase)
                ? LogMessageType.Debug
                : LogMessageType.Information;
        }

        private static void Log(string eventSource, string eventSourceDebug, string message, LogMessageType type, bool loggingEnabled = true)
        {
            if (!loggingEnabled)
            {
                return;
            }
            // Trailing whitespace is trimmed first, so a whitespace-only message is dropped along
            // with null messages and Silent.
            if (message == null || string.IsNullOrEmpty(message = message.TrimEnd()) || type == LogMessageType.Silent)
            {
                return;
            }

            // Debug entries go to the debug source and all others to eventSource, each written
            // with its mapped entry type.
            string source = type == LogMessageType.Debug ? eventSourceDebug : eventSource;

            try
            {
                // Any exception from the write is swallowed, so a failed log entry never reaches
                // the caller.
                EventLog.WriteEntry(source, message, GetEventLogEntryType(type));
            }
            catch
            {
                
            }
        }
    }
}

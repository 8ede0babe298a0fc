using System.Text.RegularExpressions;

namespace SOLROTIA.SupportPackage.Analysis
{
    /// <summary>
    /// One log entry: the line holding its level and the lines after it that have none (stack
    /// traces, wrapped messages).
    /// </summary>
    public class LogEntry
    {
        public string File { get; set; }

        public string Level { get; set; }

        public int Line { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Error or warning entries with the same message once numbers and identifiers are masked.
    /// </summary>
    public class LogEntryGroup
    {
        public List<LogEntry> Entries { get; } = new List<LogEntry>();

        public string Level { get; set; }

        public string Message { get; set; }
    }

    public class LogAnalysis
    {
        public List<(string Name, int Lines)> Files { get; } = new List<(string, int)>();

        public List<LogEntryGroup> Groups { get; } = new List<LogEntryGroup>();

        public Dictionary<string, int> LevelCounts { get; } = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public int TotalLines { get; set; }
    }

    /// <summary>
    /// Counts the entries of the main log files by level and groups the errors and warnings by
    /// message, most frequent first.
    /// </summary>
    public static class LogAnalyzer
    {
        private static readonly Regex LevelPattern = new Regex(@"\b(FATAL|ERROR|WARN|WARNING|INFO|DEBUG|TRACE)\b", RegexOptions.Compiled);
        private static readonly Regex VariablePattern = new Regex(@"[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}|\d+", RegexOptions.Compiled);

        /// <summary>
        /// fileLengths gives the number of lines of each file, in the order of the lines.
        /// </summary>
        public static LogAnalysis Analyze(IList<string> lines, IList<string> fileNames, IList<int> fileLengths)
        {
            var analysis = new LogAnalysis { TotalLines = lines.Count };
            for (var i = 0; i < fileNames.Count; i++)
            {
                analysis.Files.Add((fileNames[i], fileLengths[i]));
            }

            var groups = new Dictionary<string, LogEntryGroup>();
            LogEntry current = null;
            int fileIndex = 0, fileStart = 0;
            for (var index = 0; index < lines.Count; index++)
            {
                while (fileIndex < fileLengths.Count - 1 && index >= fileStart + fileLengths[fileIndex])
                {
                    fileStart += fileLengths[fileIndex++];
                }

                var line = lines[index];
                var match = char.IsWhiteSpace(line.FirstOrDefault()) ? Match.Empty : LevelPattern.Match(line);
                if (!match.Success)
                {
                    // A line without a level belongs to the entry above it.
                    if (current != null)
                    {
                        current.Text += Environment.NewLine + line;
                    }

                    continue;
                }

                var level = match.Value == "WARNING" ? "WARN" : match.Value;
                analysis.LevelCounts[level] = analysis.LevelCounts.TryGetValue(level, out var count) ? count + 1 : 1;
                current = new LogEntry { File = fileNames.Count > fileIndex ? fileNames[fileIndex] : string.Empty, Level = level, Line = index - fileStart + 1, Text = line };

                if (level == "FATAL" || level == "ERROR" || level == "WARN")
                {
                    var message = line.Substring(match.Index + match.Length).Trim(' ', '-', ':', '|', ']');
                    var key = level + "|" + VariablePattern.Replace(message, "#");
                    if (!groups.TryGetValue(key, out var group))
                    {
                        groups[key] = group = new LogEntryGroup { Level = level, Message = message };
                    }

                    group.Entries.Add(current);
                }
            }

            analysis.Groups.AddRange(groups.Values
                .OrderBy(g => g.Level == "WARN" ? 1 : 0)
                .ThenByDescending(g => g.Entries.Count));
            return analysis;
        }
    }
}

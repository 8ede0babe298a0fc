using System.Text;

namespace SOLROTIA.SupportPackage.Analysis
{
    public class LogReportCsvFileInfo
    {
        public string Path { get; set; }

        public int Rows { get; set; }

        public long Size { get; set; }
    }

    /// <summary>
    /// CSV companions of the log analysis: one summary row per group, and one file per group with
    /// its entries. Keys are paths inside the support package.
    /// </summary>
    public static class LogReportCsvWriter
    {
        public const string Folder = "MainLogs/";

        public static Dictionary<string, byte[]> Generate(LogAnalysis analysis)
        {
            var files = new Dictionary<string, byte[]>();
            var summary = new StringBuilder().AppendLine("Group,Level,Count,First file,First line,Message");
            for (var i = 0; i < analysis.Groups.Count; i++)
            {
                var group = analysis.Groups[i];
                var first = group.Entries[0];
                summary.AppendLine(string.Join(",", GroupFileName(i).Replace(".csv", string.Empty), group.Level, group.Entries.Count.ToString(),
                    Quote(first.File), first.Line.ToString(), Quote(group.Message)));

                var entries = new StringBuilder().AppendLine("File,Line,Level,Text");
                foreach (var entry in group.Entries)
                {
                    entries.AppendLine(string.Join(",", Quote(entry.File), entry.Line.ToString(), entry.Level, Quote(entry.Text)));
                }

                files[Folder + "errors/" + GroupFileName(i)] = Encoding.UTF8.GetBytes(entries.ToString());
            }

            files[Folder + "log_analysis_summary.csv"] = Encoding.UTF8.GetBytes(summary.ToString());
            return files;
        }

        public static List<LogReportCsvFileInfo> GetFileInfos(Dictionary<string, byte[]> files)
        {
            // A row is a record, so quoted multi-line texts count once; the header is not counted.
            return files.Select(f => new LogReportCsvFileInfo
            {
                Path = f.Key,
                Size = f.Value.Length,
                Rows = Math.Max(0, CountRecords(Encoding.UTF8.GetString(f.Value)) - 1)
            }).OrderBy(f => f.Path, StringComparer.Ordinal).ToList();
        }

        private static int CountRecords(string csv)
        {
            int records = 0;
            var quoted = false;
            foreach (var c in csv)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == '\n' && !quoted)
                {
                    records++;
                }
            }

            return records;
        }

        private static string GroupFileName(int index) => $"group_{index + 1:D3}.csv";

        private static string Quote(string value) => "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
    }
}

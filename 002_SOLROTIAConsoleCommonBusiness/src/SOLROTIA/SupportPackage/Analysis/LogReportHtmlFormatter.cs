using System.Net;
using System.Text;

namespace SOLROTIA.SupportPackage.Analysis
{
    /// <summary>
    /// The log analysis as one HTML page, written beside the CSV files it links to.
    /// </summary>
    public static class LogReportHtmlFormatter
    {
        public static string Render(LogAnalysis analysis, IEnumerable<LogReportCsvFileInfo> csvFiles)
        {
            var html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Log analysis</title>");
            html.AppendLine("<style>body{font-family:sans-serif}table{border-collapse:collapse}td,th{border:1px solid #ccc;padding:2px 6px;text-align:left;vertical-align:top}</style></head><body>");
            html.AppendLine($"<h1>Log analysis</h1><p>{analysis.TotalLines:N0} lines in {analysis.Files.Count} file(s).</p>");

            html.AppendLine("<h2>Files</h2><table><tr><th>File</th><th>Lines</th></tr>");
            foreach (var file in analysis.Files)
            {
                html.AppendLine($"<tr><td>{Encode(file.Name)}</td><td>{file.Lines:N0}</td></tr>");
            }

            html.AppendLine("</table><h2>Entries by level</h2><table><tr><th>Level</th><th>Count</th></tr>");
            foreach (var level in analysis.LevelCounts.OrderByDescending(l => l.Value))
            {
                html.AppendLine($"<tr><td>{Encode(level.Key)}</td><td>{level.Value:N0}</td></tr>");
            }

            html.AppendLine("</table><h2>Errors and warnings</h2><table><tr><th>Level</th><th>Count</th><th>First seen</th><th>Message</th></tr>");
            foreach (var group in analysis.Groups)
            {
                var first = group.Entries[0];
                html.AppendLine($"<tr><td>{group.Level}</td><td>{group.Entries.Count:N0}</td><td>{Encode(first.File)}:{first.Line}</td><td>{Encode(group.Message)}</td></tr>");
            }

            html.AppendLine("</table><h2>CSV files</h2><ul>");
            foreach (var csv in csvFiles)
            {
                // Links are relative to this page, which is written in the same folder.
                var link = csv.Path.StartsWith(LogReportCsvWriter.Folder, StringComparison.Ordinal) ? csv.Path.Substring(LogReportCsvWriter.Folder.Length) : csv.Path;
                html.AppendLine($"<li><a href=\"{Encode(link)}\">{Encode(link)}</a> ({csv.Rows:N0} rows, {csv.Size:N0} bytes)</li>");
            }

            html.AppendLine("</ul></body></html>");
            return html.ToString();
        }

        private static string Encode(string value) => WebUtility.HtmlEncode(value ?? string.Empty);
    }
}

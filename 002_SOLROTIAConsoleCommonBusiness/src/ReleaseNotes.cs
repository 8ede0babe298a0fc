/*
 * Describes one release: its version and date, whether it is final or needs a database upgrade, an
 * optional message, and lists of new, updated and fixed lines.
 */
using System;

namespace SOLROTIA.Console.Common.Business
{
    public class ReleaseNotes
    {
        public DateTime Date { get; set; }

        public string[] FixedLines { get; set; }

        public bool IsDBUpgradeRequired { get; set; }

        public bool IsFinal { get; set; }

        public string? Message { get; set; }

        public string[] NewLines { get; set; }

        public string[] UpdatedLines { get; set; }

        public Version Version { get; set; }
    }
}

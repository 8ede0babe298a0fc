using System;
using System.ComponentModel;
using System.Globalization;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Where the support package is saved: a file, or a folder that receives a file with the
    /// default name.
    /// </summary>
    public class ServerDiagnosticArguments : SOLROTIACommandArguments
    {
        [Description("Path of the support package file, or of the folder it is saved in")]
        [Argument("save-path")]
        [JsonProperty(PropertyName = "save-path")]
        public string SavePath { get; set; }

        /// <summary>
        /// A name holding the current local time, so packages made one after another do not
        /// replace each other.
        /// </summary>
        public static string GetDefaultFileName()
        {
            return string.Format(CultureInfo.InvariantCulture, "SupportPackage_{0:yyyyMMdd_HHmmss}.zip", DateTime.Now);
        }
    }
}

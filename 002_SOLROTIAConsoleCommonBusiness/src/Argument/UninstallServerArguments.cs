using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Options of the server uninstall command.
    /// </summary>
    public class UninstallServerArguments : SOLROTIACommandArguments
    {
        [Description("Suppress all confirmation message")]
        [ArgumentNonValue("quiet", "q")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}

using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Options for removing the security provider of an instance.
    /// </summary>
    public class RemoveSecurityProviderArguments : SOLROTIACommandArguments
    {
        [Description("Suppress all confirmation message")]
        [ArgumentNonValue("quiet", "q")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}

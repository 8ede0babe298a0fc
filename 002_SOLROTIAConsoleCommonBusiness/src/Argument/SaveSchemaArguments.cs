using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Database whose schema is exported, and the file it is written to.
    /// </summary>
    public class SaveSchemaArguments : DatabaseArguments
    {
        [Description("Path of the file the schema is written to")]
        [Argument("file-name")]
        [JsonProperty(PropertyName = "file-name")]
        public string FileName { get; set; }
    }
}

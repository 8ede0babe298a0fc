/*
 * Console password command: the new password under the JSON key password, and a flag that turns
 * protection off, defaulting to false when read from CSV.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;
using CsvHelper.Configuration.Attributes;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class Password : SOLROTIACommand
    {
        [Default(false)]
        [JsonProperty(PropertyName = "disablePassword")]
        public bool DisablePassword { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string PasswordConsole { get; set; }
    }
}

using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Response
{
    /// <summary>
    /// Command options read from and written to JSON under the lower-case property names shown.
    /// </summary>
    public class SOLROTIACommand
    {
        [JsonProperty(PropertyName = "acceptEula")]
        public bool AcceptEula { get; set; }

        #region Properties

        /// <summary>
        /// The command being executed
        /// </summary>
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        /// <summary>
        /// Password of the SOLROTIA management console
        /// </summary>
        [JsonProperty(PropertyName = "consolepwd")]
        public string ConsolePassword { get; set; }

        /// <summary>
        /// SOLROTIA installation path
        /// </summary>
        [JsonProperty(PropertyName = "solrotiaPath")]
        public string SOLROTIAInstallationPath { get; set; }

        /// <summary>
        /// Enables or disables verbose output from the command
        /// </summary>
        [JsonProperty(PropertyName = "verbose")]
        public bool Verbose { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Exports the current instance to a JSON string
        /// </summary>
        /// <returns>A JSON string representation of the current instance</returns>
        public string Export()
        {
            // Default values are left out, so false flags and null strings do not appear in the
            // output and read back as defaults when missing.
            return JsonConvert.SerializeObject(this, Formatting.Indented, new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
        }

        #endregion Public Methods
    }
}

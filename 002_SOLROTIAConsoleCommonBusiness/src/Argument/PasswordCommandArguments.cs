using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Options of the console password command: the new password, or the switch that turns the
    /// password off. The current password comes in ConsolePassword.
    /// </summary>
    public class PasswordCommandArguments : SOLROTIACommandArguments
    {
        [Description("Console no longer requires a password")]
        [ArgumentNonValue("disable-password", "disable")]
        [HiddenArgumentNonValue("disablePassword")]
        [JsonProperty(PropertyName = "disable-password")]
        public bool DisablePassword { get; set; }

        [Description("New password of your Daldevel Server Console")]
        [Argument("password", "pw")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }
    }
}

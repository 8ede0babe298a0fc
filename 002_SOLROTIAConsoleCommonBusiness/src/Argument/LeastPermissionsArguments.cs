using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// The database user that receives only the permissions it needs, on the database given by
    /// the connection settings.
    /// </summary>
    public class LeastPermissionsArguments : DatabaseArguments
    {
        /// <summary>
        /// True when the database is a contained database, whose users have no server login.
        /// </summary>
        [JsonProperty(PropertyName = "contained")]
        public bool Contained { get; set; }

        [Description("Database user that receives the permissions")]
        [Argument("db-user-name")]
        [JsonProperty(PropertyName = "db-user-name")]
        public string DBUserName { get; set; }

        /// <summary>
        /// True when the user is a Windows account rather than a SQL login.
        /// </summary>
        [JsonProperty(PropertyName = "use-windows-users")]
        public bool UseWindowsUsers { get; set; }
    }
}

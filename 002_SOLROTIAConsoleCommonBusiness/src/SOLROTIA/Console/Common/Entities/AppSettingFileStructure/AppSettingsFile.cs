using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SOLROTIA.Console.Common.Entities.AppSettingFileStructure
{
    /// <summary>
    /// The parts of a server's appsettings.json that the console reads and writes. Sections it
    /// does not know are kept as read, so saving the file leaves them in place.
    /// </summary>
    public class AppSettingsFile
    {
        public ConnectionStrings ConnectionStrings { get; set; }

        public KestrelConfiguration Kestrel { get; set; }

        public Guid? SchedulerID { get; set; }

        public string ServiceName { get; set; }

        public Guid? WebAppID { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> OtherSettings { get; set; } = new Dictionary<string, JToken>();
    }
}

using System;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Which log messages of an instance to read, and the callback that receives them.
    /// </summary>
    public class ViewLogsArguments : SOLROTIACommandArguments
    {
        public LogFilter Filter { get; set; }

        [JsonIgnore]
        public Action<LogMessage[]> ShowLogs { get; set; }
    }
}

/*
 * Each member's Description attribute holds a separate connection string name for Console, Website
 * or Scheduler.
 */
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    public enum ConnectionStringType
    {
        [Description("LocalSqlServer")]
        Console,
        [Description("VaultConnectionString")]
        Website,
        [Description("SchedulerConnectionString")]
        Scheduler,
    }
}

/*
 * Distinguishes the two runner user kinds: vault and scheduler.
 */
namespace SOLROTIA.Console.Common.Business.Database.Schema
{
    public enum BRAROVANUserType
    {
        VaultRunner,
        SchedulerRunner
    }
}

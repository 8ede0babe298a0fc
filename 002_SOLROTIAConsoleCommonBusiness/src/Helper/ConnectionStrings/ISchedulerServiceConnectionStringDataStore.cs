/*
 * Reads and replaces the single scheduler connection string, with optional encryption when saving.
 */
namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    public interface ISchedulerServiceConnectionStringDataStore
    {
        string GetConnectionString();

        void SetConnectionString(bool useEncryption, string connectionString);
    }
}

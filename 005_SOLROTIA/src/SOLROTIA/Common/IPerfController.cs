/*
 * Lets a controller adjust a wait given in milliseconds and name itself for logs.
 */
namespace SOLROTIA.Common
{
    public interface IPerfController
    {
        int GetAlteredPerfWait(int currentWait);

        string DebugName { get; }
    }
}

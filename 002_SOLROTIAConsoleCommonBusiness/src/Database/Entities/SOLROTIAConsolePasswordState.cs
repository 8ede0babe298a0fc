/*
 * Lists the three states the console password record can be in.
 */
namespace SOLROTIA.Console.Common.Business.Database.Entities
{
    public enum SOLROTIAConsolePasswordState
    {
        Uninitialized,
        Initialized,
        PasswordDisabled
    }
}

/*
 * The three console password operations: set, change or disable.
 */
namespace SOLROTIA.Console.UI.Form
{
    public enum ConsolePasswordAction
    {
        SetPassword,
        ChangePassword,
        DisablePassword
    }
}

/*
 * Names three password operations: setting, changing or disabling one.
 */
namespace SOLROTIA.Console.UI.Form.KeyManagement.Export
{
    public enum ConsolePasswordAction
    {
        SetPassword,
        ChangePassword,
        DisablePassword
    }
}

/*
 * Names three settings sources: web config, app settings, secrets.
 */
namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    public enum SettingsSource 
    { 
        WebConfig,
        AppSettings,
        Secrets
    }
}

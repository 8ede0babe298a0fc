/*
 * Compares Key Vault client, tenant and vault URI values entered in a form against the ones stored
 * in OptionManager.Options. When they differ, it asks the user whether to save or update them,
 * then writes them back and saves the options. The wording of the prompt depends on whether any
 * stored value is still blank.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.UI.Business.Models;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public static class AzureKeyVaultHelper
{
    public static AzureKeyVaultSettings GetAzureKeyVaultSettings()
    {
        return new AzureKeyVaultSettings(OptionManager.Options);
    }

    public static void SaveAzureKeyVaultParameters(System.Windows.Forms.Form form, AzureKeyVaultSettings settings)
    {
        // Nothing is asked or saved when all three values already match the stored options.
        if (!AreAzureKeyVaultSettingsDifferent(settings))
        {
            return;
        }

        // Chooses the "save for future use" wording when any one of the three stored values is
        // null or empty; otherwise it asks to update.
        var message = AreAzureKeyVaultSettingsEmpty(settings) ? MsgResources.DoYouWantToSaveYourAzureKeyVaultSettingsForFutureUse : MsgResources.DoYouWantToUpdateYourAzureKeyVaultSettings;
        if (MessageHelper.Confirmation(form, message) == DialogResult.No)
        {
            return;
        }

        SaveOptions(settings);
    }

    private static bool AreAzureKeyVaultSettingsDifferent(AzureKeyVaultSettings settings)
    {
        var options = OptionManager.Options;
        return options.AzureKeyVaultClientId != settings.ClientId || options.AzureKeyVaultTenantId != settings.TenantId || options.AzureKeyVaultUri != settings.VaultUri;
    }

    private static bool AreAzureKeyVaultSettingsEmpty(AzureKeyVaultSettings settings)
    {
        var options = OptionManager.Options;
        // Reads only the stored options, not the settings passed in, and returns true as soon as
        // one stored value is blank.
        return string.IsNullOrEmpty(options.AzureKeyVaultClientId) || string.IsNullOrEmpty(options.AzureKeyVaultTenantId) || string.IsNullOrEmpty(options.AzureKeyVaultUri);
    }

    /// <summary>
    /// Copies the three values onto the shared options object, then awaits the save. The caller
    /// does not wait for it, because the method returns void.
    /// </summary>
    private static async void SaveOptions(AzureKeyVaultSettings settings)
    {
        var options = OptionManager.Options;
        options.AzureKeyVaultClientId = settings.ClientId;
        options.AzureKeyVaultTenantId = settings.TenantId;
        options.AzureKeyVaultUri = settings.VaultUri;
        await OptionManager.SaveOptions(options);
    }
}

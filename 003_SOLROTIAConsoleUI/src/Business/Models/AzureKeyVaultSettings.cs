/*
 * Carries the tenant, client and vault URI for Azure Key Vault access, plus a client secret. Built
 * from Options, it copies the three identifiers and leaves ClientSecret null. The four-argument
 * constructor sets all four directly.
 */
using SOLROTIA.Console.Common.Business.Options;

namespace SOLROTIA.Console.UI.Business.Models;

public class AzureKeyVaultSettings
{
    public AzureKeyVaultSettings(Options options)
    {
        TenantId = options.AzureKeyVaultTenantId;
        ClientId = options.AzureKeyVaultClientId;
        VaultUri = options.AzureKeyVaultUri;
    }

    public AzureKeyVaultSettings(string tenantId, string clientId, string vaultUri, string clientSecret)
    {
        TenantId = tenantId;
        ClientId = clientId;
        VaultUri = vaultUri;
        ClientSecret = clientSecret;
    }

    public string ClientId { get; set; }
    
    public string ClientSecret { get; set; }
    
    public string TenantId { get; set; }

    public string VaultUri { get; set; }
}

/*
 * Collects the settings for fetching a recovery kit: the destination path and the Azure Key Vault
 * details (tenant, client id, client secret, vault URI, secret name). Each setting maps to a
 * command-line argument and a JSON key of the same name. Only the client secret is marked
 * sensitive, so it alone is blanked when the base class serializes without sensitive data.
 */
using System;
using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class DownloadRecoveryKitArguments : SOLROTIACommandArguments
    {
        [Description("Azure ClientID")]
        [Argument("azure-client-id", "clientid")]
        [JsonProperty(PropertyName = "azure-client-id")]
        public string AzureClientID { get; set; }

        [Description("Azure Client Secret")]
        [Argument("azure-client-secret", "client-secret")]
        [JsonProperty(PropertyName = "azure-client-secret")]
        [SensitiveInformation]
        public string AzureClientSecret { get; set; }

        [Description("Azure Key Vault Secret Name")]
        [Argument("azure-key-vault-secret-name", "secret-name")]
        [JsonProperty(PropertyName = "azure-key-vault-secret-name")]
        public string AzureKeyVaultSecretName { get; set; }

        [Description("Azure Key Vault Uri")]
        [Argument("azure-key-vault-uri", "key-vault-uri")]
        [JsonProperty(PropertyName = "azure-key-vault-uri")]
        public string AzureKeyVaultUri { get; set; }

        [Description("Azure TenantID")]
        [Argument("azure-tenant-id", "tenantid")]
        [JsonProperty(PropertyName = "azure-tenant-id")]
        public string AzureTenantID { get; set; }

        /// <summary>
        /// Kept as a raw string; nothing in this class parses it or applies the AzureKeyVault
        /// default named in its description, so a null value is passed on as null to whatever reads
        /// it.
        /// </summary>
        [Description("Recovery Kit Download Location. Available values are : AzureKeyVault. Default value: AzureKeyVault")]
        [Argument("recovery-kit-download-location", "download-location")]
        [JsonProperty(PropertyName = "recovery-kit-download-location")]
        public string RecoveryKitDownloadLocation { get; set; }

        [Description("Recovery kit path")]
        [Argument("recovery-kit-path", "kit-path")]
        [JsonProperty(PropertyName = "recovery-kit-path")]
        public string RecoveryKitPath { get; set; }
    }
}

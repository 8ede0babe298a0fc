/*
 * Gathers the options for generating a recovery kit: the kit path, where to save it, the password
 * of the encryption keys file, whether a response file in the kit keeps that password, and the
 * Azure Key Vault credentials. Each option maps to a command-line argument and a JSON key. The
 * client secret and the keys password carry SensitiveInformation, so both are blanked when the
 * base class serializes without sensitive data.
 */
using System;
using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class GenerateRecoveryKitArguments : SOLROTIACommandArguments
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

        [Description("Azure Key Vault Uri")]
        [Argument("azure-key-vault-uri", "key-vault-uri")]
        [JsonProperty(PropertyName = "azure-key-vault-uri")]
        public string AzureKeyVaultUri { get; set; }

        [Description("Azure TenantID")]
        [Argument("azure-tenant-id", "tenantid")]
        [JsonProperty(PropertyName = "azure-tenant-id")]
        public string AzureTenantID { get; set; }

        [Description("Password for your encryption keys file")]
        [Argument("keys-password", "keys-pwd")]
        [JsonProperty(PropertyName = "keys-password")]
        [SensitiveInformation]
        public string EncryptionKeysPassword { get; set; }

        [Description("Recovery kit path")]
        [Argument("recovery-kit-path", "kit-path")]
        [JsonProperty(PropertyName = "recovery-kit-path")]
        public string RecoveryKitPath { get; set; }

        /// <summary>
        /// Defaults to false, so the password is left out of the response file unless this is set.
        /// </summary>
        [ArgumentNonValue("response-file-include-password", "include-pwd")]
        [Description("Include password when exporting response file in the recovery kit")]
        [JsonProperty(PropertyName = "response-file-include-password")]
        public bool RecoveryKitResponseTypeIncludePassword { get; set; }

        /// <summary>
        /// Raw string; the Local default in the description is not applied by this class, so an
        /// unset value stays null.
        /// </summary>
        [Description("Recovery Kit Save Location. Available values are : Local, AzureKeyVault. Default value: Local")]
        [Argument("recovery-kit-save-location", "save-location")]
        [JsonProperty(PropertyName = "recovery-kit-save-location")]
        public string RecoveryKitSaveLocation { get; set; }
    }
}

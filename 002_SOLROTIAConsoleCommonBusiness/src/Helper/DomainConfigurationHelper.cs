/*
 * Builds a tree of domain configuration models from data rows and opens the legacy Active
 * Directory domain named in an upgrade configuration. ProcessRows walks the rows depth-first from
 * the rows with no parent, so each parent model is added before its children.
 * CreateDomainConfigurationFromDataRow relies on that order to find the parent. Each
 * administration username and password is wrapped in a ValueResolver seeded with the parent's
 * resolver and the row's resolution mode. Stored passwords are decrypted with the
 * PasswordStorageKey of the configuration given to the constructor.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using SOLROTIA.Console.Common.Business.Models;
using System.Data;
using System.DirectoryServices.ActiveDirectory;
using System.Net;

namespace SOLROTIA.Console.Common.Business.Helper;

public class DomainConfigurationHelper
{
    /// <summary>
    /// Used only to decrypt stored passwords. If it is null, a row with an encrypted password
    /// throws when its password is decrypted.
    /// </summary>
    private readonly EncryptionConfig? encryptionConfig;
    private readonly string obfuscationKey = "{4A019A67-53E7-424E-B333-3A4AD691AF65}"; //Could be anything as long the value is not a valid Deobfuscated value (different than a previously obfuscated password), cannot be change after the creation of the SOLROTIA but i can be different across SOLROTIA
    /// <summary>
    /// Collects the models during one build. ProcessRows appends to it, and the parent lookup
    /// searches it.
    /// </summary>
    private List<DomainConfigurationModel> DomainConfigurationModels { get; set; } = [];

    public DomainConfigurationHelper(EncryptionConfig? encryptionConfig = null)
    {
        this.encryptionConfig = encryptionConfig;
    }

    public IEnumerable<DomainConfigurationModel> GetDomainConfigurationModelsFromRows(IEnumerable<DataRow> rows)
    {
        // Reset on each call so that models from an earlier call are not added again.
        DomainConfigurationModels = [];
        ProcessRows(rows, null);
        return DomainConfigurationModels;
    }

    public Domain GetLegacyDomain(UpgradeConfiguration configuration)
    {
        var legacyDomain = configuration.LegacyDomainName;
        var legacyUsername = configuration.LegacyDomainUsername;
        var legacyPassword = ObfuscationUtils.Deobfuscate(configuration.LegacyDomainPassword, obfuscationKey);

        // A legacy domain given as an IP address opens a DirectoryServer context. Any other value
        // is treated as a domain name.
        return Domain.GetDomain(new DirectoryContext(IPAddress.TryParse(legacyDomain, out _) ? DirectoryContextType.DirectoryServer : DirectoryContextType.Domain, legacyDomain, legacyUsername, legacyPassword));
    }

    private DomainConfigurationModel CreateDomainConfigurationFromDataRow(DataRow r)
    {
        var domainConfiguration = new DomainConfigurationModel
        {
            Id = r.GetGuidField("ID"),
            DomainName = r.GetStringField("DomainName"),
            ParentDomainId = r.GetNullableGuidField("ParentDomainId")
        };

        // Single throws unless exactly one model with the parent's ID has already been added. The
        // parent-first order of ProcessRows is what meets this.
        DomainConfigurationModel? parent = domainConfiguration.ParentDomainId.HasValue
            ? DomainConfigurationModels.Single(dc => dc.Id == domainConfiguration.ParentDomainId)
            : null;

        domainConfiguration.ParentDomain = parent;

        domainConfiguration.AdministrationUsername = new ValueResolver<string?>(parent?.AdministrationUsername)
        {
            ResolutionMode = (ResolutionMode)r.GetIntField("AdministrationUsernameResolutionMode"),
            Value = r.GetStringField("AdministrationUsername")
        };

        var administrationEncryptedPassword = r.GetStringField("AdministrationEncryptedPassword");

        // The password resolver gets the decrypted value, or null when the row stores none.
        domainConfiguration.AdministrationPassword = new ValueResolver<string?>(parent?.AdministrationPassword)
        {
            ResolutionMode = (ResolutionMode)r.GetIntField("AdministrationEncryptedPasswordResolutionMode"),
            Value = administrationEncryptedPassword is null ? null : UnsafeAdvancedEncryptionManager.AdvancedDecrypt(administrationEncryptedPassword, encryptionConfig!.PasswordStorageKey)
        };

        return domainConfiguration;
    }

    private void ProcessRows(IEnumerable<DataRow> rows, Guid? parentDomainId)
    {
        // Rows whose parent ID is not reachable from a root row are never visited. Each level
        // filters the full row set again.
        foreach (var row in rows.Where(row => row.GetNullableGuidField("ParentDomainID") == parentDomainId))
        {
            DomainConfigurationModels.Add(CreateDomainConfigurationFromDataRow(row));
            // Last() is the row just added, because the argument is evaluated before the recursive
            // call adds any children.
            ProcessRows(rows, DomainConfigurationModels.Last().Id);
        }
    }
}

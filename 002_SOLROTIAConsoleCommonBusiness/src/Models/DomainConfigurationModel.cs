using System.DirectoryServices.ActiveDirectory;

namespace SOLROTIA.Console.Common.Business.Models;

/// <summary>
/// One row of the DomainConfiguration table; a child domain can inherit its parent's
/// administration credentials.
/// </summary>
public class DomainConfigurationModel
{
    public ValueResolver<string?> AdministrationPassword { get; set; }

    public ValueResolver<string?> AdministrationUsername { get; set; }

    public string DomainName { get; set; }

    public Guid Id { get; set; }

    public DomainConfigurationModel? ParentDomain { get; set; }

    public Guid? ParentDomainId { get; set; }

    /// <summary>
    /// Connects to the domain with its resolved administration credentials, or with the current
    /// user's when none are set.
    /// </summary>
    public Domain ToDomain()
    {
        var username = AdministrationUsername?.ResolvedValue;
        var context = string.IsNullOrEmpty(username)
            ? new DirectoryContext(DirectoryContextType.Domain, DomainName)
            : new DirectoryContext(DirectoryContextType.Domain, DomainName, username, AdministrationPassword?.ResolvedValue);

        return Domain.GetDomain(context);
    }
}

using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.SupportPackage.Models;

namespace SOLROTIA.SupportPackage.Providers
{
    /// <summary>
    /// One part of a support package (logs, database information, schema …), chosen by Id.
    /// </summary>
    public interface ISupportPackageProvider
    {
        string Description { get; }

        string DisplayName { get; }

        string Id { get; }

        Task<SupportPackageResult> CollectAsync(ISupportPackageContext context, CancellationToken cancellationToken);
    }
}

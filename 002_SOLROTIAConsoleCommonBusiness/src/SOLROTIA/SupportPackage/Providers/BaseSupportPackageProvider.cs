using System;
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.SupportPackage.Models;

namespace SOLROTIA.SupportPackage.Providers
{
    /// <summary>
    /// Base of the providers: an exception thrown while collecting becomes a failed result, which
    /// the package summary lists, instead of stopping the whole package. Cancellation still
    /// stops it.
    /// </summary>
    public abstract class BaseSupportPackageProvider : ISupportPackageProvider
    {
        public abstract string Description { get; }

        public abstract string DisplayName { get; }

        public abstract string Id { get; }

        public async Task<SupportPackageResult> CollectAsync(ISupportPackageContext context, CancellationToken cancellationToken)
        {
            try
            {
                return await CollectCoreAsync(context, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                context?.Logger?.LogError(ex);
                return SupportPackageResult.CreateFailure(Id, ex.Message);
            }
        }

        protected abstract Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken);
    }
}

/*
 * Base for objects that share one OperationCanceller; CancelAsync on any of them sets the flag
 * that every sharer sees.
 */
namespace SOLROTIA.Common.Threading
{
    public abstract class CancellableObject
    {
        public readonly OperationCanceller Canceller;

        protected bool IsCancellationPending
        {
            get { return Canceller.IsCancellationPending; }
        }

        public CancellableObject(OperationCanceller opCanceller)
        {
            Canceller = opCanceller;
        }

        public void CancelAsync()
        {
            Canceller.CancelAsync();
        }
    }
}

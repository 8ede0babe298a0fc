/*
 * A polled cancellation flag: CancelAsync sets it, Reset clears it, and nothing is interrupted
 * directly.
 */
namespace SOLROTIA.Common.Threading
{
    public class OperationCanceller : ICancellable
    {
        public bool IsCancellationPending { get; private set; }

        public void CancelAsync()
        {
            IsCancellationPending = true;
        }

        public void Reset()
        {
            IsCancellationPending = false;
        }
    }
}

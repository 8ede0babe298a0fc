namespace SOLROTIA.Console.Common.Enums;

/// <summary>
/// The outcome ILockResolutionStrategy returns for each attempt.
/// </summary>
public enum LockResolutionAction
{
    /// <summary>
    /// User chose to cancel — the operation was aborted intentionally.
    /// </summary>
    Cancel,

    /// <summary>
    /// User chose to terminate locking processes and continue the operation.
    /// </summary>
    TerminateAndContinue,

    /// <summary>
    /// User chose to retry without killing. Useful if they manually closed
    /// the locking process (e.g. RDM gateway) before responding.
    /// </summary>
    Retry
}

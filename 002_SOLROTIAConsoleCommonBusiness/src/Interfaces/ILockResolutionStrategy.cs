using System.Collections.Generic;
using SOLROTIA.Console.Common.Enums;
using SOLROTIA.Console.Common.Utils;

namespace SOLROTIA.Console.Common.Business.Interfaces;

/// <summary>
/// Strategy for resolving SOLROTIA file locks before an operation proceeds.
/// Implementations decide how to present lock conflicts and what action to take.
/// </summary>
public interface ILockResolutionStrategy
{
    /// <summary>
    /// Presents lock conflict information to the user and returns their chosen action.
    /// Implementations may auto-kill if configured, or block and prompt interactively.
    /// </summary>
    /// <param name="lockedFiles">Map of file path to the processes holding locks on it.</param>
    /// <param name="attemptNumber">Current attempt number (1-based).</param>
    /// <param name="maxAttempts">Maximum number of attempts allowed.</param>
    /// <returns>The action the user selected.</returns>
    LockResolutionAction RequestUserAction(
        Dictionary<string, List<LockingProcessInfo>> lockedFiles,
        int attemptNumber,
        int maxAttempts);
}

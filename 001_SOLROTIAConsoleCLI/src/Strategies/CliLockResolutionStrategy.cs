/*
 * Prints the locked files and their locking processes in a boxed console report, then asks the
 * user to pick one of three actions and maps the typed answer to a LockResolutionAction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLROTIA.Console.Common.Business.Interfaces;
using SOLROTIA.Console.Common.Enums;
using SOLROTIA.Console.Common.Utils;

namespace SOLROTIA.Console.Cli.Strategies
{
    /// <summary>
    /// Strategy for resolving file locks in CLI/batch mode with user interaction
    /// </summary>
    public class CliLockResolutionStrategy : ILockResolutionStrategy
    {
        public LockResolutionAction RequestUserAction(
            Dictionary<string, List<LockingProcessInfo>> lockedFiles,
            int attemptNumber,
            int maxAttempts)
        {
            System.Console.WriteLine();
            System.Console.WriteLine("╔══════════════════════════════════════════════════════════════════════════════");
            System.Console.WriteLine($"║ FILE LOCKS DETECTED (Attempt {attemptNumber})");
            System.Console.WriteLine("╚══════════════════════════════════════════════════════════════════════════════");
            System.Console.WriteLine();
            System.Console.WriteLine("The following files are locked by running processes:");
            System.Console.WriteLine();

            // Files are listed by file name only, each followed by one line per locking process
            // built from its description, so two paths with the same file name print identically.
            foreach (var kvp in lockedFiles)
            {
                string fileName = Path.GetFileName(kvp.Key);
                System.Console.WriteLine($"  {fileName}");

                foreach (var processInfo in kvp.Value)
                {
                    System.Console.WriteLine($"    └─ {processInfo.GetDescription()}");
                }

                System.Console.WriteLine();
            }

            System.Console.WriteLine("Please choose an action:");
            System.Console.WriteLine();
            System.Console.WriteLine("  [1] Terminate locking processes and continue upgrade");
            System.Console.WriteLine("  [2] Retry (after manually resolving locks)");
            System.Console.WriteLine("  [3] Cancel upgrade");
            System.Console.WriteLine();

            System.Console.Write("Enter your choice (1-3): ");
            // Surrounding whitespace is trimmed, so " 2 " counts as 2; end of input gives null and
            // falls to the default case.
            string? input = System.Console.ReadLine()?.Trim();

            switch (input)
            {
                // Returns TerminateAndContinue without ending any process itself; the caller acts
                // on the choice.
                case "1":
                    System.Console.WriteLine("→ Terminating processes...");
                    return LockResolutionAction.TerminateAndContinue;

                case "2":
                    System.Console.WriteLine("→ Retrying lock detection...");
                    return LockResolutionAction.Retry;

                case "3":
                    System.Console.WriteLine("→ Cancelling upgrade...");
                    return LockResolutionAction.Cancel;

                // Anything other than 1, 2 or 3, including empty input, cancels instead of asking
                // again, so a typo stops the upgrade.
                default:
                    System.Console.WriteLine("→ Invalid choice, cancelling upgrade...");
                    return LockResolutionAction.Cancel;
            }
        }
    }
}

using System.Diagnostics;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Interfaces;
using SOLROTIA.Console.Common.Enums;

namespace SOLROTIA.Console.Common.Utils;

/// <summary>
/// Finds the processes that have files of a folder loaded (the server's assemblies are held by
/// the process that loaded them) and lets the strategy decide whether to end them, retry or stop.
/// </summary>
public static class FileLockResolutionHelper
{
    private const int MaxAttempts = 3;

    /// <summary>
    /// True once no process holds a file matching the pattern under the folder; false when the
    /// strategy cancels or the locks remain after the last attempt.
    /// </summary>
    public static bool TryResolveFileLocks(string directory, string searchPattern, ILockResolutionStrategy strategy, ILogger logger)
    {
        for (var attempt = 1; attempt <= MaxAttempts; attempt++)
        {
            var lockedFiles = FindLockingProcesses(directory, searchPattern);
            if (lockedFiles.Count == 0)
            {
                return true;
            }

            var action = strategy.RequestUserAction(lockedFiles, attempt, MaxAttempts);
            if (action == LockResolutionAction.Cancel)
            {
                logger.LogWarning("File lock resolution cancelled.");
                return false;
            }

            if (action == LockResolutionAction.TerminateAndContinue)
            {
                foreach (var processInfo in lockedFiles.Values.SelectMany(p => p).GroupBy(p => p.ProcessId).Select(g => g.First()))
                {
                    TerminateProcess(processInfo, logger);
                }
            }
        }

        return FindLockingProcesses(directory, searchPattern).Count == 0;
    }

    private static Dictionary<string, List<LockingProcessInfo>> FindLockingProcesses(string directory, string searchPattern)
    {
        var lockedFiles = new Dictionary<string, List<LockingProcessInfo>>(StringComparer.OrdinalIgnoreCase);
        if (!Directory.Exists(directory))
        {
            return lockedFiles;
        }

        var files = new HashSet<string>(Directory.GetFiles(directory, searchPattern, SearchOption.AllDirectories).Select(Path.GetFullPath), StringComparer.OrdinalIgnoreCase);
        foreach (var process in Process.GetProcesses())
        {
            using (process)
            {
                foreach (var file in GetModuleFileNames(process).Where(files.Contains))
                {
                    if (!lockedFiles.TryGetValue(file, out var processes))
                    {
                        lockedFiles[file] = processes = new List<LockingProcessInfo>();
                    }

                    processes.Add(new LockingProcessInfo(process.Id, process.ProcessName));
                }
            }
        }

        return lockedFiles;
    }

    /// <summary>
    /// Processes this one may not inspect (other users', system ones, exited) are skipped.
    /// </summary>
    private static IEnumerable<string> GetModuleFileNames(Process process)
    {
        try
        {
            return process.Modules.Cast<ProcessModule>().Select(m => m.FileName).Where(f => !string.IsNullOrEmpty(f)).Select(Path.GetFullPath).ToList();
        }
        catch (Exception)
        {
            return Enumerable.Empty<string>();
        }
    }

    private static void TerminateProcess(LockingProcessInfo processInfo, ILogger logger)
    {
        try
        {
            using var process = Process.GetProcessById(processInfo.ProcessId);
            logger.LogInfo($"Terminating {processInfo.GetDescription()}...");
            process.Kill();
            process.WaitForExit(10000);
        }
        catch (ArgumentException)
        {
            // Already exited.
        }
        catch (Exception ex)
        {
            logger.LogWarning($"Could not terminate {processInfo.GetDescription()}: {ex.Message}");
        }
    }
}

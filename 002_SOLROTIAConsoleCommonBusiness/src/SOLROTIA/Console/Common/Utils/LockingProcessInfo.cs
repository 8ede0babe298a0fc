namespace SOLROTIA.Console.Common.Utils;

/// <summary>
/// A running process that holds one of the files an operation needs to replace.
/// </summary>
public class LockingProcessInfo
{
    public LockingProcessInfo(int processId, string processName)
    {
        ProcessId = processId;
        ProcessName = processName;
    }

    public int ProcessId { get; }

    public string ProcessName { get; }

    public string GetDescription()
    {
        return $"{ProcessName} (PID {ProcessId})";
    }
}

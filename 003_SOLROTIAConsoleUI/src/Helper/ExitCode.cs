namespace SOLROTIA.Console.UI.Helper;

/// <summary>
/// Exit code of a command run through UICommandRunner, as CommandOutput.ExitCode holds it.
/// </summary>
public enum ExitCode
{
    Success = 0,
}

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// A job that the command line or the desktop console runs; Execute returns false when the
/// job failed.
/// </summary>
public interface IConsoleAction
{
    bool Execute();
}

/*
 * A named command with a context; it can produce a response file, with or without sensitive
 * information, and convert itself into a console action.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models
{
    public interface IConsoleCommand
    {
        string CommandName { get; }

        string Context { get; }

        string GetResponseFile(bool includeSensitiveInformation);

        IConsoleAction ToConsoleAction(ILogger logger);
    }
}

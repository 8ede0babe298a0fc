/*
 * Adds an asynchronous, cancellable Execute that takes a logger and returns success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models
{
    internal interface IAsyncConsoleCommand : IConsoleCommand
    {
        Task<bool> Execute(ILogger logger, CancellationToken cancellationToken = default);
    }
}

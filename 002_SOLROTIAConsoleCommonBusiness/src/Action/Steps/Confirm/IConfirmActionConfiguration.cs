using System;

namespace SOLROTIA.Console.Common.Business.Action.Steps.Confirm;

/// <summary>
/// How an action asks the user to go on; Quiet skips every question.
/// </summary>
public interface IConfirmActionConfiguration : IActionConfiguration
{
    Func<string, bool> Confirm { get; }

    bool Quiet { get; }
}

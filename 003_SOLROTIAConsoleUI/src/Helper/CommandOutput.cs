using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.UI.Helper;

/// <summary>
/// Holds an exit code and the captured output text together as one result object.
/// </summary>
public class CommandOutput
{
    public int ExitCode { get; set; }
    public string Output { get; set; }
}

using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Configuration of a step that works on one installed instance and its database.
/// </summary>
public interface IDPSInstanceConfiguration : IActionConfiguration
{
    IInstanceInformation CurrentInstanceInformation { get; }

    IDatabaseAdapter DatabaseAdapter { get; }
}

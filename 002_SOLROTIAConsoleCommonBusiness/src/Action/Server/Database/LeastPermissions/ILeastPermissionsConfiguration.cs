using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

/// <summary>
/// Database and scripts used to give a database user only the permissions it needs.
/// </summary>
public interface ILeastPermissionsConfiguration : IActionConfiguration
{
    bool Contained { get; }

    IDatabaseAdapter DatabaseAdapter { get; }

    string DatabaseScriptsPath { get; }

    bool UseWindowsUser { get; }

    bool CanAlterLoginUsers();

    bool IsDbOwner();

    bool LoginExists(string userName);
}

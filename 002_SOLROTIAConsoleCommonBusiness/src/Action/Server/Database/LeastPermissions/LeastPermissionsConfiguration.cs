using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

/// <summary>
/// Least permissions asked for from the desktop's advanced credentials: the database comes from
/// the connection settings given, the scripts from the instance.
/// </summary>
public abstract class LeastPermissionsConfiguration : BaseDatabaseConfiguration<LeastPermissionsArguments>, ILeastPermissionsConfiguration
{
    protected LeastPermissionsConfiguration(LeastPermissionsArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }

    public bool Contained => Arguments.Contained;

    public string DatabaseScriptsPath => CurrentInstanceInformation.DatabaseUpdateScriptsPath;

    public bool UseWindowsUser => Arguments.UseWindowsUsers;

    /// <summary>
    /// The console credentials of the arguments, not the ones stored in the instance, so the
    /// settings being edited are the ones used.
    /// </summary>
    protected override IDatabaseAdapter InitializeDatabaseAdapter()
    {
        return ActionDatabaseAdapter;
    }
}

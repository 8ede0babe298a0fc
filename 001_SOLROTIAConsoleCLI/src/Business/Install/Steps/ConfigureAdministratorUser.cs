/*
 * Install step that creates the first administrator account in the console database and refuses to
 * run when a user with that name already exists. The constructor builds the adapter from the
 * console credentials and the target database name. Run checks whether the user exists, builds the
 * user entity and saves it together with the password.
 */
using Daldevel.RemoteDesktopManager.Business.Entities;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class ConfigureAdministratorUser : InstallStep
  {
    private readonly IDatabaseAdapter database;

    public ConfigureAdministratorUser(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      var connectionString =
        SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
          Configuration.InstallArguments.DatabaseIntegratedSecurity,
          Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword,
          Configuration.InstallArguments.DatabaseName);

      database = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, Logger);
    }

    protected override bool Run()
    {
      // An existing user makes the step fail; the account is never updated.
      if (!database.UserExist(Configuration.InstallArguments.AdministratorUsername))
      {
        LogInfo("Configuring administrator settings...");

        var user = CreateUserIdentity();
        if (!database.SaveUserInfo(user, Configuration.InstallArguments.AdministratorPassword))
        {
          LogError("Error while creating administrator.");
          return false;
        }
      }
      else
      {
        LogError("Administrator user already exist.");
        return false;
      }

      LogDone();
      return true;
    }

    /// <summary>
    /// Builds a personal, administrator-level user with add, edit and delete rights, the given
    /// email and an en-US culture. The password is not set on the entity; Run passes it separately
    /// to SaveUserInfo.
    /// </summary>
    private UserEntity CreateUserIdentity()
    {
      var config = UserEntity.Create();

      config.UserAccount.Email = Configuration.InstallArguments.AdministratorEmail;
      config.UserProfile.Culture = "en-US";

      config.UserSecurity.Name = Configuration.InstallArguments.AdministratorUsername;
      config.UserSecurity.CanAdd = true;
      config.UserSecurity.CanEdit = true;
      config.UserSecurity.CanDelete = true;
      config.UserSecurity.IsAdministrator = true;
      config.UserSecurity.ServerUserType = Daldevel.RemoteDesktopManager.ServerUserType.Personal;
      config.UserSecurity.UserType = 0;

      return config;
    }
  }
}

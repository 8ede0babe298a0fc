/*
 * Creates the initial administrator account in the server database during installation. It builds
 * a fully privileged user entity and saves it with the supplied password through the
 * configuration's database adapter. It does nothing for an existing versioned database unless a
 * SQL migration is running, and it fails if the username already exists.
 */
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
	internal class ConfigureAdministratorUser : InstallStep
	{
		public ConfigureAdministratorUser(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			// An existing database that already has a version number keeps its users. A migration
			// still needs an administrator, so it does not skip.
			if (Configuration.ExistingDatabaseHasVersionNumber && !Configuration.Arguments.IsSqlMigration) { return true; }

			if (!Configuration.DatabaseAdapter.UserExist(Configuration.Arguments.AdministratorUsername))
			{
				LogInfo("Configuring administrator settings...");
				var identity = CreateUserIdentity();

				if (Configuration.Arguments.BasicInstallation)
				{
					// A basic installation forces the administrator to replace the supplied
					// password at the next logon.
					identity.UserAccount.UserMustChangePasswordAtNextLogon = true;
				}

				if (!Configuration.DatabaseAdapter.SaveUserInfo(identity, Configuration.Arguments.AdministratorPassword))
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
		/// Grants add, edit, delete and administrator rights with standard user types. It takes the
		/// email and name from the arguments and fixes the profile culture to en-US.
		/// </summary>
		private UserEntity CreateUserIdentity()
		{
			var identity = UserEntity.Create();
			identity.UserAccount.Email = Configuration.Arguments.AdministratorEmail;
			identity.UserProfile.Culture = "en-US";

			identity.UserSecurity.Name = Configuration.Arguments.AdministratorUsername;
			identity.UserSecurity.CanAdd = true;
			identity.UserSecurity.CanEdit = true;
			identity.UserSecurity.CanDelete = true;
			identity.UserSecurity.IsAdministrator = true;
			identity.UserSecurity.ServerUserType = ServerUserType.Standard;
			identity.UserSecurity.UserType = UserType.Standard;
			return identity;
		}
	}
}

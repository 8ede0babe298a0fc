/*
 * Creates and deletes API application users through the base manager's login handling. A created
 * user gets generated credentials and the id that the server assigns when it is saved.
 */
using System;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;

// ReSharper disable once CheckNamespace
namespace SOLROTIA.Console.CLI.Manager
{
    public class SOLROTIAApplicationUserManager : BaseAPIWrapperManager
    {
        public ApplicationUser CreateApplicationUser(ApiLoginCredentials loginCredentials)
        {
            return ExecuteAction(loginCredentials, CreateApplicationUser);
        }

        public void DeleteApplicationUser(ApiLoginCredentials loginCredentials, Guid userId)
        {
            ExecuteAction<object>(loginCredentials, () => DeleteApplicationUser(userId));
        }

        private InfoDataEntity<object> DeleteApplicationUser(Guid userId)
        {
            return new InfoDataEntity<object>(GetApiWrapper().DeleteUser(userId));
        }

        private InfoDataEntity<ApplicationUser> CreateApplicationUser()
        {
            var api = GetApiWrapper();
            // Key is one random GUID string, and Secret is two GUID strings concatenated, 36 plus
            // 36 characters. The user is allowed to save recordings.
            var applicationUser = new ApplicationUser
            {
                Name = "Recording Server Application User",
                Key = Guid.NewGuid().ToString(),
                Secret = Guid.NewGuid().ToString() + Guid.NewGuid(),
                CanSaveRecordings = true
            };
            var responseSave = api.SaveApplicationUser(applicationUser);
            // On a save error the failure is wrapped without data, so ExecuteAction throws with
            // its message.
            if (responseSave.HasError)
            {
                return new InfoDataEntity<ApplicationUser>(responseSave);
            }
            // The saved user's id is taken from the key in the save response.
            applicationUser.Id = responseSave.Data.Key;
            return new InfoDataEntity<ApplicationUser>(applicationUser, responseSave);
        }
    }
}

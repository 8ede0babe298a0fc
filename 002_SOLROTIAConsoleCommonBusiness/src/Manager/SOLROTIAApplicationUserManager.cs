/*
 * Creates and deletes application users through the base class's ExecuteAction, which supplies the
 * token or the login and logout and throws on error. Each private helper returns an InfoDataEntity
 * that the base class unwraps into plain data.
 */
using System;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;

namespace SOLROTIA.Console.Common.Business.Manager;

public class SOLROTIAApplicationUserManager : BaseAPIWrapperManager
{
    public ApplicationUser CreateApplicationUser(ApiLoginCredentials loginCredentials)
    {
        return ExecuteAction(loginCredentials, CreateApplicationUser);
    }

    public void DeleteApplicationUser(ApiLoginCredentials loginCredentials, Guid userId)
    {
        // object is used as T because delete yields no data; the unwrapped result is discarded.
        ExecuteAction<object>(loginCredentials, () => DeleteApplicationUser(userId));
    }

    private InfoDataEntity<ApplicationUser> CreateApplicationUser()
    {
        var apiWrapper = GetApiWrapper();
        // The key is a random GUID and the secret two GUIDs joined as text.
        var applicationUser = new ApplicationUser
        {
            Key = Guid.NewGuid().ToString(),
            Name = "Recording Server Application User",
            Secret = Guid.NewGuid() + Guid.NewGuid().ToString(),
            CanSaveRecordings = true
        };

        var saveResult = apiWrapper.SaveApplicationUser(applicationUser);

        // On a failed save, only the error is passed on and no user is returned.
        if (saveResult.HasError)
            return new InfoDataEntity<ApplicationUser>(saveResult);

        // Id is taken from the saved record's Key.
        applicationUser.Id = saveResult.Data.Key;

        return new InfoDataEntity<ApplicationUser>(applicationUser, saveResult);
    }

    private InfoDataEntity<object> DeleteApplicationUser(Guid userId)
    {
        var apiWrapper = GetApiWrapper();
        return new InfoDataEntity<object>(apiWrapper.DeleteUser(userId));
    }
}

/*
 * Runs API calls through one shared wrapper, either reusing a token the caller supplies or
 * wrapping the call in a login and logout. ExecuteAction chooses the path: with a token, it stores
 * it in tokenId and calls the action directly; without one, LoginActionLogout logs in first. Both
 * paths turn an error result into a SolrotiaException and return only the result's data. The
 * wrapper is built once per instance with whatever tokenId holds at that moment, so tokenId is
 * assigned before the first GetApiWrapper call on the token path.
 */
using System;
using SOLROTIA.Cli.ApiWrapper;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Manager;

public class BaseAPIWrapperManager
{
    protected CliApiWrapper apiWrapper;
    protected Guid tokenId;

    protected T ExecuteAction<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func) where T : class
    {
        if (loginCredentials.Token.HasValue)
        {
            tokenId = loginCredentials.Token.Value;
            GetApiWrapper(loginCredentials.Server);
            return ExecuteActionInternal(loginCredentials, func);
        }

        return LoginActionLogout(loginCredentials, func);
    }


    /// <summary>
    /// Creates the wrapper on first use only; later calls return the same instance and ignore
    /// server, so the first server and tokenId passed in stay in effect.
    /// </summary>
    protected CliApiWrapper GetApiWrapper(string server = null) => apiWrapper ??= new CliApiWrapper(server, tokenId);


    protected InfoDataEntity<LoginEntity> LoginInternal(ApiLoginCredentials loginCredentials)
    {
        var loginResult = GetApiWrapper(loginCredentials.Server).Login(loginCredentials.Username, loginCredentials.Password);

        if (loginResult.IsSuccessful)
            tokenId = loginResult.Data.TokenId;

        return loginResult;
    }


    /// <summary>
    /// tokenId is reset only when logout succeeds; a failed logout leaves it set.
    /// </summary>
    protected SaveInfoEntity LogoutInternal(ApiLoginCredentials loginCredentials = null)
    {
        var logout = GetApiWrapper(loginCredentials?.Server).Logout();

        if (logout.IsSuccessful)
            tokenId = Guid.Empty;

        return logout;
    }

    private T ExecuteActionInternal<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func)
        where T : class
    {
        var results = func.Invoke();
        if (results.HasError)
            throw new SolrotiaException(results.ErrorMessage);

        return results.Data;
    }

    private T LoginActionLogout<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func)
        where T : class
    {
        var loginResult = LoginInternal(loginCredentials);

        // Falls back to a fixed message when login reports an error without text.
        if (loginResult.HasError)
            throw new SolrotiaException(!string.IsNullOrEmpty(loginResult.ErrorMessage) ? loginResult.ErrorMessage : "Invalid Username or password.");

        var results = func.Invoke();
        if (results.HasError)
        {
            // Logs out before throwing so the session opened above is closed on failure too; the
            // logout result is not checked.
            LogoutInternal();
            throw new SolrotiaException(results.ErrorMessage);
        }

        LogoutInternal();
        return results.Data;
    }
}

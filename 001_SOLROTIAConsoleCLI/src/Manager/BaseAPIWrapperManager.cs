/*
 * Base for managers that call the server API through one cached wrapper and a shared token.
 * ExecuteAction either reuses a token from earlier login credentials, sending their session key
 * with requests, or logs in, runs the call and logs out again. A failed call surfaces as a
 * SolrotiaException with the server's error message, and a successful call returns only the result
 * data.
 */
using System;
using SOLROTIA.Cli.ApiWrapper;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Manager
{
    public class BaseAPIWrapperManager
    {
        /// <summary>
        /// Created on first use and reused afterwards, so the server and token given at that first
        /// call stay for the manager's lifetime.
        /// </summary>
        protected CliApiWrapper apiWrapper;
        protected Guid tokenId;

        protected T ExecuteAction<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func) where T : class
        {
            // Setting tokenId before GetApiWrapper means that a newly created wrapper uses this
            // token.
            if (loginCredentials.Token.HasValue)
            {
                tokenId = loginCredentials.Token.Value;

                // Set Session Header on API, to ensure using the same Session for all request. Needed by Load Balance
                var apiWrapper = GetApiWrapper(loginCredentials.Server);
                apiWrapper.SessionKey = loginCredentials.SessionKey;

                return ExecuteActionInternal(loginCredentials, func);
            }

            return LoginActionLogout(loginCredentials, func);
        }

        protected CliApiWrapper GetApiWrapper(string server = null)
        {
            if (apiWrapper != null)
            {
                return apiWrapper;
            }

            return apiWrapper = new CliApiWrapper(server, tokenId);
        }

        protected InfoDataEntity<LoginEntity> LoginInternal(ApiLoginCredentials loginCredentials)
        {
            // Stores the returned token on success. A failed login leaves the token unchanged, and
            // the result is returned for the caller to check.
            var login = GetApiWrapper(loginCredentials.Server).Login(loginCredentials.Username, loginCredentials.Password);
            if (login.IsSuccessful)
            {
                tokenId = login.Data.TokenId;
            }
            return login;
        }

        protected SaveInfoEntity LogoutInternal(ApiLoginCredentials loginCredentials = null)
        {
            // Without credentials the server is null, which has no effect once the wrapper is
            // cached. A successful logout clears the token.
            var logout = GetApiWrapper(loginCredentials?.Server).Logout();
            if (logout.IsSuccessful)
            {
                tokenId = Guid.Empty;
            }
            return logout;
        }

        private T ExecuteActionInternal<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func) where T : class
        {
            var result = func.Invoke();

            if (result.HasError)
            {
                throw new SolrotiaException(result.ErrorMessage);
            }

            return result.Data;
        }

        /// <summary>
        /// A login failure throws with the server's message or a default one. On an error from the
        /// call, logout still runs before the exception is thrown.
        /// </summary>
        private T LoginActionLogout<T>(ApiLoginCredentials loginCredentials, Func<InfoDataEntity<T>> func) where T : class
        {
            var login = LoginInternal(loginCredentials);

            if (login.HasError)
            {
                throw new SolrotiaException(!string.IsNullOrEmpty(login.ErrorMessage) ? login.ErrorMessage : "Invalid Username or password.");
            }

            var result = func.Invoke();

            if (result.HasError)
            {
                LogoutInternal();
                throw new SolrotiaException(result.ErrorMessage);
            }

            LogoutInternal();

            return result.Data;
        }
    }
}

/*
 * Opens and closes API sessions that later calls can reuse. Login returns credentials carrying the
 * server, the token and the wrapper's session key, and logout ends the session for a given token.
 */
using System;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.Common.Business.Exceptions;

// ReSharper disable once CheckNamespace
namespace SOLROTIA.Console.CLI.Manager
{
    class SOLROTIALoginManager : BaseAPIWrapperManager
    {
        public ApiLoginCredentials Login(ApiLoginCredentials loginCredentials)
        {
            var login = LoginInternal(loginCredentials);
            if (login.HasError)
            {
                throw new SolrotiaException($"{login.Data.Message} ({login.Data.Result})");
            }
            return new ApiLoginCredentials
            {
                Server = loginCredentials.Server,
                Token = login.Data.TokenId,
                SessionKey = apiWrapper.SessionKey
            };
        }

        public void Logout(ApiLoginCredentials loginCredentials)
        {
            // Credentials without a token have no session to end, so logout does nothing.
            if (!loginCredentials.Token.HasValue)
            {
                return;
            }

            // The token is set before the wrapper is fetched, so a wrapper created here carries
            // this token.
            tokenId = loginCredentials.Token.Value;
            var logout = LogoutInternal(loginCredentials);
            if (logout.HasError)
            {
                throw new SolrotiaException(logout);
            }
        }
    }
}

/*
 * Login returns a new credentials object holding the caller's server and the token from the login
 * result, so the input object is not changed. Logout uses that token and returns at once when none
 * is present. Both calls go through the inherited internal API calls and raise SolrotiaException
 * when the result reports an error.
 */
using SOLROTIA.Cli.ApiWrapper.Models.Results;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Cli.ApiWrapper.Models;

namespace SOLROTIA.Console.Common.Business.Manager
{
    /// <summary>
    /// Logs in and out of the server API and turns an error result into a SolrotiaException.
    /// </summary>
    class SOLROTIALoginManager : BaseAPIWrapperManager
    {

        public ApiLoginCredentials Login(ApiLoginCredentials loginCredentials)
        {
            var infoData = LoginInternal(loginCredentials);

            if (infoData.HasError)
            {
                // The message is the result text followed by the result code in parentheses.
                throw new SolrotiaException($"{infoData.Data.Message} ({infoData.Data.Result})");
            }

            return new ApiLoginCredentials
            {
                Server = loginCredentials.Server,
                Token = infoData.Data.TokenId
            };
        }

        public void Logout(ApiLoginCredentials loginCredentials)
        {
            // If token are not already cached
            if (!loginCredentials.Token.HasValue)
            {
                return;
            }

            // Stores the token in the inherited tokenId field before LogoutInternal runs.
            tokenId = loginCredentials.Token.Value;

            SaveInfoEntity infoData = LogoutInternal(loginCredentials);
            if (infoData.HasError)
            {
                // The message comes from the explicit string conversion defined on the result
                // type.
                throw new SolrotiaException((string)infoData);
            }
        }
    }
}

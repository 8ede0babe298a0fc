/*
 * Checks a server URL by delegating to the API wrapper obtained for that URL.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Manager
{
    internal class SOLROTIAServerManager : BaseAPIWrapperManager
    {
        public bool IsUrlValid(string url)
        {
            return this.GetApiWrapper(url).ValidateUrl();
        }
    }
}

/*
 * Asks an API wrapper built for the given address whether that address is a valid server URL. The
 * wrapper is cached, so later calls reuse the first URL.
 */
using System;
using SOLROTIA.Cli.ApiWrapper;
using SOLROTIA.Console.Common.Business.Exceptions;

// ReSharper disable once CheckNamespace
namespace SOLROTIA.Console.CLI.Manager
{
    class SOLROTIAServerManager : BaseAPIWrapperManager
    {
        public bool IsUrlValid(string url)
        {
            var apiWrapper = GetApiWrapper(url);
            return apiWrapper.ValidateUrl();
        }
    }
}

/*
 * Checks access URIs in order and stops at the first failure, returning false with a message for
 * it. A URI fails if it is not absolute, or if it uses plain http while HTTPS is forced. An empty
 * list passes with an empty message.
 */
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Validation
{
    public class AccessUrisValidation
    {
        public static bool ValidateAccessUris(IEnumerable<string> accessUris, bool forceHttps, out string errorMessage)
        {
            errorMessage = string.Empty;
            foreach (string value in accessUris)
            {
                // A relative address such as "/solrotia" fails here because only absolute URIs are
                // accepted.
                if (!System.Uri.TryCreate(value, System.UriKind.Absolute, out var uriResult))
                {
                    errorMessage = $"The access uri ({value}) is invalid. Please make sure it is valid.";
                    return false;
                }

                if (!ValidateProtocol(uriResult.Scheme, forceHttps))
                {
                    errorMessage = $"You force HTTPS on your instance. Please make sure the access uri ({value}) starts with 'https'.";
                    return false;
                }
            }

            return true;
        }

        private static bool ValidateProtocol(string protocol, bool forceHttps)
        {
            if (forceHttps)
            {
                return !protocol.Equals(System.Uri.UriSchemeHttp);
            }

            return true;
        }
    }
}

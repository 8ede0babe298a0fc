/*
 * Validates the main access URI together with any additional ones, but only when the package
 * version supports access URIs. Older packages pass without any check.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    internal class AccessUris : BaseValidation
    {
        public AccessUris(InstallConfiguration configuration) : base(configuration)
        {
        }

        public override bool Validate()
        {
            // An explicit InstallVersion wins. Otherwise the version is read from the source zip
            // for the given release type.
            var packageVersion = Arguments.InstallVersion ?? VersionHelper.GetVersion(Arguments.SourceZipPath, Arguments.ReleaseType);

            if (!VersionHelper.IsAccessUriSupported(packageVersion))
            {
                return true;
            }

            // A null additional list counts as empty, and the main URI is appended after the
            // additional ones.
            var listAccessUris = new List<string>((Configuration.Arguments.AdditionalAccessUris ?? System.Array.Empty<string>()))
            {
                Configuration.Arguments.AccessUri
            };

            // HTTPS is required unless DisableHttps is set.
            if (!AccessUrisValidation.ValidateAccessUris(listAccessUris, !Configuration.Arguments.DisableHttps, out var error))
            {
                LogError(error);
                return false;
            }

            return true;
        }
    }
}

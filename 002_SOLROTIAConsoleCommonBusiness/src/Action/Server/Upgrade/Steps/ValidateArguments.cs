/*
 * Checks the upgrade arguments. A release type given without a zip path must parse as a
 * ReleaseType. When access URIs are needed, the main URI must be non-empty, and together with any
 * additional URIs it must pass the shared validation under the ForceHttps setting.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class ValidateArguments : UpgradeStep
    {
        public ValidateArguments(UpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<UpgradeConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        /// <summary>
        /// The release type is checked first; if it fails, the access URI check does not run
        /// because &amp;&amp; short-circuits.
        /// </summary>
        protected override bool Run() => ValidateReleaseType() && ValidateAccessUri();

        private bool ValidateAccessUri()
        {
            var accessUriNeeded = Configuration.AccessUriNeeded;

            if (!accessUriNeeded)
            {
                return true;
            }

            if (string.IsNullOrEmpty(Configuration.Arguments.AccessUri))
            {
                LogError("Access URI cannot be empty.");
                return false;
            }

            // A null additional list counts as empty, and the main URI is added last. For example,
            // additional [a, b] with main c gives [a, b, c] for validation.
            var allAccessUris = new List<string>(Configuration.Arguments.AdditionalAccessUris ?? Array.Empty<string>()) { Configuration.Arguments.AccessUri };
            var isUrisValid = AccessUrisValidation.ValidateAccessUris(allAccessUris, Configuration.ForceHttps, out string errorMessage);

            if (!isUrisValid)
            {
                LogError(errorMessage);
                return false;
            }

            return true;
        }

        private bool ValidateReleaseType()
        {
            // When a zip path is given, the release type is not checked. Parsing ignores case, and
            // the parsed value is discarded.
            if (string.IsNullOrWhiteSpace(Configuration.Arguments.UpgradeZipPath) && !string.IsNullOrWhiteSpace(Configuration.Arguments.ReleaseType))
            {
                if (!Enum.TryParse<ReleaseType>(Configuration.Arguments.ReleaseType, true, out _))
                {
                    LogError("Invalid release type");
                    return false;
                }
            }

            return true;
        }
    }
}

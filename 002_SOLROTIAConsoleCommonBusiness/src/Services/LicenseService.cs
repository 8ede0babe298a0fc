/*
 * Works on the data source licenses stored through the database adapter: they are read back
 * through the helper's conversion, passed through AutoMigrateLicensesTo2025, and written back with
 * SaveLicenses. The migration is a fixed pipeline. It drops the gateway free serial, asks the
 * licensing API for tokens where needed, then drops licenses whose token marks them as
 * unsupported, logging each removal with a masked serial. Fetched tokens are written into the
 * license objects themselves, so the input collection's items also carry them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Licensing;
using Daldevel.Licensing.Entities;
using Daldevel.Licensing.Enums;
using Daldevel.RemoteDesktopManager.Business;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using ProductResources = Daldevel.RemoteDesktopManager.Properties.UIResources;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Services
{
    /// <summary>
    /// Migrates stored data source licenses, removing the free gateway serial, filling in missing
    /// JWTs from the license API and dropping unsupported licenses, then saves them in BRAROVAN form.
    /// </summary>
    public class LicenseService
    {
        private readonly IDatabaseAdapter _dbAdapter;
        private readonly ILogger _logger;
        /// <summary>
        /// Compared case-insensitively in IsGatewayFreeSerial; any license carrying this serial is
        /// dropped before any API call.
        /// </summary>
        private const string GatewayFreeLicense = "00000-00000-00000-00000-GFREE";

        public LicenseService(IDatabaseAdapter dbAdapter, ILogger logger)
        {
            _dbAdapter = dbAdapter;
            _logger = logger;
        }

        /// <summary>
        /// The out collection is always set, even when false is returned, so the caller can still
        /// save the partial result. True means every remaining license has a token.
        /// </summary>
        public bool AutoMigrateLicensesTo2025(ICollection<DataSourceLicense> allLicenses, out ICollection<DataSourceLicense> newLicenses)
        {
            newLicenses = RemoveGatewayFreeLicense(allLicenses);

            if (HasMissingJwtTokens(newLicenses))
            {
                newLicenses = FetchMissingJWTs(newLicenses);
            }

            newLicenses = RemoveInvalidAndUnsupported(newLicenses);

            // Licenses with a blank token survive RemoveInvalidAndUnsupported, so false here means
            // at least one of them could not be filled from the API.
            return !HasMissingJwtTokens(newLicenses);
        }

        public ICollection<DataSourceLicense> GetAllLicenses()
        {
            return LicenseHelper.DeobfustcateBRAROVANLicenses(_dbAdapter.GetObfuscatedLicenses());
        }

        public ICollection<DataSourceLicense> GetAllLicensesFromSQLDataSource()
        {
            return LicenseHelper.DeobfustcateSQLLicenses(_dbAdapter.GetObfuscatedLicenses());
        }

        public bool HasMissingJwtTokens(ICollection<DataSourceLicense> licenses)
        {
            // An empty collection yields false, so nothing is fetched for it.
            return licenses.Any(l => string.IsNullOrWhiteSpace(l.SerialJwt));
        }

        public ICollection<DataSourceLicense> RemoveInvalidAndUnsupported(IEnumerable<DataSourceLicense> licenses)
        {
            var migrated = new List<DataSourceLicense>();

            foreach (var license in licenses)
            {
                // A blank token leaves nothing to check, so such licenses are kept; only licenses
                // whose token fails IsSupported are dropped.
                if (string.IsNullOrWhiteSpace(license.SerialJwt) || IsSupported(license))
                {
                    migrated.Add(license);
                    continue;
                }

                _logger.LogWarning($"License {ObfuscateSerial(license.OSC)} was removed during migration because it {DescribeExclusion(license)}.");
            }

            return migrated;
        }

        public bool SaveLicenses(ICollection<DataSourceLicense> licenses)
        {
            // Null or empty input returns true without writing, so an empty migration result never
            // overwrites what is stored.
            if (licenses.IsNullOrEmpty())
            {
                _logger.LogWarning("No licenses were left after migration. The stored licenses were kept untouched instead of being erased.");
                return true;
            }

            return _dbAdapter.SaveLicenses(LicenseHelper.ObfuscateLicensesForBrarovan(licenses));
        }

        private static string DescribeExclusion(DataSourceLicense license)
        {
            // The checks run in the same order as in IsSupported, and the first one that fails
            // picks the message; for example, a free trial license is reported as free.
            if (!license.IsValidJWT)
            {
                return "has an invalid or unresolvable JWT";
            }

            if (license.IsFree)
            {
                return "is a free license";
            }

            if (license.IsTrial)
            {
                return "is a trial license";
            }

            if (license.IsCal)
            {
                return "is a client access license";
            }

            if (license.IsGateway)
            {
                return "is a standalone gateway license";
            }

            return "is not a supported license type";
        }

        private static bool IsGatewayFreeSerial(DataSourceLicense license)
        {
            return license.Serial.Equals(GatewayFreeLicense, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsSupported(DataSourceLicense license)
        {
            // A gateway license passes only when it is also a package. Every other flag must be
            // clear and the token valid.
            return license.IsValidJWT
                && !license.IsFree
                && !license.IsTrial
                && !license.IsCal
                && (license.IsPackage || !license.IsGateway);
        }

        /// <summary>
        /// Masks every group after the first, because Aggregate starts from the first group
        /// unchanged. "ABCDE-12345-FGHIJ" becomes "ABCDE-XXXXX-XXXXX", while a serial without
        /// dashes such as "ABC12" becomes "XXXXX". Null or blank input is returned as is.
        /// </summary>
        private static string ObfuscateSerial(string serial)
        {
            if (string.IsNullOrWhiteSpace(serial))
            {
                return serial;
            }

            var groups = serial.Split('-');
            if (groups.Length == 1)
            {
                return new string('X', serial.Length);
            }

            return groups.Aggregate((masked, group) =>
                masked + "-" + new string('X', group.Length));
        }

        private ICollection<DataSourceLicense> FetchMissingJWTs(ICollection<DataSourceLicense> licenses)
        {
            bool HasCorrectlyFormedJWT(DataSourceLicense license)
            {
                // We correctly fetched the JWT if there is an actual token but it is in an invalid state (see IsInvalidToken)
                // IsInvalidToken is ambiguous: it means we fetched the token properly, but it is no longer valid (expired etc)
                // We now have a new JWT to use, so it is no longer invalid.

                return !string.IsNullOrWhiteSpace(license.SerialJwt) && license.IsInvalidToken;
            }

            foreach (var license in licenses)
            {
                // Licenses that already hold a token flagged as invalid are skipped, as are ones
                // with no serial. All others are refreshed from the API, including those whose
                // token looks usable.
                if (HasCorrectlyFormedJWT(license) == false && !string.IsNullOrWhiteSpace(license.Serial))
                {
                    try
                    {
                        var licenseFromAPI = GetLicenseFromLicenseAPI(license.Serial);
                        // The null-conditional makes a null reply count as not valid. Only a valid
                        // token replaces the stored one; otherwise the old value is kept.
                        if (licenseFromAPI?.TokenMetadata.IsValid == true)
                        {
                            license.SerialJwt = licenseFromAPI.TokenMetadata.RawToken;
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure for one serial is logged and the loop moves on, so the
                        // remaining serials are still refreshed.
                        _logger.LogError(exception);
                    }
                }
            }

            return licenses;
        }

        /// <summary>
        /// Asks the licensing library to refresh the serial with the options below; exceptions from
        /// it reach the catch in FetchMissingJWTs.
        /// </summary>
        private DaldevelLicense GetLicenseFromLicenseAPI(string serial)
        {
            LicensingOptions options = new LicensingOptions()
            {
                Version = 4,
                EnvironmentValidation = EnvironmentValidation.SyncDateTimeUtc
            };
            
            var license = DaldevelLicenseManager.Refresh(serial, options);
            return license;
        }

        private ICollection<DataSourceLicense> RemoveGatewayFreeLicense(IEnumerable<DataSourceLicense> licenses)
        {
            // Builds a new list, so the caller's collection keeps all its entries.
            return licenses.Where(l => !IsGatewayFreeSerial(l))
                .ToList();
        }
    }
}

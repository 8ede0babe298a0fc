using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Helper;

public class LicenseHelper
{
    private const string BRAROVAN_KEY = "<brarovan-license-key>";
    private const string SQL_KEY = "<sql-license-key>";

    public static ICollection<DataSourceLicense> DeobfustcateBRAROVANLicenses(string obfuscatedString)
    {
        return DeobfustcateLicenses(obfuscatedString, BRAROVAN_KEY);
    }

    /// <summary>
    /// What a serial holds: its edition and expiry, and whether it is a Daldevel Server licence.
    /// Null for a serial that does not verify as a server licence.
    /// </summary>
    public ILicenseInformation GetLicense(string serial)
    {
        // A serial that fails this check yields null, and none of the edition or expiry lookups
        // run.
        if (!BrarovanRegistrationManager.IsDaldevelServer(serial))
        {
            return null;
        }

        // The legacy expiry format is tried first, and the new format is read only when that gives
        // null. The result may still be null, and LicenseInformation keeps it as null.
        var expiration = BrarovanRegistrationManager.GetExpirationLegacy(serial) ?? BrarovanRegistrationManager.GetExpirationNew(serial);
        return new LicenseInformation(BrarovanRegistrationManager.GetEdition(serial).ToString(), expiration);
    }

    public static ICollection<DataSourceLicense> DeobfustcateSQLLicenses(string obfuscatedString)
    {
        return DeobfustcateLicenses(obfuscatedString, SQL_KEY);
    }

    public static string ObfuscateLicensesForBrarovan(ICollection<DataSourceLicense> licenses)
    {
        return ObfuscateLicenses(licenses, BRAROVAN_KEY);
    }

    private static ICollection<DataSourceLicense> DeobfustcateLicenses(string obfuscatedString, string key)
    {
        // Nothing is caught here, so any failure in decryption or deserialization reaches the
        // caller unchanged.
        var xmlString = BusinessManager.EncryptionService.DecryptBasic(obfuscatedString, key);
        var licenses = SerializationManager.LoadObjectFromString<Collection<DataSourceLicense>>(xmlString, true);
        return licenses;
    }

    private static string ObfuscateLicenses(ICollection<DataSourceLicense> licenses, string key)
    {
        // Only a collection with at least one item is serialized; a null or empty one makes the
        // method return null.
        if (licenses.OrEmpty().Any())
        {
            var xmlLicenses = SerializationManager.SaveObjectToString(licenses);
            // This always uses the BRAROVAN key, whatever key was passed in.
            var obfuscatedLicenses = UnsafeEncryptionManager.Obfuscate(xmlLicenses, BRAROVAN_KEY);
            if (obfuscatedLicenses != null && !string.IsNullOrEmpty(obfuscatedLicenses))
            {
                return obfuscatedLicenses;
            }
        }

        return null;
    }

    /// <summary>
    /// Immutable result of GetLicense. IsDaldeVelerver is fixed to true because only serials that
    /// pass the server check reach this constructor.
    /// </summary>
    private sealed class LicenseInformation : ILicenseInformation
    {
        public LicenseInformation(string editionLabel, System.DateTime? expirationDate)
        {
            EditionLabel = editionLabel;
            ExpirationDate = expirationDate;
        }

        public string EditionLabel { get; }

        public System.DateTime? ExpirationDate { get; }

        public bool IsDaldeVelerver => true;
    }
}

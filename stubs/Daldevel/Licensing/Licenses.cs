// Stand-in for the maker's library (Daldevel licensing): licence and serial types. Every check stays in force: no serial or token is ever accepted here.
using System;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>What the product licence classes have in common.</summary>
    public interface ILicense
    {
        bool IsFree { get; }

        ProductLicense.ProductNames ProductName { get; }

        ProductLicense.ProductTypes ProductType { get; }
    }

    public static class ProductLicense
    {
        public enum ProductNames
        {
            Unknown,
            BRAROVAN,
        }

        public enum ProductTypes
        {
            Unknown,
            Free,
            Express,
            Team,
            Enterprise,
            Platinum,
        }
    }

    /// <summary>
    /// A licence as stored (obfuscated) in the data source: the serial and its signed token. The
    /// stand-in holds no key to verify a token, so no token counts as valid and no licence is
    /// free, trial, CAL, gateway or package.
    /// </summary>
    public class DataSourceLicense
    {
        public string Serial { get; set; }

        public string SerialJwt { get; set; }

        /// <summary>The serial as shown to users.</summary>
        [XmlIgnore]
        public string OSC => Serial;

        [XmlIgnore]
        public bool IsValidJWT => false;

        /// <summary>A token is present but could not be verified.</summary>
        [XmlIgnore]
        public bool IsInvalidToken => !string.IsNullOrWhiteSpace(SerialJwt) && !IsValidJWT;

        [XmlIgnore]
        public bool IsFree => false;

        [XmlIgnore]
        public bool IsTrial => false;

        [XmlIgnore]
        public bool IsCal => false;

        [XmlIgnore]
        public bool IsGateway => false;

        [XmlIgnore]
        public bool IsPackage => false;
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Licenses
{
    /// <summary>
    /// Legacy serial. The stand-in cannot verify a serial: <see cref="Create"/> gives null,
    /// <see cref="ExtractKey"/> gives a key that matches no product.
    /// </summary>
    public class License
    {
        private License()
        {
        }

        /// <summary>The number of users the key allows; 0 for a key that was not verified.</summary>
        public int LicenseCount { get; private set; }

        public static License Create(string serial)
        {
            return null;
        }

        public static License ExtractKey(string serial)
        {
            return new License();
        }

        public static DateTime? GetExpiration(string serial, string product, string version, bool allowExpired)
        {
            return null;
        }

        public static bool IsProduct(string serial, string product)
        {
            return false;
        }

        public static bool IsSubscription(string serial)
        {
            return false;
        }

        /// <summary>True when the verified key is for <paramref name="product"/>; never, here.</summary>
        public bool Match(string product)
        {
            return false;
        }
    }

    /// <summary>Newer serial. The stand-in cannot verify one: <see cref="Create"/> gives null.</summary>
    public class LicoriceLicense : ILicense
    {
        private LicoriceLicense()
        {
        }

        public int Count { get; private set; }

        public bool IsFree { get; private set; }

        public bool IsPasswordServerCal { get; private set; }

        public bool IsLauncherCal { get; private set; }

        public bool IsSubscription { get; private set; }

        public ProductLicense.ProductNames ProductName { get; private set; }

        public ProductLicense.ProductTypes ProductType { get; private set; }

        public static LicoriceLicense Create(string serial)
        {
            return null;
        }

        public DateTime? GetExpirationDate()
        {
            return null;
        }
    }
}

namespace Daldevel.Licenses
{
    [Flags]
    public enum LicenseFlags
    {
        None = 0,
        Trial = 1,
    }

    public class EncodedLicense
    {
        public string Key { get; set; }
    }

    public class DecodedLicense
    {
        public LicenseFlags Flags { get; set; }
    }

    public class LicenseException : Exception
    {
        public LicenseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Verifies the signature of a serial. The stand-in holds no verification key, so it rejects
    /// every serial.
    /// </summary>
    public class LicenseValidator
    {
        public LicenseValidator(Registration.LicenseRegistrationConfiguration configuration)
        {
        }

        internal void Validate(EncodedLicense license)
        {
            throw new LicenseException("The serial cannot be verified.");
        }
    }

    public class LicenseDecoder
    {
        private readonly LicenseValidator validator;

        public LicenseDecoder(LicenseValidator validator)
        {
            this.validator = validator;
        }

        internal DecodedLicense DecodeVerified(EncodedLicense license)
        {
            validator.Validate(license);
            throw new LicenseException("The serial cannot be verified.");
        }
    }

    /// <summary>Tries the newer format, then the legacy one; fails when neither verifies.</summary>
    public class LicoriceLegacyLicenseDecoder
    {
        private readonly LicenseDecoder licoriceDecoder;
        private readonly Legacy.LegacyLicenseDecoder legacyDecoder;

        public LicoriceLegacyLicenseDecoder(LicenseDecoder licoriceDecoder, Legacy.LegacyLicenseDecoder legacyDecoder, LicenseValidator validator)
        {
            this.licoriceDecoder = licoriceDecoder;
            this.legacyDecoder = legacyDecoder;
        }

        public DecodedLicense Decode(EncodedLicense license, object context)
        {
            if (string.IsNullOrWhiteSpace(license?.Key))
            {
                throw new LicenseException("There is no serial.");
            }

            try
            {
                return licoriceDecoder.DecodeVerified(license);
            }
            catch (LicenseException)
            {
                return legacyDecoder.DecodeVerified(license);
            }
        }
    }
}

namespace Daldevel.Licenses.Legacy
{
    public class LegacyLicenseDecoder
    {
        private readonly LicenseValidator validator;

        public LegacyLicenseDecoder(LicenseValidator validator, LicenseDecoder licoriceDecoder)
        {
            this.validator = validator;
        }

        internal DecodedLicense DecodeVerified(EncodedLicense license)
        {
            validator.Validate(license);
            throw new LicenseException("The serial cannot be verified.");
        }
    }
}

namespace Daldevel.Licenses.Registration
{
    public class LicenseRegistrationConfiguration
    {
    }
}

namespace Daldevel.Licensing
{
    public class LicensingOptions
    {
        public int Version { get; set; }

        public Enums.EnvironmentValidation EnvironmentValidation { get; set; }
    }

    /// <summary>
    /// Fetches a licence from the licensing service. The stand-in has no service to ask and
    /// gives no licence.
    /// </summary>
    public static class DaldevelLicenseManager
    {
        public static Entities.DaldevelLicense Refresh(string serial, LicensingOptions options)
        {
            return null;
        }
    }
}

namespace Daldevel.Licensing.Entities
{
    public class DaldevelLicense
    {
        public TokenMetadata TokenMetadata { get; set; }
    }

    public class TokenMetadata
    {
        public bool IsValid { get; set; }

        public string RawToken { get; set; }
    }
}

namespace Daldevel.Licensing.Enums
{
    public enum EnvironmentValidation
    {
        None,
        SyncDateTimeUtc,
    }
}

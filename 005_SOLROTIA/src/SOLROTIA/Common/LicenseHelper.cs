/*
 * Decodes a serial through a decoder chain that pairs the newer-format decoder with the legacy
 * one, all sharing one validator, and reports whether the decoded license carries the Trial flag.
 */
using Daldevel.Licenses;
using Daldevel.Licenses.Legacy;
using Daldevel.Licenses.Registration;

namespace SOLROTIA.Common;

public class LicenseHelper
{
    public static bool IsTrial(string serial)
    {
        var validator = new LicenseValidator(new LicenseRegistrationConfiguration());
        var licoricedecoder = new LicenseDecoder(validator);
        var legacydecoder = new LegacyLicenseDecoder(validator, licoricedecoder);
        var decoder = new LicoriceLegacyLicenseDecoder(licoricedecoder, legacydecoder, validator);

        try
        {
            var license = decoder.Decode(new EncodedLicense { Key = serial }, null);
            return license.Flags.HasFlag(LicenseFlags.Trial);
        }
        catch
        {
            // Any exception thrown while decoding or reading the flags, including one from a null
            // license, yields false instead of propagating.
            return false;
        }
    }
}

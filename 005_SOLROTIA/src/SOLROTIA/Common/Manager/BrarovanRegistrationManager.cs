using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Licenses;

namespace SOLROTIA.Common.Manager
{
    public static class BrarovanRegistrationManager
    {
        public static int GetCALUserCount(string calSerial)
        {
            var calCount = GetCALUserCountLegacy(calSerial);
            // A zero from the legacy reader means either that the serial is not a legacy CAL or
            // that it is a legacy CAL with a count of zero. In both cases the newer format is
            // tried next.
            return calCount != 0 ? calCount : GetCALUserCountNew(calSerial);
        }

        /// <summary>
        /// Gets the edition.
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static BRAROVANEdition GetEdition(string serial)
        {
            BRAROVANEdition edition = GetEditionLegacy(serial);

            // The legacy check never returns Free, so Free can only come from the newer-format
            // check. Unknown from the legacy check is what triggers the fallback.
            return edition != BRAROVANEdition.Unknown ? edition : GetEditionNew(serial);
        }

        public static BRAROVANEdition GetEdition(ILicense license)
        {
            // A license for any other product gives Unknown, even if it is marked free.
            if (license.ProductName != ProductLicense.ProductNames.BRAROVAN)
            {
                return BRAROVANEdition.Unknown;
            }

            // IsFree is checked before the product type, so a free BRAROVAN license is reported as
            // Free whatever its ProductType is.
            if (license.IsFree)
            {
                return BRAROVANEdition.Free;
            }

            // The edition is mapped by the enum member's name. A ProductType with no BRAROVANEdition
            // member of the same name, for example Express, yields Unknown here. The serial-based
            // IsEnterpriseEditionNew treats Express as Enterprise instead.
            if (!Enum.TryParse(license.ProductType.ToString(), out BRAROVANEdition brarovanLicenseEdition))

            {
                return BRAROVANEdition.Unknown;
            }

            return brarovanLicenseEdition;
        }

        /// <summary>
        /// Determines whether [is daldevel server].
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns>
        ///   <c>true</c> if [is daldevel server] [the specified serial]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDaldevelServer(string serial)
        {
            return IsDaldevelServerLegacy(serial) || IsDaldevelServerNew(serial);
        }

        /// <summary>
        /// Determines whether [is daldevel server cal] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns>
        ///   <c>true</c> if [is daldevel server cal] [the specified serial]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDaldevelServerCAL(string serial)
        {
            return IsDaldevelServerCALLegacy(serial) || IsDaldevelServerCALNew(serial);
        }

        public static int GetCALUserCountLegacy(string calSerial)
        {
            var license = License.ExtractKey(calSerial);
            // Either product string is accepted as a CAL.
            if (license.Match("CAL: Daldevel Password CAL") || license.Match("CAL"))
            {
                return license.LicenseCount;
            }

            return 0;
        }

        public static BRAROVANEdition GetEditionLegacy(string serial)
        {
            // Each check parses the serial again. The first match wins, in the order Team,
            // Enterprise, Platinum.
            if (IsTeamEditionLegacy(serial))
            {
                return BRAROVANEdition.Team;
            }

            if (IsEnterpriseEditionLegacy(serial))
            {
                return BRAROVANEdition.Enterprise;
            }

            if (IsPlatinumEditionLegacy(serial))
            {
                return BRAROVANEdition.Platinum;
            }

            return BRAROVANEdition.Unknown;
        }

        public static DateTime? GetExpirationLegacy(string serial)
        {
            if (IsTeamEditionLegacy(serial))
            {
                return License.GetExpiration(serial, "RDL: Daldevel Server (Team)", "1.0", false);
            }

            if (IsPlatinumEditionLegacy(serial))
            {
                return License.GetExpiration(serial, "DVP: Daldevel Server (Platinum)", "1.0", false);
            }

            // Any serial that is neither Team nor Platinum is queried as Enterprise. This includes
            // serials that are not server licenses at all.
            return License.GetExpiration(serial, "RDS: Daldevel Server (Enterprise)", "1.0", false);
        }

        public static bool IsDaldevelServerCALLegacy(string serial)
        {
            var license = License.Create(serial);

            // Create returns null for a serial it cannot parse. That is treated as "not a CAL"
            // rather than as an error.
            if (license == null)
            {
                return false;
            }

            if (license.Match("CAL: Daldevel Password CAL") || license.Match("CAL"))
            {
                return true;
            }

            return false;
        }

        public static bool IsDaldevelServerLegacy(string serial)
        {
            // A serial that cannot be parsed is simply not a legacy server license.
            var license = License.Create(serial);
            if (license == null)
            {
                return false;
            }

            if (license.Match("RDS: Daldevel Server (Enterprise)") ||
                license.Match("RDL: Daldevel Server (Team)") ||
                license.Match("DVP: Daldevel Server (Platinum)"))
            {
                return true;
            }

            return false;
        }

        public static bool IsEnterpriseEditionLegacy(string serial)
        {
            return License.IsProduct(serial, "RDS: Daldevel Server (Enterprise)");
        }

        public static bool IsPlatinumEditionLegacy(string serial)
        {
            return License.IsProduct(serial, "DVP: Daldevel Server (Platinum)");
        }


        public static bool IsSubscriptionLegacy(string serial)
        {
            return License.IsSubscription(serial);
        }

        public static bool IsTeamEditionLegacy(string serial)
        {
            return License.IsProduct(serial, "RDL: Daldevel Server (Team)");
        }

        #region ================= SOAP =================

        /// <summary>
        /// Gets the cal user count.
        /// </summary>
        /// <param name="calSerial">The cal serial.</param>
        public static int GetCALUserCountNew(string calSerial)
        {
            // A null license, or a license that is not a password-server CAL, yields 0, which
            // matches the legacy "no CAL" value.
            var license = LicoriceLicense.Create(calSerial);

            return license is { IsPasswordServerCal: true } ? license.Count : 0;
        }

        /// <summary>
        /// Gets the edition.
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static BRAROVANEdition GetEditionNew(string serial)
        {
            // The order is Team, Enterprise, Platinum, Free, and each check decodes the serial
            // separately. Free comes last, so a key that matches an earlier edition is never
            // reported as Free.
            if (IsTeamEditionNew(serial))
            {
                return BRAROVANEdition.Team;
            }

            if (IsEnterpriseEditionNew(serial))
            {
                return BRAROVANEdition.Enterprise;
            }

            if (IsPlatinumEditionNew(serial))
            {
                return BRAROVANEdition.Platinum;
            }

            if (IsFreeEditionNew(serial))
            {
                return BRAROVANEdition.Free;
            }

            return BRAROVANEdition.Unknown;
        }

        /// <summary>
        /// Gets the expiration.
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static DateTime? GetExpirationNew(string serial)
        {
            LicoriceLicense license = LicoriceLicense.Create(serial);

            // This returns null both for a serial that cannot be parsed and for a license that has
            // no expiration date.
            return license?.GetExpirationDate();
        }

        public static int GetLauncherCALUserCount(string calSerial)
        {
            var license = LicoriceLicense.Create(calSerial);

            // Launcher CALs are counted separately from password-server CALs. A password-server
            // CAL gives 0 here.
            return license is { IsLauncherCal: true } ? license.Count : 0;
        }

        /// <summary>
        /// Determines whether [is daldevel server cal] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsDaldevelServerCALNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);

            return license is { IsPasswordServerCal: true };
        }

        /// <summary>
        /// Determines whether [is daldevel server] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns>
        ///   <c>true</c> if [is daldevel server] [the specified serial]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDaldevelServerNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);

            if (license == null)
            {
                return false;
            }

            // Free and Express product types also count as a server license, not only the three
            // paid editions.
            return license.ProductName == ProductLicense.ProductNames.BRAROVAN &&
                   (license.ProductType == ProductLicense.ProductTypes.Enterprise ||
                    license.ProductType == ProductLicense.ProductTypes.Team ||
                    license.ProductType == ProductLicense.ProductTypes.Free ||
                    license.ProductType == ProductLicense.ProductTypes.Express ||
                    license.ProductType == ProductLicense.ProductTypes.Platinum);
        }

        /// <summary>
        /// Determines whether [is enterprise edition new] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsEnterpriseEditionNew(string serial)
        {
            // The product type is read from the newer-format decode. The IsDaldevelServer gate
            // below still accepts a legacy serial, but such a serial already returned false at the
            // null check.
            var license = LicoriceLicense.Create(serial);
            if (license == null)
            {
                return false;
            }
            // Express keys are reported as Enterprise.
            return IsDaldevelServer(serial)
                && (license.ProductType == ProductLicense.ProductTypes.Enterprise ||
                    license.ProductType == ProductLicense.ProductTypes.Express);
        }

        /// <summary>
        /// Determines whether [is free edition new] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsFreeEditionNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);
            if (license == null)
            {
                return false;
            }
            // This is the only source of BRAROVANEdition.Free when working from a serial.
            return IsDaldevelServer(serial) && license.ProductType == ProductLicense.ProductTypes.Free;
        }

        /// <summary>
        /// Determines whether [is launcher cal] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsLauncherCAL(string serial)
        {
            var license = LicoriceLicense.Create(serial);

            return license is { IsLauncherCal: true };
        }

        /// <summary>
        /// Determines whether [is platinum edition new] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsPlatinumEditionNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);
            if (license == null)
            {
                return false;
            }
            // IsDaldevelServer decodes the serial again, in both formats, just to confirm the
            // product name.
            return IsDaldevelServer(serial) && license.ProductType == ProductLicense.ProductTypes.Platinum;
        }

        /// <summary>
        /// Determines whether [is subscription new] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns>
        ///   <c>true</c> if [is subscription new] [the specified serial]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSubscriptionNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);

            // A serial that cannot be parsed is reported as "not a subscription".
            return license is { IsSubscription: true };
        }

        /// <summary>
        /// Determines whether [is team edition new] [the specified serial].
        /// </summary>
        /// <param name="serial">The serial.</param>
        public static bool IsTeamEditionNew(string serial)
        {
            var license = LicoriceLicense.Create(serial);
            if (license == null)
            {
                return false;
            }
            // The product name is confirmed through the combined IsDaldevelServer check; the
            // edition comes from the newer-format ProductType.
            return IsDaldevelServer(serial) && license.ProductType == ProductLicense.ProductTypes.Team;
        }

        #endregion ================= SOAP =================
    }
}

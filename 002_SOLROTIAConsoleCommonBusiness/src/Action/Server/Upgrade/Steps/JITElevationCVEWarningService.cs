/*
 * Decides whether an upgrade must show a security notice, and builds that notice from database
 * queries. Each check first tests whether the installed version falls in its affected range, then
 * queries the database for affected records, and builds a message only when some are found. The
 * public entry point runs the checks in order and returns the first positive one together with its
 * full message and a short confirmation prompt. Messages list the affected records grouped by
 * their key and sorted by it.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    public class JITElevationCVEWarningService
    {
        /// <summary>
        /// Returns true when a notice must be shown. The out values are empty strings when none is
        /// needed, and otherwise hold the text and the summary to confirm.
        /// </summary>
        public static bool IsJITElevationCVEWarningRequired(string version, IDatabaseAdapter databaseAdapter, out string fullMessage, out string messageSummary)
        {
            fullMessage = string.Empty;
            messageSummary = string.Empty;

            // The || short-circuits, so when the first check reports a notice the second is never
            // evaluated and its queries never run. When the first returns false, the second
            // overwrites both out values.
            return CheckDEVO_2024_0002(version, databaseAdapter, out fullMessage, out messageSummary) ||
                    CheckDEVO_2025_0008(version, databaseAdapter, out fullMessage, out messageSummary);
        }

        /// <summary>
        /// Rows are grouped by Group and the groups are ordered by name. Users inside a group keep
        /// the order the adapter returned, and each line shows the user with the date written as
        /// the full month name, day and year.
        /// </summary>
        private static string BuildCVE20240002Message(IReadOnlyCollection<AzureADJITCVEPotentialUser> usersAndGroups)
        {
            var sb = new StringBuilder();
            sb.AppendLine("IMPORTANT SECURITY UPDATE");
            sb.AppendLine("--------------------------------------");
            sb.AppendLine("Some users added to Azure Active Directory using the JIT (Just in Time Elevation) feature may not have been removed properly.");
            sb.AppendLine("We highly recommend to administrators to review your Azure Active Directory and validate if those users have the right access.");
            sb.AppendLine("Advisory Link : https://daldevel.net/security/advisories/DEVO-2024-0002");
            sb.AppendLine("For more infomation : https://redirection.daldevel.com/jit-group-revocation-error");
            sb.AppendLine();
            sb.AppendLine("These are the users added in your groups using the JIT Feature.");
            foreach (var group in usersAndGroups.GroupBy(x => x.Group).OrderBy(x => x.Key))
            {
                sb.AppendLine($"Group: {group.Key}");
                group.ForEach(group => sb.AppendLine($"  -{group.User} (added on {group.LastDate.ToString("MMMM dd, yyyy")})"));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// The notice text is appended as one fixed block with embedded CRLF line breaks, followed
        /// by provider headings in name order, each listing its privilege set names.
        /// </summary>
        private static string BuildCVE20250001Message(IEnumerable<ProviderPriviledgeSet> providerPriviledgeSet)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Security Notice: Please Review Privilege Set Configurations\r\n\r\nWe recently fixed a bug that may have unintentionally associated all available groups with certain provider privilege sets.\r\n\r\nAs part of this update, we’ll display a list of affected providers where all groups are currently selected.\r\nPlease review these configurations to ensure they match your intended setup.\r\n\r\nAdvisory Link : https://daldevel.net/security/advisories/DEVO-2025-0008\r\nFor questions or assistance, feel free to contact our support team.\r\n\r\nAffected providers and privilege sets:");
            foreach (var group in providerPriviledgeSet.GroupBy(x => x.ProviderName).OrderBy(x => x.Key))
            {
                sb.AppendLine($"Provider: {group.Key}");
                group.ForEach(provider => sb.AppendLine($"  -{provider.PriviledgeSetName}"));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        private static bool CheckDEVO_2024_0002(string version, IDatabaseAdapter databaseAdapter, out string fullMessage, out string messageSummary)
        {
            fullMessage = string.Empty;
            messageSummary = string.Empty;
            // Out of range versions return before any database call is made, so the query runs
            // only for affected installations.
            if (!VersionHelper.IsVersionInRange("2023.3", "2023.3.14", version))
            {
                return false;
            }

            // ToList materialises the query once, so the emptiness check and the message builder
            // both read the same rows.
            var usersAndGroups = databaseAdapter.GetAzureADJITCVEPotentialUsers().ToList();
            if (usersAndGroups.IsEmpty())
            {
                return false;
            }

            fullMessage = BuildCVE20240002Message(usersAndGroups);
            if (string.IsNullOrEmpty(fullMessage))
            {
                return false;
            }

            messageSummary = "Please confirm you have read and understood the security update message.";
            return true;
        }

        private static bool CheckDEVO_2025_0008(string version, IDatabaseAdapter databaseAdapter, out string fullMessage, out string messageSummary)
        {
            fullMessage = string.Empty;
            messageSummary = string.Empty;

            // The range bounds are passed as strings, and how they are compared and whether the
            // ends are inclusive is decided by VersionHelper.IsVersionInRange.
            if (!VersionHelper.IsVersionInRange("2024.2", "2025.1.9", version))
            {
                return false;
            }

            var providerPriviledgeSet = databaseAdapter.GetProviderPriviledgeSetWithAllGroups();
            // IsNullOrEmpty covers both a null result and an empty collection from the adapter.
            if (providerPriviledgeSet.IsNullOrEmpty())
            {
                return false;
            }

            fullMessage = BuildCVE20250001Message(providerPriviledgeSet);
            if (string.IsNullOrEmpty(fullMessage))
            {
                return false;
            }

            messageSummary = "Please confirm you have read and understood the security update message.";
            return true;
        }
    }
}

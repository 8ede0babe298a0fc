using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using System.Data;

namespace SOLROTIA.Console.Common.Business.Database.User
{
    /// <summary>
    /// Holds one connection's per-user overrides in the stored form read from the
    /// ConnectionOverridesSafe column.
    /// </summary>
    public class UserSpecificSettings
    {
        /// <summary>
        /// Connection ID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Obfuscated with the DataSource encryption key
        /// </summary>
        public string ObfuscatedUserSpecificSettings { get; set; }

        /// <summary>
        /// Initializes a UserSpecificSettings from a DataRow.
        /// </summary>
        /// <param name="row">The DataRow containing the user specific settings.</param>
        /// <returns>A UserSpecificSettings object with the data from the DataRow.</returns>
        public static UserSpecificSettings InitFromDataRow(DataRow row)
        {
            return new UserSpecificSettings()
            {
                Id = DataRowHelper.GetStringField(row, "ID").ToGuid(),
                ObfuscatedUserSpecificSettings = DataRowHelper.GetStringField(row, "ConnectionOverridesSafe")
            };
        }
    }
}

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    using ConnectionStrings = SOLROTIA.Console.Common.Entities.AppSettingFileStructure.ConnectionStrings;

    /// <summary>
    /// Reads and replaces the connection strings stored on an instance.
    /// </summary>
    public interface IConnectionStringDataStore
    {
        /// <summary>
        /// Check these flags before calling SetConnectionStrings; this contract does not say what
        /// happens if the strings are not editable.
        /// </summary>
        bool AreConnectionStringsEditable { get; }
        bool AreConnectionStringsProtected { get;  }

        /// <summary>
        /// Return connection strings saved on the instance
        /// </summary>
        /// <returns>Connection strings</returns>
        ConnectionStrings GetConnectionStrings();

        /// <summary>
        /// Replace connection strings saved on the instance
        /// </summary>
        /// <param name="useEncryption">Whether to encrypt the connection strings or not</param>
        /// <param name="connectionStrings">Connection strings</param>
        void SetConnectionStrings(bool useEncryption, ConnectionStrings connectionStrings);
    }
}

/*
 * Gathers fixed string keys, each starting with "Inventory", into one static class so other code
 * can name them by constant instead of repeating literals. Every value is distinct, and each is
 * the constant's words joined in PascalCase.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Const values are copied into calling code at compile time, so a changed value reaches other
    /// assemblies only after they are rebuilt.
    /// </summary>
    public static class InventoryTableConsts
    {
        public const string INVENTORY_ACCOUNT = "InventoryAccount";
        public const string INVENTORY_AUTO_START = "InventoryAutoStart";
        public const string INVENTORY_BIOS = "InventoryBios";
        /// <summary>
        /// The value is spelled "CDRom" with mixed case, unlike the all-caps constant name; any
        /// case-sensitive match must use this exact spelling.
        /// </summary>
        public const string INVENTORY_CDROM = "InventoryCDRom";
        public const string INVENTORY_CLIENT = "InventoryClient";
        public const string INVENTORY_DEVICE = "InventoryDevice";
        public const string INVENTORY_DEVICE_TAG = "InventoryDeviceTag";
        public const string INVENTORY_DEVICE_TYPE = "InventoryDeviceType";
        public const string INVENTORY_DRIVE = "InventoryDrive";
        public const string INVENTORY_HISTORY = "InventoryHistory";
        public const string INVENTORY_KEYBOARD = "InventoryKeyboard";
        public const string INVENTORY_LOG = "InventoryLog";
        public const string INVENTORY_LOG_DEVICE = "InventoryLogDevice";
        public const string INVENTORY_MEMORY = "InventoryMemory";
        public const string INVENTORY_MONITOR = "InventoryMonitor";
        public const string INVENTORY_MOTHERBOARD = "InventoryMotherboard";
        public const string INVENTORY_NETWORK_INTERFACE = "InventoryNetworkInterface";
        /// <summary>
        /// "OS" stays in capitals in the value, so it is not "Os".
        /// </summary>
        public const string INVENTORY_OS = "InventoryOS";
        public const string INVENTORY_POINTING_DEVICE = "InventoryPointingDevice";
        public const string INVENTORY_PORT = "InventoryPort";
        public const string INVENTORY_PRINTER = "InventoryPrinter";
        public const string INVENTORY_PROCESSOR = "InventoryProcessor";
        public const string INVENTORY_QUICK_FIX_ENGINEERING = "InventoryQuickFixEngineering";
        public const string INVENTORY_SCAN = "InventoryScan";
        public const string INVENTORY_SCAN_CONFIGURATION = "InventoryScanConfiguration";
        public const string INVENTORY_SCAN_CONFIGURATION_CREDENTIAL = "InventoryScanConfigurationCredential";
        /// <summary>
        /// This value is the name of the first constant above followed by that of the second, which
        /// is why "ScanConfiguration" appears twice.
        /// </summary>
        public const string INVENTORY_SCAN_CONFIGURATION_SCAN_CONFIGURATION_CREDENTIAL = "InventoryScanConfigurationScanConfigurationCredential";
        public const string INVENTORY_SCAN_DEVICE = "InventoryScanDevice";
        public const string INVENTORY_SERVICE = "InventoryService";
        public const string INVENTORY_SHARE = "InventoryShare";
        public const string INVENTORY_SIMPLE_DEVICE = "InventorySimpleDevice";
        public const string INVENTORY_SOFTWARE = "InventorySoftware";
        public const string INVENTORY_SOUND_ADAPTER = "InventorySoundAdapter";
        public const string INVENTORY_TAG = "InventoryTag";
        public const string INVENTORY_VIDEO_ADAPTER = "InventoryVideoAdapter";
        /// <summary>
        /// No member checks these strings, so a new entry must not duplicate an existing value.
        /// </summary>
        public const string INVENTORY_VIDEO_INSTALLED_DRIVER = "InventoryVideoInstalledDriver";
    }
}

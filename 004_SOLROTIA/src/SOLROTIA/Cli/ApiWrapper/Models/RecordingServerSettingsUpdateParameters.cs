/*
 * Carries an optional change for each recording server setting; a null string or an unset port,
 * flag or storage type tells RecordingServerSettings.Update to keep that setting.
 */
using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
    public class RecordingServerSettingsUpdateParameters
    {
        public string RecordingServerAuthenticationToken { get; set; }
        public int? RecordingServerCommunicationPort { get; set; }
        public bool? RecordingServerEnabled { get; set; }
        public string RecordingServerName { get; set; }
        public string RecordingStoragePath { get; set; }
        public SessionRecordingStorageType? RecordingStorageType { get; set; }
    }
}

/*
 * Holds a recording server's configuration, renders it as JSON or as plain text lines, and applies
 * partial changes from an update-parameters object. Update copies only the supplied values into
 * this same instance and returns it, so a caller can pass the changed settings straight to
 * GetOutput.
 */
using SOLROTIA.Cli.ApiWrapper.Enums;
using SOLROTIA.Cli.ApiWrapper.Extensions;
using System.Text;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
    /// <summary>
    /// Represents the settings for the recording server, including communication port, storage path, and authentication token.
    /// </summary>
    public class RecordingServerSettings
    {
        /// <summary>
        /// Defaults describe a disabled server on port 50505 with empty strings rather than nulls;
        /// RecordingStorageType is not set here, so it keeps its enum default value.
        /// </summary>
        public RecordingServerSettings()
        {
            RecordingServerCommunicationPort = 50505;
            RecordingServerEnabled = false;
            RecordingStoragePath = string.Empty;
            RecordingServerName = string.Empty;
            RecordingServerAuthenticationToken = string.Empty;
        }
        public string RecordingServerAuthenticationToken { get; set; }
        public int RecordingServerCommunicationPort { get; set; }
        public bool RecordingServerEnabled { get; set; }
        public string RecordingServerName { get; set; }
        public string RecordingStoragePath { get; set; }
        public SessionRecordingStorageType RecordingStorageType { get; set; }

        public string GetOutput(bool toJSON)
        {
            if (toJSON)
            {
                return this.ToJSON(false);
            }
            else
            {
                // The text form has one "Name: value" line for each of five properties;
                // RecordingStorageType is not written.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine($"RecordingServerAuthenticationToken: {RecordingServerAuthenticationToken}");
                sb.AppendLine($"RecordingServerCommunicationPort: {RecordingServerCommunicationPort}");
                sb.AppendLine($"RecordingServerEnabled: {RecordingServerEnabled}");
                sb.AppendLine($"RecordingServerName: {RecordingServerName}");
                sb.AppendLine($"RecordingStoragePath: {RecordingStoragePath}");

                return sb.ToString();
            }
        }


        /// <summary>
        /// A null string or an unset nullable means keep the current value, so a string can be
        /// replaced with an empty string but never cleared to null this way. Example: only
        /// RecordingServerCommunicationPort = 8080 set changes the port from 50505 to 8080 and
        /// leaves the rest unchanged. parameters itself must not be null.
        /// </summary>
        public RecordingServerSettings Update(RecordingServerSettingsUpdateParameters parameters)
        {
            if (parameters.RecordingServerAuthenticationToken != null)
            {
                RecordingServerAuthenticationToken = parameters.RecordingServerAuthenticationToken;
            }
            if (parameters.RecordingServerCommunicationPort.HasValue)
            {
                RecordingServerCommunicationPort = parameters.RecordingServerCommunicationPort.Value;
            }
            if (parameters.RecordingServerEnabled.HasValue)
            {
                RecordingServerEnabled = parameters.RecordingServerEnabled.Value;
            }
            if (parameters.RecordingServerName != null)
            {
                RecordingServerName = parameters.RecordingServerName;
            }
            if (parameters.RecordingStoragePath != null)
            {
                RecordingStoragePath = parameters.RecordingStoragePath;
            }
            if (parameters.RecordingStorageType.HasValue)
            {
                RecordingStorageType = parameters.RecordingStorageType.Value;
            }

            // Returns the mutated instance itself, not a copy.
            return this;
        }

    }
}

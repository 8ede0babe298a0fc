/*
 * Holds a single constant folder name ending in a forward slash.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer
{
    internal class ZipFileInfo
    {
        public const string RecordingServerFolderName = "RecordingServer/";
    }
}

/*
 * Keeps one constant, a folder name ending in the '/' separator that zip entry names use.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer
{
    internal class ZipFileInfo
    {
        public const string RecordingServerFolderName = "RecordingServer/";
    }
}

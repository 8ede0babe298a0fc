/*
 * Deletes one directory, given relative to the drive caption, on each lifeboat drive it is run on,
 * optionally with its contents.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.Logging;
using SOLROTIA.IO;

namespace SOLROTIA.Common.ILogicalDriveWorkers
{
    public class DirectoryDeleter : ILifeboatDriveWorker
    {
        bool Recursive;
        string DirectoryToSearch = "";

        public DirectoryDeleter(string subDirectoryToSearch, bool recursive)
        {
            DirectoryToSearch = subDirectoryToSearch;
            Recursive = recursive;
        }

        public bool DoDriveWork(LifeboatDrive ld)
        {
			try
			{
				// Caption and subdirectory are joined with nothing between them, so a caption
				// "D:\" with "Temp" gives "D:\Temp". Access and IO errors are logged and true is
				// still returned.
				Directory.Delete(String.Format("{0}{1}", ld.Caption, DirectoryToSearch), Recursive);
			}
			catch (UnauthorizedAccessException ex)
			{
				LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to delete directory {0}{1}", ld.Caption, DirectoryToSearch), ex);
			}
			catch (System.IO.IOException ex)
			{
				LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to delete directory {0}{1}", ld.Caption, DirectoryToSearch), ex);
			}
            return true;
        }

    }
}

/*
 * Makes sure the restore application's root, incoming, processing and storage directories exist on
 * a lifeboat drive, creating any that are missing, and then marks the root directory hidden.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.Logging;
using SOLROTIA.IO;
using DirectoryInfo=SOLROTIA.IO.DirectoryInfo;

namespace SOLROTIA.Common.Drive
{
	public class VerifyRestoreAppDirectories : ILifeboatDriveWorker
	{
		public bool DoDriveWork(LifeboatDrive ld)
		{
		    try
		    {
		        // Root is created first; the checks run in this order and a thrown error stops the
		        // remaining ones.
		        if (!Directory.Exists(ld.RestoreAppRootDir))
		            Directory.CreateDirectory(ld.RestoreAppRootDir);

		        if (!Directory.Exists(ld.RestoreAppIncomingDir))
		            Directory.CreateDirectory(ld.RestoreAppIncomingDir);

		        if (!Directory.Exists(ld.RestoreAppProcessingDir))
		            Directory.CreateDirectory(ld.RestoreAppProcessingDir);

		        if (!Directory.Exists(ld.RestoreAppStorageDir))
		            Directory.CreateDirectory(ld.RestoreAppStorageDir);

		        if (Directory.Exists(ld.RestoreAppRootDir))
		        {
		            DirectoryInfo di = new DirectoryInfo(ld.RestoreAppRootDir);
		            // ORs in Hidden so the existing attributes are kept.
		            di.Attributes = di.Attributes | FileAttributes.Hidden;
		        }
		    }
		    catch (UnauthorizedAccessException ex)
		    {
		        // Access and IO failures are logged with the drive's name, volume name and serial
		        // number, and the method still returns true.
		        LogError(ld, ex);
		    }
		    catch(System.IO.IOException ex)
		    {
				LogError(ld, ex);
		    }
			return true;
		}

        private static void LogError(LifeboatDrive drive, Exception ex)
        {
            LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to verify restore application directories on {0} ({1}) ({2})", drive.Name, drive.VolumeName, drive.VolumeSerialNumber), ex);
        }
	}
}

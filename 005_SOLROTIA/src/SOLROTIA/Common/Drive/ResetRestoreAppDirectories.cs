/*
 * Wipes and rebuilds the restore application's directory set on a lifeboat drive, as one
 * ILifeboatDriveWorker step. Each of the root, incoming, processing and storage paths taken from
 * the drive is deleted recursively if present and then created empty, and the root is finally
 * marked hidden.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.IO;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Drive
{
    public class ResetRestoreAppDirectories: ILifeboatDriveWorker
    {
        /// <summary>
        /// Always returns true. An access or I/O error skips the remaining steps, is logged with
        /// the drive's name, volume name and serial number, and is not reported to the caller.
        /// </summary>
        public bool DoDriveWork(LifeboatDrive ld)
        {
            try
            {
                if (Directory.Exists(ld.RestoreAppRootDir))
                {
                    Directory.Delete(ld.RestoreAppRootDir, true);
                }

                Directory.CreateDirectory(ld.RestoreAppRootDir);

                if (Directory.Exists(ld.RestoreAppIncomingDir))
                {
                    Directory.Delete(ld.RestoreAppIncomingDir, true);
                }

                Directory.CreateDirectory(ld.RestoreAppIncomingDir);

                if (Directory.Exists(ld.RestoreAppProcessingDir))
                {
                    Directory.Delete(ld.RestoreAppProcessingDir, true);
                }

                Directory.CreateDirectory(ld.RestoreAppProcessingDir);

                if (Directory.Exists(ld.RestoreAppStorageDir))
                {
                    Directory.Delete(ld.RestoreAppStorageDir, true);
                }

                Directory.CreateDirectory(ld.RestoreAppStorageDir);

                // Hidden is set last, once all folders are recreated; OR-ing keeps any attributes
                // the new root already has.
                if (Directory.Exists(ld.RestoreAppRootDir))
                {
                    var di = new DirectoryInfo(ld.RestoreAppRootDir);
                    di.Attributes |= FileAttributes.Hidden;
                }
            }
            catch (UnauthorizedAccessException e)
            {
                LogError(ld, e);
            }
            catch (System.IO.IOException e)
            {
                LogError(ld, e);
            }

            return true;
        }

        static void LogError(LifeboatDrive drive, Exception ex)
        {
            DLBLogger.Error(LogKey.DRIVE_ERROR, string.Format("Unable to verify restore application directories on {0} ({1}) ({2})", drive.Name, drive.VolumeName, drive.VolumeSerialNumber), ex);
        }
    }
}

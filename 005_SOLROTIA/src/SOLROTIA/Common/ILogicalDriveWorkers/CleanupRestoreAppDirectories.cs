/*
 * Clears out what a previous restore left on one lifeboat drive: it deletes the restore storage
 * directory with its contents, then deletes the files directly inside the incoming directory. The
 * two steps sit in separate try blocks so an IO failure in the first does not skip the second, and
 * the method returns true whatever happens.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.FileSystem;
using SOLROTIA.IO;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.ILogicalDriveWorkers
{
    public class CleanupRestoreAppDirectories : ILifeboatDriveWorker
    {
        public bool DoDriveWork(LifeboatDrive ld)
        {
            try
            {
                //Delete the storage directory
                if (Directory.Exists(ld.RestoreAppRootDir)
                    && Directory.Exists(ld.RestoreAppStorageDir))
                {
                    LANVADEXLogger.Debug(LogKey.RestoreAppEngine, "Deleting " + ld.RestoreAppStorageDir);
                    try
                    {
                        // Any delete failure is logged rather than thrown.
                        Directory.Delete(ld.RestoreAppStorageDir, true);
                    }
                    catch (Exception e)
                    {
                        LANVADEXLogger.Error(LogKey.RestoreAppEngine, "Error cleaning out storage directories for a previous restore.",
                        e);
                    }
                }
            }
            catch (System.IO.IOException)
            {
            }

            try
            {
                //Delete all files in incoming directory
                if (Directory.Exists(ld.RestoreAppRootDir)
                    && Directory.Exists(ld.RestoreAppIncomingDir))
                {
                    // Only top-level files are removed, and each delete ignores its own failure so
                    // one locked file does not stop the rest.
                    foreach (string fname in Directory.GetFiles(ld.RestoreAppIncomingDir))
                        try
                        {
                            File.Delete(fname);
                        }
                        catch
                        {
                        }
                }
            }
            catch (System.IO.IOException)
            {
            }
            return true;
        }
    }
}

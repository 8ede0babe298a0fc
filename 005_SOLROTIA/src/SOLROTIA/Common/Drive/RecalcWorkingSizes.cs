/*
 * Recomputes each lifeboat drive's working size as the total bytes in the local outgoing and
 * processing backup directories of every GUID-named folder in that drive's storage directory.
 * RecalcAll runs RecalcDrive over LocalMachine.LifeboatDrives one drive at a time, passing the
 * same canceller through to every size scan.
 */
using System;
using SOLROTIA.IO;
using SOLROTIA.Common.ILogicalDriveWorkers;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.Threading;

namespace SOLROTIA.Common.Drive
{
	public class RecalcWorkingSizes
	{
		public static void RecalcAll(OperationCanceller oc)
		{
			foreach (LifeboatDrive ld in LocalMachine.LifeboatDrives)
				RecalcDrive(ld, oc);
		}

		static bool RecalcDrive(LifeboatDrive ld, OperationCanceller oc)
		{
			long total = 0;
			string[] dirs;
			Guid g;
			SOLROTIA.IO.DirectoryInfo di;
			long dirSize;

			try
			{
				foreach (string s in Directory.GetDirectories(ld.GetLifeboatStorageDir()))
				{
					dirs = s.Split(Path.DirectorySeparatorChar);

					g = new Guid();
					// Folder names that do not parse as a GUID are deleted with their contents and
					// logged, then skipped.
					try { g = new Guid(dirs[dirs.Length - 1]); }
                    catch (FormatException fe)
                    {
                        Directory.Delete(s, true);
                        SOLROTIA.Logging.LANVADEXLogger.Error(SOLROTIA.Logging.LogKey.Program,
                            "Deleting invalid sub dir in LifeboatStorage: " + s, fe);
                        continue;
                    }

                    if (Directory.Exists(ld.BackupLocalOutgoingDir(g)))
                    {
                        di = new SOLROTIA.IO.DirectoryInfo(ld.BackupLocalOutgoingDir(g));
                        // The scan receives the canceller's pending flag and a pacing wait as
                        // callbacks.
                        dirSize = Directory.GetDirSize(di,
                            () => oc.IsCancellationPending,
                            () => EngineState.PerfWait(PerfCounterTask.Small, "Calc working", oc));
                        total += dirSize;
                    }
                    if (Directory.Exists(ld.BackupLocalProcessingDir(g)))
                    {
                        di = new SOLROTIA.IO.DirectoryInfo(ld.BackupLocalProcessingDir(g));
                        dirSize = Directory.GetDirSize(di,
                            () => oc.IsCancellationPending,
                            () => EngineState.PerfWait(PerfCounterTask.Small, "Calc working", oc));
                        total += dirSize;
                    }
                }
				// This is set only after every folder is scanned; an UnauthorizedAccessException
				// anywhere leaves the previous WorkingSize untouched.
				ld.WorkingSize = total;
		    }
		    catch (UnauthorizedAccessException ex)
		    {
				SOLROTIA.Logging.LANVADEXLogger.Error(SOLROTIA.Logging.LogKey.Drive, String.Format("Unable to calc working for {0}", ld.Caption), ex);
			}
			 
			// Returns true even after a logged failure.
			return true;
		}
	}
}

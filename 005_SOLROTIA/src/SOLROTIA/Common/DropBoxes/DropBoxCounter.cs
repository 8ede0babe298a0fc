/*
 * Models numbered drop box folders that sit at the same relative path on every lifeboat drive. A
 * DropBox builds its path from a base path and its ID and hands small drive workers to the
 * LocalMachine drive loops. One worker gathers matching files from each drive into one list, one
 * creates the folder where it is missing, and one counts files per drive. OutgoingDropBoxList
 * enumerates outgoing boxes numbered from 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.Threading;
using SOLROTIA.FileSystem;
using SOLROTIA.IO;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.DropBoxes
{
    /// <summary>
    /// Counts matching files in the drop box on each drive it is given, keyed by drive caption.
    /// </summary>
    class DropBoxContentsCounter : ILifeboatDriveWorker
    {
        private readonly DropBox MyDropBox;
		private readonly string SearchPattern;

        public Dictionary<string, int> CountDictionary
        {
            get;
            set;
        } 

		public DropBoxContentsCounter(DropBox dropBox, string searchPattern)
        {
            MyDropBox = dropBox;
            SearchPattern = searchPattern;
            CountDictionary = new Dictionary<string, int>();
        }

        public bool DoDriveWork(SOLROTIA.Common.Computer.LifeboatDrive ld)
        {
			// Caption and relative path are joined with a backslash here, unlike DropBox.Path,
			// which joins them directly.
			string dplPath = String.Format(@"{0}\{1}", ld.Caption, MyDropBox.PathNoDrive);
			try
			{
				// Dictionary.Add throws ArgumentException if the same caption is seen twice, and
				// that exception is not caught here.
				CountDictionary.Add(ld.Caption, Directory.GetFileCount(dplPath, SearchPattern));
			}
			catch (UnauthorizedAccessException ex)
			{
				LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to get file count on {0}", ld.Caption), ex);
			}
			catch (System.IO.IOException ex)
			{
				LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to get file count on {0}", ld.Caption), ex);
			}
            return true;
        }
    }

	public class DropBox : CancellableObject
    {
        private const string DropBoxPrefix = "DropBox";

        public int ID { get; set; }
        public string BasePath { get; set; }

        /// <summary>
        /// For example, BasePath "Out\" and ID 3 give "Out\DropBox3\"; the trailing backslash is
        /// always added.
        /// </summary>
        public string PathNoDrive
        {
            get { return string.Format(@"{0}{1}{2}\", BasePath, DropBoxPrefix, ID); }
        }

        public string Path(string driveCaption)
        {
            return string.Format(@"{0}{1}", driveCaption, PathNoDrive);
        }

        public DropBox(string basePath, int id, OperationCanceller oc)
            : base(oc)
        {
            ID = id;
            BasePath = basePath;
        }

        public ICollection<string> GetContents()
        {
            return GetContents("*.*");
        }

        /// <summary>
        /// The getter appends to its list on each drive the loop visits, so the result is the
        /// combined list from every drive.
        /// </summary>
        public List<string> GetContents(string searchPattern)
        {
            var getter = new DropBoxContentsGetter(this, searchPattern);
            LocalMachine.LifeboatDriveLoop(getter, Canceller);
            return getter.Contents;
        }

        public void EnsureExistance()
        {
            LocalMachine.LifeboatUsableDriveLoop(new DropBoxEnsureExistance(this), Canceller);
        }

        /// <summary>
        /// Walks the combined file list in order and returns true at the first file where the
        /// running byte total reaches sizeThreshold or the oldest creation time seen so far is
        /// before dateThreshold. It returns false when neither happens, including when there are no
        /// files.
        /// </summary>
        public bool HasReachedSizeOrAgeThreshold(string searchPattern, int sizeThreshold, DateTime dateThreshold)
        {
			var getter = new DropBoxContentsGetter(this, searchPattern);
			LocalMachine.LifeboatDriveLoop(getter, Canceller);
            var tally = 0;
            DateTime? oldest = null;

        	foreach (string file in getter.Contents)
            {
                // For example, a sizeThreshold of 1000 with files of 600 and 500 bytes returns
                // true on the second file, before its age is checked.
                tally += (int) File.GetLength(file);
                if (tally >= sizeThreshold) return true;
                
				SOLROTIA.IO.FileInfo fi = FileInfoPool.Get(file);
				// oldest only ever moves earlier, so once any file is older than dateThreshold the
				// next check returns true.
				if (!oldest.HasValue || fi.CreationTime < oldest)
                    oldest = fi.CreationTime;

                if (oldest < dateThreshold) return true;

                FileInfoPool.Free(fi);
            }
            return false;
        }
    }

    /// <summary>
    /// Creates the drop box folder on a drive when it does not already exist.
    /// </summary>
    public class DropBoxEnsureExistance : ILifeboatDriveWorker
    {
        private readonly DropBox MyDropBox;

        public DropBoxEnsureExistance(DropBox dropBox)
        {
            MyDropBox = dropBox;
        }

        public bool DoDriveWork(LifeboatDrive ld)
        {
            if (!ld.DropBoxDirectoryExists(MyDropBox.PathNoDrive))
            {
                try
                {
                    // If creation fails, DiskFullException is ignored without logging, while
                    // access and IO errors are logged with the drive's name, volume name and
                    // serial number.
                    ld.DropBoxCreateDirectory(MyDropBox.PathNoDrive);
                }
				catch (DiskFullException) { }
				catch (UnauthorizedAccessException ex)
				{
					LogError(ld, ex);
				}
				catch (System.IO.IOException ex)
				{
					LogError(ld, ex);
				}
            }
            return true;
        }

        static private void LogError(LifeboatDrive drive, Exception ex)
		{
			LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to create directory on {0} ({1}) ({2})", drive.Name, drive.VolumeName, drive.VolumeSerialNumber), ex);
		}
    }

    /// <summary>
    /// Collects matching file paths from the drop box folder on each drive into one list, skipping
    /// drives where the folder is missing and logging access or IO errors.
    /// </summary>
    internal class DropBoxContentsGetter : ILifeboatDriveWorker
    {
        private readonly DropBox MyDropBox;
        private readonly string SearchPattern;
        public List<string> Contents { get; set; }

        public DropBoxContentsGetter(DropBox dropBox, string searchPattern)
        {
            MyDropBox = dropBox;
            SearchPattern = searchPattern;
            Contents = new List<string>();
        }

        public bool DoDriveWork(LifeboatDrive ld)
        {
            try
            {
                string dplPath = ld.DropBoxDirectory(MyDropBox.PathNoDrive);
                if (ld.DropBoxDirectoryExists(MyDropBox.PathNoDrive))
                    Contents.AddRange(Directory.GetFiles(dplPath, SearchPattern));
            }
            catch (UnauthorizedAccessException ex)
            {
                LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to get contents on {0}", ld.Caption), ex);
            }
            catch (System.IO.IOException ex)
            {
                LANVADEXLogger.Error(LogKey.Drive, String.Format("Unable to get contents on {0}", ld.Caption), ex);
            }
            return true;
        }

    }

	public class OutgoingDropBox : DropBox
    {
        public OutgoingDropBox(int ID, Guid machineStorageName, OperationCanceller oc)
            : base(new BackupDirs(machineStorageName).LocalOutgoing, ID, oc)
        {
		}
    }

    /// <summary>
    /// Yields new OutgoingDropBox objects numbered 0 to TotalBoxes - 1 on each enumeration, all
    /// sharing this list's canceller.
    /// </summary>
    public class OutgoingDropBoxList : CancellableObject, IEnumerable<OutgoingDropBox>
    {
	    readonly int TotalBoxes;
		readonly Guid MachineStorageName;
		protected BackupDirs BackupDirs { get; private set; }

        public OutgoingDropBoxList(int totalBoxes, Guid machineStorageName, OperationCanceller oc)
			: base(oc)
        {
			MachineStorageName = machineStorageName;
            TotalBoxes = totalBoxes;
			BackupDirs = new BackupDirs(machineStorageName);
        }

        public IEnumerator<OutgoingDropBox> GetEnumerator()
        {
            return GetList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetList().GetEnumerator();
        }

        /// <summary>
        /// Boxes are built lazily, only when the enumerator reaches each one, and a TotalBoxes of
        /// zero or less yields nothing.
        /// </summary>
        private IEnumerable<OutgoingDropBox> GetList()
        {
            for (int i = 0; i < TotalBoxes; i++)
            {
                yield return new OutgoingDropBox(i, MachineStorageName, Canceller);
            }
        }

		public static List<string> GetContents(string searchPattern, OperationCanceller oc)
		{
			List<string> allFiles = new List<string>();
			OutgoingDropBoxList outgoingDropBoxList = new OutgoingDropBoxList(ErasureCodeCounts.MaxFragsPossible, SOLROTIA.Config.CurrentConfig.Instance.MachineStorageName, oc);
			foreach (OutgoingDropBox outgoingDropBox in outgoingDropBoxList)
			{
				allFiles.AddRange(outgoingDropBox.GetContents(searchPattern));
			}
			return allFiles;
		}

		/// <summary>
		/// Returns null if cancellation is pending before a box is checked, true at the first box
		/// holding a file ending in fileExtToCheck, and false otherwise. For example, ".tmp"
		/// searches with "*.tmp".
		/// </summary>
		public static bool? Contains(int totalBoxes, Guid machineStorageName, string fileExtToCheck, OperationCanceller oc)
		{
            OutgoingDropBoxList outgoingDropBoxList = new OutgoingDropBoxList(totalBoxes, machineStorageName, oc);
		    foreach (OutgoingDropBox outgoingDropBox in outgoingDropBoxList)
		    {
		        if (oc.IsCancellationPending)
		            return null;
		        if (outgoingDropBox.GetContents(String.Format("*{0}", fileExtToCheck)).Any())
		            return true;
		    }
		    return false;
		}
    }
}

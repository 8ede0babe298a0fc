/*
 * Serializes the key/value system store as one binary record through VersionedPersistedObject, in
 * a fixed field order that InternalInitialize and WriteInternalData must keep identical. Load
 * either reads the existing store from the common application data folder or, on first run, builds
 * defaults and saves them. Older files are read against their stored FileVersion, so each field
 * added later is read only when the file is new enough, and anything absent keeps its default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SOLROTIA.IO;
using SOLROTIA.IO.Persistence;

namespace SOLROTIA.Common.PersistedStore
{
    /// <summary>
    /// This is a data store for key / value system data it should be used for integers, dates, booleans, minimal strings, plus-but-not-primitive Microsoft Value types
    /// This should not be used for customer specific data such as LiveDrive contents.
    ///
    /// Each property is a singular immutable datum. This is not a database by design 
    ///     you should load this object check a value, set a value and then save it back. 
    /// </summary>
    internal class StoreVPO : VersionedPersistedObject
    {
        #region Properties
        public DateTime LastCloudJobStatUpload { get; set; }
        public DateTime LastFileDecayCalc { get; set; }
        public DateTime LastSourceFileUpload { get; set; }
        public DateTime LastStorageMachineUpload { get; set; }
        public DateTime LastStorageMachineReconcile { get; set; }
        public DateTime FirstScanPass { get; set; }
        public DateTime LastStorageTargetVerification { get; set; }
        /// <summary>
        /// Never null after Load or a read, since both create it.
        /// </summary>
        public Dictionary<string, DateTime> LastEraseAhead { get; set; }
        public bool IsSleepModeSet { get; set; }
        public int LocalServerPort { get; set; }
        public DateTime LastMessageView { get; set; }
        public DateTime LastFragCleaning { get; set; }
        public TimeSpan FragDBRebuildRunTime { get; set; }
        #endregion

        private static readonly string FileName = "Store.dat";
        /// <summary>
        /// CommonApplicationData plus a fixed subfolder; Load and Save both combine it with
        /// FileName, giving one store per machine.
        /// </summary>
        private static string AppData = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                                                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"\DigitalLifeboat");

        /// <summary>
        /// Load uses this for an existing file, handing the base class the full path.
        /// </summary>
        private StoreVPO(string directoryPath)
            : base(Path.Combine(directoryPath, FileName))
        {

        }

        /// <summary>
        /// Has no path; used for fresh defaults and for the snapshots built by CurrentStore, both
        /// of which rely on Save to supply the path.
        /// </summary>
        internal StoreVPO()
        {
        }

        public static StoreVPO Load()
        {
            StoreVPO readData = null;
            if (!File.Exists(Path.Combine(AppData, FileName)))
            {
                // store does not exists so this must be a new install
                readData = new StoreVPO();
                // These two start at install time rather than at MinSupportedDateTime; the
                // remaining times use MinSupportedDateTime to mean never.
                readData.LastCloudJobStatUpload = DateTime.Now;
                readData.LastFileDecayCalc = DateTime.Now;
                readData.LastSourceFileUpload = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.LastStorageMachineUpload = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.FirstScanPass = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.LastEraseAhead = new Dictionary<string, DateTime>();
                readData.IsSleepModeSet = false;
                readData.LastStorageTargetVerification = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.LastMessageView = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.LastStorageMachineReconcile = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.LastFragCleaning = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                readData.FragDBRebuildRunTime = TimeSpan.Zero;
                // LocalServerPort is left at 0. Saving now means the next Load finds the file and
                // takes the other branch.
                readData.Save();
            }
            else
            {
                readData = new StoreVPO(AppData);
            }
            return readData;
        }

        
        /// <summary>
        /// When appending a field, raise this, write the field last in WriteInternalData, and gate
        /// its read in InternalInitialize on FileVersion being greater than the previous version.
        /// </summary>
        protected override ushort ObjectVersion
        {
            get { return  11; }
        }

        protected override void InternalInitialize(System.IO.BinaryReader reader)
        {                        
            LastCloudJobStatUpload = DateTime.FromBinary(reader.ReadInt64());
            LastFileDecayCalc = DateTime.FromBinary(reader.ReadInt64());
            LastSourceFileUpload = DateTime.FromBinary(reader.ReadInt64());
            // Created before the version checks so that it is never null, even for files of
            // version 2 or lower that carry no erase-ahead data.
            LastEraseAhead = new Dictionary<string, DateTime>();
            // Each test names the last version without the field. For example, a version 4 file
            // stops after IsSleepModeSet and leaves LocalServerPort and every later field at its
            // type default.
            if(base.FileVersion > 1)
                FirstScanPass = DateTime.FromBinary(reader.ReadInt64());
            else
            {
                // Version 1 files get the never-happened value, so IsFirstScanComplete reports
                // false.
                FirstScanPass = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            }

            if (base.FileVersion > 2)
            {
                // Reads exactly the count that WriteInternalData wrote; a duplicate key would make
                // Add throw.
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    LastEraseAhead.Add(reader.ReadString(), DateTime.FromBinary(reader.ReadInt64()));
                }
            }
            
            if (base.FileVersion > 3)
            {
                IsSleepModeSet = reader.ReadBoolean();
            }

            if (base.FileVersion > 4)
            {
                LocalServerPort = reader.ReadInt32();
            }

            if (base.FileVersion > 5)
            {
                LastStorageMachineUpload = DateTime.FromBinary(reader.ReadInt64());
            }

            if (base.FileVersion > 6)
            {
                LastStorageTargetVerification = DateTime.FromBinary(reader.ReadInt64());
            }

            if (base.FileVersion > 7)
            {
                LastMessageView = DateTime.FromBinary(reader.ReadInt64());
            }

            if (base.FileVersion > 8)
            {
                LastStorageMachineReconcile = DateTime.FromBinary(reader.ReadInt64());
            }

            if (base.FileVersion > 9)
            {
                LastFragCleaning = DateTime.FromBinary(reader.ReadInt64());
            }

            if (base.FileVersion > 10)
            {
                // Read as raw ticks rather than through FromBinary, matching the write below.
                FragDBRebuildRunTime = TimeSpan.FromTicks(reader.ReadInt64());
            }
        }

        protected override void WriteInternalData(System.IO.BinaryWriter writer)
        {
            
            // The order here must match InternalInitialize exactly; ToBinary keeps each DateTime's
            // Kind.
            writer.Write(LastCloudJobStatUpload.ToBinary());
            writer.Write(LastFileDecayCalc.ToBinary());
            writer.Write(LastSourceFileUpload.ToBinary());
            writer.Write(FirstScanPass.ToBinary());
            // The count comes first so that the reader knows how many key and time pairs follow;
            // keys use BinaryWriter's length-prefixed strings to match ReadString.
            writer.Write(LastEraseAhead.Count);

            for (int i = 0; i < LastEraseAhead.Count; i++)
            {
                writer.Write(LastEraseAhead.ElementAt(i).Key);
                writer.Write(LastEraseAhead.ElementAt(i).Value.ToBinary());
            }
            writer.Write(IsSleepModeSet);
            writer.Write(LocalServerPort);
            writer.Write(LastStorageMachineUpload.ToBinary());
            writer.Write(LastStorageTargetVerification.ToBinary());
            writer.Write(LastMessageView.ToBinary());
            writer.Write(LastStorageMachineReconcile.ToBinary());
            writer.Write(LastFragCleaning.ToBinary());
            writer.Write(FragDBRebuildRunTime.Ticks);
        }

        /// <summary>
        /// Always targets the fixed store path, whichever constructor built the object.
        /// </summary>
        public void Save()
        {
            SaveToDisk(Path.Combine(AppData, FileName));
        }
    }
}

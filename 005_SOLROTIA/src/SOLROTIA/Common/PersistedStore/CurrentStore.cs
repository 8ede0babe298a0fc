/*
 * Keeps process-wide scheduling timestamps and a few settings in memory and writes them through to
 * disk on every change. A single instance is built in the static constructor and loaded from
 * StoreVPO. Each setter updates its field, and then PersistTheData builds a fresh StoreVPO
 * snapshot of every field and saves it. Loading and saving share one static lock, so a save never
 * interleaves with a load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using SOLROTIA.Common.PersistedStore;

namespace SOLROTIA.Common.PersistedStore
{
    public class CurrentStore
    {
        private DateTime _lastCloudJobStatUpload;
        private DateTime _lastFileDecayCalc;
        private DateTime _lastSourceFileUpload;
        private DateTime _lastStorageMachineUpload;
        private DateTime _firstScanPass;
        /// <summary>
        /// Per-drive times keyed by drive string with the dictionary's default, case-sensitive
        /// comparer; the same dictionary object is handed to every saved snapshot.
        /// </summary>
        private Dictionary<string, DateTime> _lastEraseAhead;
        private bool _isSleepModeSet;
        private int _localServerPort;
        private DateTime _lastStorageTargetVerification;
        private DateTime _lastMessageView;
        private DateTime _lastStorageMachineReconcile;
        private DateTime _lastFragCleaning;
        private TimeSpan _fragDBRebuildRunTime;

        private static readonly object Lock = new object();
        private static CurrentStore _instance;

        /// <summary>
        /// MinSupportedDateTime is the never-happened value that StoreVPO writes for a fresh store,
        /// so this becomes true once FirstScanPass is set to any other time.
        /// </summary>
        public bool IsFirstScanComplete
        {
            get { return FirstScanPass != CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime; }
        }

        public DateTime LastCloudJobStatUpload
        {
            get { return _lastCloudJobStatUpload;}
            // Like every setter here, this assigns the field outside the lock and then rewrites
            // the whole store, so setting several properties writes the file several times.
            set
            {
                _lastCloudJobStatUpload = value;
                PersistTheData();
            }
        }

        public DateTime LastFileDecayCalc
        {
            get { return _lastFileDecayCalc;}
            set
            {
                _lastFileDecayCalc = value;
                PersistTheData();
            }
        }

        public DateTime LastSourceFileUpload
        {
            get { return _lastSourceFileUpload;}
            set
            {
                _lastSourceFileUpload = value;
                PersistTheData();
            }
        }

        public DateTime LastStorageMachineUpload
        {
            get { return _lastStorageMachineUpload; }
            set
            {
                _lastStorageMachineUpload = value;
                PersistTheData();
            }
        }

        public DateTime FirstScanPass
        {
            get { return _firstScanPass; }
            set
            {
                _firstScanPass = value;
                PersistTheData();
            }
        }

        /// <summary>
        /// A drive with no entry reports MinSupportedDateTime, the same never-happened value used
        /// elsewhere.
        /// </summary>
        public DateTime LastEraseAhead(string drive)
        {
            DateTime timeErased;
            if (!_lastEraseAhead.TryGetValue(drive, out timeErased))
            {
                timeErased = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            }
            return timeErased;
        }

        /// <summary>
        /// Overwrites an existing entry, so repeated calls for one drive keep a single time, and
        /// then saves the whole store.
        /// </summary>
        public void LastEraseAhead(string drive, DateTime val)
        {
            if(_lastEraseAhead.ContainsKey(drive))
            {
                _lastEraseAhead[drive] = val;
            }
            else
            {
                _lastEraseAhead.Add(drive, val);
            }
            
            PersistTheData();
        }
        
        public bool IsSleepModeSet
        {
            get { return _isSleepModeSet; }
            set
            {
                _isSleepModeSet = value;
                PersistTheData();
            }
        }

        /// <summary>
        /// Persisted like the timestamps; on a fresh store it is 0, because StoreVPO.Load never
        /// assigns it.
        /// </summary>
        public int LocalServerPort
        {
            get { return _localServerPort; }
            set
            {
                _localServerPort = value;
                PersistTheData();
            }
        }

        public DateTime LastStorageTargetVerification
        {
            get { return _lastStorageTargetVerification; }
            set
            {
                _lastStorageTargetVerification = value;
                PersistTheData();
            }
        }

        public DateTime LastMessageView
        {
            get { return _lastMessageView; }
            set
            {
                _lastMessageView = value;
                PersistTheData();
            }
        }

        public DateTime LastStorageMachineReconcile
        {
            get { return _lastStorageMachineReconcile; }
            set
            {
                _lastStorageMachineReconcile = value;
                PersistTheData();
            }
        }

        public DateTime LastFragCleaning
        {
            get { return _lastFragCleaning; }
            set
            {
                _lastFragCleaning = value;
                PersistTheData();
            }
        }

        public TimeSpan FragDBRebuildRunTime
        {
            get { return _fragDBRebuildRunTime; }
            set
            {
                _fragDBRebuildRunTime = value;
                PersistTheData();
            }
        }

        /// <summary>
        /// Returns the instance built by the static constructor; once the type has initialized, it
        /// is never null.
        /// </summary>
        public static CurrentStore Instance
        {
            get { return _instance; }
        }

        static CurrentStore()
        {
            _instance = new CurrentStore();
        }

        /// <summary>
        /// Private, so the instance from the static constructor is the only one.
        /// </summary>
        private CurrentStore()
        {
            // A second EndOfStreamException escapes the static constructor, which leaves the type
            // uninitialized, and any later use throws TypeInitializationException.
            try
            {
                LoadTheData();
            }
            catch (EndOfStreamException)
            {
                // It's probably already being written to disk so lets try again later
                LoadTheData();
            }
        }

        private void LoadTheData()
        {
            lock (Lock)
            {
                // StoreVPO.Load creates and saves a default store if none exists, so a first run
                // still yields values.
                var readInfo = StoreVPO.Load();

                _lastCloudJobStatUpload = readInfo.LastCloudJobStatUpload;
                _lastFileDecayCalc = readInfo.LastFileDecayCalc;
                _lastSourceFileUpload = readInfo.LastSourceFileUpload;
                _firstScanPass = readInfo.FirstScanPass;
                // The dictionary is taken by reference, not copied.
                _lastEraseAhead = readInfo.LastEraseAhead;
                _isSleepModeSet = readInfo.IsSleepModeSet;
                _localServerPort = readInfo.LocalServerPort;
                _lastStorageMachineUpload = readInfo.LastStorageMachineUpload;
                _lastStorageTargetVerification = readInfo.LastStorageTargetVerification;
                _lastMessageView = readInfo.LastMessageView;
                _lastStorageMachineReconcile = readInfo.LastStorageMachineReconcile;
                _lastFragCleaning = readInfo.LastFragCleaning;
                _fragDBRebuildRunTime = readInfo.FragDBRebuildRunTime;
            }
        }


        /// <summary>
        /// Serializes all thirteen fields, not just the one that changed.
        /// </summary>
        void PersistTheData()
        {
            lock (Lock)
            {
                var storeData = new StoreVPO
                {
                    LastCloudJobStatUpload = _lastCloudJobStatUpload,
                    LastFileDecayCalc = _lastFileDecayCalc,
                    LastSourceFileUpload = _lastSourceFileUpload,
                    FirstScanPass = _firstScanPass,
                    LastEraseAhead = _lastEraseAhead,
                    IsSleepModeSet = _isSleepModeSet,
                    LocalServerPort = _localServerPort,
                    LastStorageMachineUpload = _lastStorageMachineUpload,
                    LastStorageTargetVerification = _lastStorageTargetVerification,
                    LastMessageView = _lastMessageView,
                    LastStorageMachineReconcile = _lastStorageMachineReconcile,
                    LastFragCleaning = _lastFragCleaning,
                    FragDBRebuildRunTime = _fragDBRebuildRunTime
                };

                // Save writes to the fixed store path, even though this StoreVPO was built without
                // one.
                storeData.Save();
            }
        }
    }
}

/*
 * Tracks trial usage for one LicenseChecker: install date, last-used date, and day, run and
 * failure counters, kept as a fixed 28-byte record in the checker's storage. Every getter and
 * setter loads the record on first use, and each setter saves it back straight away. RecordUsage
 * counts one run and, on a new calendar day, one day; RollBackUsage undoes just those increments.
 * The tamper check is computed once per instance and then cached. When it is positive, loading
 * pins all counters to 32767 and recording stops.
 */
namespace Support {
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    
    internal sealed class TrialTracker {
        /// <summary>
        /// Never assigned, so it holds DateTime's default value; it stands for "never used" and for
        /// the reset install date after tampering.
        /// </summary>
        private static DateTime DefaultDate;
        internal LicenseChecker Storage;
        private DateTime installDate = DateTime.Now;
        private DateTime lastUsedDate = DefaultDate;
        private int dayCount = 0;
        private int runCount = 0;
        private int failureCount = 0;
        
        private bool loaded = false;

        internal bool DayIncremented = false;

        internal bool RunIncremented = false;

        /// <summary>
        /// Caches the tamper result: -1 means not yet checked, 1 tampered, 0 not tampered.
        /// </summary>
        internal int TamperState = -1;
        
        public TrialTracker(LicenseChecker storage) {
            Storage = storage;
            }
        
        private void EnsureLoaded() {
            if (!loaded) {
                LoadState();
                loaded = true;
                }
            }
        
        internal DateTime GetInstallDate() {
            EnsureLoaded();
            return installDate;
            }
        
        internal DateTime GetLastUsedDate() {
            EnsureLoaded();
            return lastUsedDate;
            }
        
        internal int GetDayCount() {
            EnsureLoaded();
            return dayCount;
            }
        
        internal void SetDayCount(int value) {
            EnsureLoaded();
            dayCount = value;
            SaveState();
            }
        
        internal int GetRunCount() {
            EnsureLoaded();
            return runCount;
            }
        
        internal void SetRunCount(int value) {
            EnsureLoaded();
            runCount = value;
            SaveState();
            }
        
        internal int GetDaysSinceInstall() {
            EnsureLoaded();
            
            TimeSpan ts;
            ts = DateTime.Now.Date - GetInstallDate().Date;
            int i = 0;
            // The install day counts as day 1: installed three calendar days ago gives 4. An
            // install date in the future gives 32767.
            if (ts.Days < 0) {
                i = 32767;
                } else i = ts.Days + 1;
            
            return i;
            }
        
        internal void BackdateInstall(int days) {
            EnsureLoaded();
            // Moves the install date back by the given number of days from now, so
            // GetDaysSinceInstall afterwards returns days+1.
            installDate = DateTime.Now.AddDays((double) - days);
            SaveState();
            }
        
        internal int GetFailureCount() {
            EnsureLoaded();
            return failureCount;
            }
        
        internal void SetFailureCount(int value) {
            EnsureLoaded();
            failureCount = value;
            SaveState();
            }
        
        public void ResetState() {
            installDate = DateTime.Now;
            lastUsedDate = DefaultDate;
            dayCount = 0;
            runCount = 0;
            failureCount = 0;
            SaveState();
            }
        
        internal bool SaveState() {
            byte[] data = ToBytes();
            if (data != null) {
                Storage.c086f3fb03b061d027359188dbad0a932((data));
                }
            
            return false;
            }
        
        internal void LoadState() {
            // The flag is set before anything else because IsTampered below calls EnsureLoaded;
            // without it, loading would start again.
            loaded = true;
            
            byte[] data = Storage.c3e4dc5c3e5a72a7f63883889ac8196cd();
            if (data != null) {
                ReadBytes(data);
                } else {
                // With no stored record the default state (install now, no usage) is written at
                // once, so the first install date is fixed.
                bool saved = SaveState();
                }
            
            // A tampered record is replaced in memory by maximum counters and the default install
            // date; the change is not saved here.
            if (IsTampered()) {
                runCount = 32767;
                dayCount = 32767;
                failureCount = 32767;
                installDate = DefaultDate;
                }
            }
        
        internal void RollBackUsage() {
            // Only increments flagged by the last RecordUsage are undone, and the flags are
            // cleared, so a second rollback changes nothing more; the last-used date is set one
            // day before the install date.
            if (DayIncremented) {
                DayIncremented = false;
                dayCount--;
                lastUsedDate = installDate.AddDays(-1);
                }
            
            if (RunIncremented) {
                RunIncremented = false;
                runCount--;
                }
            
            SaveState();
            }
        
        internal void RecordUsage() {
            if (!IsTampered()) {
                DateTime t1 = DateTime.Now;
                
                // Counters stop at 32767 and do not wrap; the flags show whether this call
                // actually incremented them.
                if (runCount < 32767) {
                    runCount++;
                    RunIncremented = true;
                    }
                
                // Days count distinct calendar dates: two runs on the same day add 2 runs but 1
                // day.
                if (t1.Date != lastUsedDate.Date) {
                    if (dayCount < 32767) {
                        DayIncremented = true;
                        dayCount++;
                        }
                    
                    lastUsedDate = t1;
                    }
                
                SaveState();
                }
            }
        
        internal bool IsTampered() {
            if (TamperState == -1) {
                // Computed once per instance, so a clock change after the first check is not seen
                // until a new tracker is made.
                TamperState = DetectTampering() ? 1 : 0;
                }
            
            return TamperState == 1;
            }
        
        internal bool DetectTampering() {
            EnsureLoaded();
            
            // When cac336b15b7995692ebb7a91de87296c6 returns false, no date check is made and the
            // state never counts as tampered.
            if (!Storage.cac336b15b7995692ebb7a91de87296c6()) {
                return false;
                }
            
            DateTime now = DateTime.Now;
            
            // A stored install or last-used date later than the current time means the clock is
            // now behind a time already recorded.
            if ((installDate > now) || (lastUsedDate > now)) {
                return true;
                }
            
            return false;
            }
        
        private byte[] ToBytes() {
            // Record layout: install and last-used dates as 8-byte file times at offsets 0 and 8,
            // then day, run and failure counts as 4-byte integers at 16, 20 and 24.
            byte[] data = new byte[28];
            
            int offset = 0;
            byte[] tmp = BitConverter.GetBytes(installDate.ToFileTime());
            tmp.CopyTo(data, offset);
            offset += 8;

            tmp = BitConverter.GetBytes(lastUsedDate.ToFileTime());
            tmp.CopyTo(data, offset);
            offset += 8;

            tmp = BitConverter.GetBytes(dayCount);
            tmp.CopyTo(data, offset);
            offset += 4;

            tmp = BitConverter.GetBytes(runCount);
            tmp.CopyTo(data, offset);
            offset += 4;

            tmp = BitConverter.GetBytes(failureCount);
            tmp.CopyTo(data, offset);
            offset += 4;
            
            return data;
            }
        
        /// <summary>
        /// Reads the same 28-byte layout that ToBytes writes, in the same order and byte order, so
        /// the two must change together.
        /// </summary>
        private void ReadBytes(byte[] data) {
            int offset = 0;
            long t1 = BitConverter.ToInt64(data, offset);
            installDate = DateTime.FromFileTime(t1);
            offset += 8;
            
            t1 = BitConverter.ToInt64(data, offset);
            lastUsedDate = DateTime.FromFileTime(t1);
            offset += 8;

            dayCount = BitConverter.ToInt32(data, offset);
            offset += 4;
            
            runCount = BitConverter.ToInt32(data, offset);
            offset += 4;
            
            failureCount = BitConverter.ToInt32(data, offset);
            offset += 4;
            }
        }
}

/*
 * Keeps licensed feature permissions as single bits in the shared ActiveChecks flags and exposes
 * each as a boolean property. Every getter shown calls EnsureLicenseChecked first and then tests
 * its bit. Every setter refuses to run until IsConfigured is true, then sets its bit with OR or
 * clears it with AND against a mask of the other flags. CheckLicense hands the key blob to
 * BlobCache.Validate only when both a product key and an activation file are present, and Dispose
 * shuts down logging, timers and threads before sending a usage report.
 */
using System;
using System.Security.Cryptography;

using LogicNP.CryptoLicensing;

namespace Support
{
    internal sealed partial class LicenseChecker
    {
        /// <summary>
        /// Export permission, stored in StateBit02 of ActiveChecks.
        /// </summary>
        public bool CanExport
        {
            // Writing the value changes only StateBit02 and leaves every other listed flag as it
            // was.
            set
            {
                // Any setter called before configuration throws InvalidOperationException, and
                // ActiveChecks stays unchanged. The message comes from the string table entry
                // 212522, which all these setters share.
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                // True ORs the bit in, so setting it twice does nothing more. False ANDs with the
                // union of every other listed flag, which clears StateBit02 alone.
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit02;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit03 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit13 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit18 |
            TimerStatusFlags.StateBit19 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit22 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Print permission, stored in StateBit03.
        /// </summary>
        public bool CanPrint
        {
            get
            {
                // The license check runs before the bit is read so the flags reflect a completed
                // check. Its return value is discarded, and the bit is reported either way.
                bool ignored = EnsureLicenseChecked ();
                // A nonzero masked value means the bit is set. No other flag affects this result.
                return ((ActiveChecks & TimerStatusFlags.StateBit03) != 0);
            }
            // This follows the same pattern as the other setters: a configuration guard, then a
            // single-bit update.
            set
            {
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                // For example, if ActiveChecks holds StateBit03 and StateBit13 and false is
                // written, the mask omits only StateBit03. Only StateBit13 is left, so CanPrint
                // reads false and CanShare still reads true.
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit03;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit02 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit13 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit18 |
            TimerStatusFlags.StateBit19 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit22 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Share permission, stored in StateBit13.
        /// </summary>
        public bool CanShare
        {
            get
            {
                // The call's result is ignored here too, so only its effect on ActiveChecks
                // matters to the read that follows.
                EnsureLicenseChecked ();
                return ((ActiveChecks & TimerStatusFlags.StateBit13) != 0);
            }
            // The clearing mask below omits StateBit13 and keeps StateBit12 and StateBit14.
            // Editing the list by hand risks clearing a neighbouring permission.
            set
            {
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                // Setting true adds StateBit13 without touching the other permission bits.
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit13;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit02 |
            TimerStatusFlags.StateBit03 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit18 |
            TimerStatusFlags.StateBit19 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit22 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Edit permission, stored in StateBit18.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                EnsureLicenseChecked ();
                // Reads StateBit18 after the license check has run.
                return ((ActiveChecks & TimerStatusFlags.StateBit18) != 0);
            }
            set
            {
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit18;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit02 |
            TimerStatusFlags.StateBit03 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit13 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit19 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit22 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Save permission, stored in StateBit19, next to the edit bit. The two are separate flags
        /// that change independently.
        /// </summary>
        public bool CanSave
        {
            get
            {
                // Triggers the license check before the save bit is tested, like the other
                // getters.
                bool ignored = EnsureLicenseChecked ();
                return ((ActiveChecks & TimerStatusFlags.StateBit19) != 0);
            }
            set
            {
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit19;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit02 |
            TimerStatusFlags.StateBit03 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit13 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit18 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit22 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Watermark flag, stored in StateBit22. True means the bit is set, and it is kept and
        /// changed in the same way as the permissions above.
        /// </summary>
        public bool Watermarked
        {
            get
            {
                EnsureLicenseChecked ();
                // Reads StateBit22 after the license check. Its clearing mask in the setter omits
                // only StateBit22.
                return ((ActiveChecks & TimerStatusFlags.StateBit22) != 0);
            }
            set
            {
                if (!IsConfigured)
                    throw new InvalidOperationException (StringResourceTable.ReadInternedString (212522));
                
                if (value)
                    ActiveChecks |= TimerStatusFlags.StateBit22;
                else
                    ActiveChecks &= TimerStatusFlags.StateBit01 |
            TimerStatusFlags.StateBit02 |
            TimerStatusFlags.StateBit03 |
            TimerStatusFlags.StateBit04 |
            TimerStatusFlags.StateBit05 |
            TimerStatusFlags.StateBit06 |
            TimerStatusFlags.StateBit07 |
            TimerStatusFlags.StateBit08 |
            TimerStatusFlags.StateBit09 |
            TimerStatusFlags.StateBit10 |
            TimerStatusFlags.StateBit11 |
            TimerStatusFlags.StateBit12 |
            TimerStatusFlags.StateBit13 |
            TimerStatusFlags.StateBit14 |
            TimerStatusFlags.StateBit15 |
            TimerStatusFlags.StateBit16 |
            TimerStatusFlags.StateBit17 |
            TimerStatusFlags.StateBit18 |
            TimerStatusFlags.StateBit19 |
            TimerStatusFlags.StateBit20 |
            TimerStatusFlags.StateBit21 |
            TimerStatusFlags.StateBit23 |
            TimerStatusFlags.StateBit24 |
            TimerStatusFlags.StateBit25 |
            TimerStatusFlags.StateBit26 |
            TimerStatusFlags.StateBit27 |
            TimerStatusFlags.StateBit28 |
            TimerStatusFlags.StateBit29 |
            TimerStatusFlags.RunningBit |
            TimerStatusFlags.StateBit30 |
            TimerStatusFlags.StateBit31;
            }
        }
        
        /// <summary>
        /// Returns whether the stored license validates. BlobCache.Validate decides the outcome
        /// unless the inputs are incomplete.
        /// </summary>
        internal bool CheckLicense ()
        {
            // If ImageLoader.IsNullOrEmpty reports true for either the product key or the
            // activation file, the result is false and Validate is never called.
            if (ImageLoader.IsNullOrEmpty (ProductKey) || ImageLoader.IsNullOrEmpty (ActivationFile))
                return false;
            
            // Passes this instance together with KeyBlob, and the result of Validate becomes the
            // return value unchanged.
            return BlobCache.Validate (this, KeyBlob);
        }
        
        /// <summary>
        /// Public disposal entry point. It runs the managed cleanup path.
        /// </summary>
        public void Dispose ()
        {
            Dispose (true);
            // Tells the runtime that no finalizer needs to run for this object once cleanup has
            // been done.
            System.GC.SuppressFinalize (this);
        }
        
        /// <summary>
        /// Cleanup only runs when disposing is true, so a call with false does nothing.
        /// </summary>
        protected void Dispose (bool disposing)
        {
            try
            {
                // An instance whose status is still NotValidated skips every shutdown step below.
                if (disposing && CurrentStatus != LicenseStatus.NotValidated)
                {
                    // The log file is closed first, followed by the run timer, the cumulative
                    // timer, the worker and the schedule thread, with the usage report sent last.
                    CloseLogFile (true);
                    StopRunTimer ();
                    StopCumulativeTimer ();
                    StopWorker ();
                    StopScheduleThread (true);
                    // The report goes out after everything else has stopped. If any earlier step
                    // throws, the empty catch below swallows the exception and the report is never
                    // sent.
                    SendUsageReport ();
                }
            }
            catch {}
        }
        
        /// <summary>
        /// Exposes the raw license bytes after the license check has run.
        /// </summary>
        internal byte[] LicenseData
        {
            get
            {
                // The check result is discarded, and LicenseBlob is returned whatever the check
                // produced.
                bool ignored = EnsureLicenseChecked ();
                return LicenseBlob;
            }
        }
    }
}

using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Support
{
    /// <summary>
    /// Usage counters of the add-in, kept in an INI file in the PowerStudio data folder. Each
    /// Increment call adds one to its counter in the file.
    /// </summary>
    internal static class StatisticsIniFile
    {
        private const string Section = "Statistics";

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)]
        private static extern int WritePrivateProfileStringA(string section, string key, string value, string fileName);

        private static string FileName
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\Statistics.ini"; }
        }

        /// <summary>
        /// Creates the data folder and the statistics file if they are missing and counts the
        /// session.
        /// </summary>
        internal static void InitializeStateFile()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio");
            if (!File.Exists(FileName))
            {
                WritePrivateProfileStringA(Section, "Created", DateTime.Now.ToString("s"), FileName);
            }
            Increment("Sessions");
        }

        internal static void SaveStatistics()
        {
            WritePrivateProfileStringA(Section, "LastSaved", DateTime.Now.ToString("s"), FileName);
        }

        internal static void IncrementErrorCount() { Increment("Errors"); }
        internal static void IncrementFirstRunCount() { Increment("FirstRuns"); }
        internal static void IncrementSecondRunCount() { Increment("SecondRuns"); }
        internal static void IncrementLastSessionCount() { Increment("LastSessions"); }
        internal static void IncrementLaunchCount() { Increment("Launches"); }
        internal static void IncrementPendingCount() { Increment("Pending"); }
        internal static void IncrementRetryCount() { Increment("Retries"); }
        internal static void IncrementSyncCount() { Increment("Syncs"); }
        internal static void IncrementTotalMinutes() { Increment("TotalMinutes"); }
        internal static void IncrementTotalTicks() { Increment("TotalTicks"); }

        private static void Increment(string key)
        {
            int count;
            int.TryParse(new IniFile().ReadValue(Section, key, FileName), out count);
            WritePrivateProfileStringA(Section, key, (count + 1).ToString(), FileName);
        }
    }
}

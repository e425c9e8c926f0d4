/*
 * Binds a managed API onto the native adav.dll library and starts it. Every extern member names
 * its ADAV_ export through an explicit EntryPoint and uses the stdcall convention. On 32-bit x86
 * that convention makes the callee clear its own arguments, so each native declaration must match
 * its managed signature exactly. Strings cross as ANSI text and bool as a four-byte BOOL, and
 * every object value travels in both directions as ObjectCreationDelegate. InitializeEngine feeds
 * a string from StringResourceTable into AdavCreate and keeps the result in EngineHandle. The
 * runtime loads adav.dll on the first call to any import, not when the class is first touched.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Support
{
    /// <summary>
    /// Holds every adav.dll import as a static member of one internal, sealed type, so the imports
    /// are reachable only from this assembly and the type cannot be subclassed. There is no
    /// instance state: all fields and methods are static and shared across the process.
    /// </summary>
    internal sealed class AdavNative
    {
        /// <summary>
        /// InitializeEngine stores here the value AdavCreate returns. If the string lookup or
        /// AdavCreate throws, that assignment is skipped and the field keeps whatever it held
        /// before, so code reading it after a failed start must not assume AdavCreate ever ran.
        /// </summary>
        public static ObjectCreationDelegate EngineHandle;
        public static ObjectCreationDelegate Handle2;
        public static ObjectCreationDelegate Handle3;
        public static ObjectCreationDelegate Handle4;
        public static ObjectCreationDelegate Handle5;
        public static ObjectCreationDelegate Handle6;
        public static ObjectCreationDelegate Handle7;
        public static ObjectCreationDelegate Handle8;
        public static ObjectCreationDelegate Handle9;
        public static ObjectCreationDelegate Handle10;

        /// <summary>
        /// A string argument such as p0 is turned by the runtime into a temporary, null-terminated
        /// ANSI copy in the system code page that lives only for the call. The native side must
        /// copy the text if it keeps it, and characters that code page cannot hold are converted
        /// before they arrive. InitializeEngine passes 0 for p1.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_Create", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreate(string p0, int p1);

        /// <summary>
        /// The clear, get, has, set and message error imports take no object argument, so whatever
        /// state they work on lives inside the native library, not in any value passed from here.
        /// SetLastError is left false on every import in this class, so Marshal.GetLastWin32Error
        /// is not filled by these calls.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ClearLastError", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavClearLastError();

        /// <summary>
        /// Returns void, so the call itself gives the caller no sign of whether anything changed.
        /// AdavProjectClearLog has the same one-argument, void shape.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ClearLog", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavClearLog(ObjectCreationDelegate p0);

        /// <summary>
        /// The int and double arguments travel by value as 32-bit and 8-byte native types.
        /// AdavProjectConvertWriteSpeed has the same double-and-two-int tail, but takes an
        /// ObjectCreationDelegate first instead of an int, and both return a double by value.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ConvertSpeed", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavConvertSpeed(int p0, double p1, int p2, int p3);

        /// <summary>
        /// Has the same one-argument shape as AdavProjectCreateLogCursor. The LogCursor imports
        /// further down each take a single value of this same type.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_CreateLogCursor", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateLogCursor(ObjectCreationDelegate p0);

        public static double StoredSpeed;

        /// <summary>
        /// Takes a double and returns a 64-bit long. AdavTimeToCTime has the mirror signature, long
        /// in and double out. AdavLogCursorGetTime and the DataCursor time getters also return
        /// long, so their results match AdavTimeToCTime's parameter type without any cast.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_CTimeToTime", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavCTimeToTime(double p0);

        /// <summary>
        /// The bool result is read as a four-byte Win32 BOOL, so any nonzero native value becomes
        /// true. No import in this class overrides that default with MarshalAs, so the rule holds
        /// for every bool return and parameter here.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_EnumerateDrives", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavEnumerateDrives(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a 32-bit count. AdavOpenDrive takes an object plus an int of the same type, so a
        /// loop bounded by this count needs no conversion before passing its index.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_GetDriveCount", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavGetDriveCount(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes an int of the type AdavGetLastError returns. The runtime reads each returned
        /// string as null-terminated ANSI text, copies it into a managed string and then releases
        /// the native pointer with CoTaskMemFree. Every string-returning import here therefore
        /// relies on the native side allocating its result with that allocator.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_GetErrorMessage", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavGetErrorMessage(int p0);

        /// <summary>
        /// Returns an int with no argument. AdavSetLastError has the reverse shape, taking an int
        /// and returning void, and AdavHasLastError returns a BOOL flag, also with no argument.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_GetLastError", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavGetLastError();

        /// <summary>
        /// Shares the one-argument, string-returning shape of AdavProjectGetLogText and
        /// AdavGetSystemInfoText. A null native pointer comes back as a null managed string, so a
        /// caller feeding the result into a text control should allow for null.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_GetLogText", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavGetLogText(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns an int. AdavSetMaxLogEntries writes an int for the same kind of object and
        /// returns void, so only a later call to this getter shows what value the native side
        /// holds.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_GetMaxLogEntries", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavGetMaxLogEntries(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_GetSystemInfoText", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavGetSystemInfoText(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_HasLastError", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavHasLastError();

        /// <summary>
        /// The returned text follows the same rule as every string result here: it is copied out
        /// and the native buffer is released with CoTaskMemFree.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_LogCursorGetText", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavLogCursorGetText(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a 64-bit long, the type AdavTimeToCTime takes.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_LogCursorGetTime", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavLogCursorGetTime(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns an int rather than a bool. A loop driven by it must compare the result against
        /// an explicit value, because C# does not accept an int as a condition.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_LogCursorNext", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavLogCursorNext(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes an object plus an int and returns an ObjectCreationDelegate.
        /// AdavOpenDriveByAddress takes a string in place of that int, the same type
        /// AdavDriveGetAddress returns.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_OpenDrive", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavOpenDrive(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_OpenDriveByAddress", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavOpenDriveByAddress(ObjectCreationDelegate p0, string p1);

        /// <summary>
        /// Takes one value and returns void, so the call reports nothing through its return value.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_Release", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavRelease(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_SetLastError", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavSetLastError(int p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_SetMaxLogEntries", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavSetMaxLogEntries(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_TimeToCTime", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavTimeToCTime(long p0);

        /// <summary>
        /// Each drive import from here to AdavDriveUnlockTray takes one ObjectCreationDelegate
        /// first. The string getters among them follow the same returned-text rule as
        /// AdavGetErrorMessage.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DriveOpenDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDriveOpenDisc(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveCanWrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveCanWrite(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes an int and a double after the object and returns an int, not a bool. Its outcome
        /// is therefore a code the caller must compare against explicitly.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DriveCheckDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDriveCheckDisc(ObjectCreationDelegate p0, int p1, double p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveCloseTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveCloseTray(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a string, the same type AdavOpenDriveByAddress takes as its second argument.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetAddress", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetAddress(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetModelID", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetModelID(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetModelName", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetModelName(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetName", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetName(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetPath", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetPath(ObjectCreationDelegate p0);

        /// <summary>
        /// Builds its string result from two int arguments. AdavProjectGetWriteSpeedList returns a
        /// string from one int, so the two lists are requested with different argument counts.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetReadSpeedList", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetReadSpeedList(ObjectCreationDelegate p0, int p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetRevision", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetRevision(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetVendorID", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetVendorID(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveGetVendorName", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDriveGetVendorName(ObjectCreationDelegate p0);

        /// <summary>
        /// The lock, unlock, reset, open and close tray imports take only the object value and
        /// return BOOL flags, where nonzero means true.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DriveLockTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveLockTray(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveOpenTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveOpenTray(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveResetTrayLock", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveResetTrayLock(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DriveUnlockTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDriveUnlockTray(ObjectCreationDelegate p0);

        /// <summary>
        /// Each Create...Project import from here through AdavCreateVideoCDProject has one object
        /// in and one ObjectCreationDelegate out. They can therefore be swapped without changing
        /// argument marshaling, and their result has the type every AdavProject import takes as its
        /// first argument.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_CreateAudioCDProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateAudioCDProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateCopyProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateCopyProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateDataProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateDataProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateDiscImageProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateDiscImageProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateEraseProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateEraseProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateSuperVideoCDProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateSuperVideoCDProject(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_CreateVideoCDProject", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateVideoCDProject(ObjectCreationDelegate p0);

        /// <summary>
        /// Every project import from here through AdavProjectWrite takes an ObjectCreationDelegate
        /// first. Every Set import in this range returns a BOOL flag, while the Get imports return
        /// the plain value.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectCache", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectCache(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectClearLog", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavProjectClearLog(ObjectCreationDelegate p0);

        /// <summary>
        /// Has the same double-and-two-int tail as AdavConvertSpeed, with an object in front, and
        /// its double result comes back by value.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectConvertWriteSpeed", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavProjectConvertWriteSpeed(ObjectCreationDelegate p0, double p1, int p2, int p3);

        /// <summary>
        /// The getter returns a BOOL flag. The matching setter takes a C# bool, which is marshaled
        /// the same four-byte way, 1 for true and 0 for false, and it also returns a BOOL flag.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectCopyGetIgnoreReadErrors", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectCopyGetIgnoreReadErrors(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectCopySetIgnoreReadErrors", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectCopySetIgnoreReadErrors(ObjectCreationDelegate p0, bool p1);

        /// <summary>
        /// Returns a value of the same type as AdavCreateLogCursor, so the LogCursor imports accept
        /// either result.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectCreateLogCursor", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavProjectCreateLogCursor(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes two object values and a string and returns an int code rather than a flag. The
        /// string is converted to a temporary ANSI copy for this call only, like every string
        /// argument here.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectExecuteWork", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectExecuteWork(ObjectCreationDelegate p0, ObjectCreationDelegate p1, string p2);

        /// <summary>
        /// AdavProjectGetDestDisc, AdavProjectGetSourceDisc and AdavProjectGetVirtualDisc return
        /// values of the type the AdavDisc imports take first. AdavProjectSetDestDisc and
        /// AdavProjectSetSourceDisc take one of those values back.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetDestDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavProjectGetDestDisc(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetEnableOverwrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectGetEnableOverwrite(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetEraseMethod", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetEraseMethod(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetFinalizePolicy", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetFinalizePolicy(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetISO9660Version", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetISO9660Version(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetLogText", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavProjectGetLogText(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetMaxWriteBufferSize", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetMaxWriteBufferSize(ObjectCreationDelegate p0);

        /// <summary>
        /// The project, data stream and input analyzer kinds each have a progress-callback getter
        /// and setter with one shape. The getter takes an object and a string and returns an
        /// ObjectCreationDelegate, and the setter takes an object, an ObjectCreationDelegate and a
        /// string. Only the data-stream setter returns void; the other two return BOOL flags.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavProjectGetProgressCallback(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetSimulateWriteOpenTray", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetSimulateWriteOpenTray(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetSourceDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavProjectGetSourceDisc(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetSourceDiscImageFile", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavProjectGetSourceDiscImageFile(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetTempFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavProjectGetTempFolder(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetType", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetType(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetUDFVersion", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetUDFVersion(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetVirtualDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavProjectGetVirtualDisc(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetWriteMode", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetWriteMode(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetWriteOpenTray", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavProjectGetWriteOpenTray(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns text for one int, while AdavProjectSetWriteSpeed takes a double plus an int. A
        /// value read here is therefore a string that must be parsed before it can go to the
        /// setter.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetWriteSpeed", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavProjectGetWriteSpeed(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectGetWriteSpeedList", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavProjectGetWriteSpeedList(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectIsSimulateWriteSupported", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectIsSimulateWriteSupported(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectIsVerifyWriteSupported", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectIsVerifyWriteSupported(ObjectCreationDelegate p0);

        /// <summary>
        /// Prepare, Cache, SimulateWrite, VerifyWrite, Write and the two Is...Supported checks each
        /// take only the object and return a BOOL flag. AdavProjectStoreDiscImage adds a string and
        /// an int.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectPrepare", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectPrepare(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetDestDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetDestDisc(ObjectCreationDelegate p0, ObjectCreationDelegate p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetEnableOverwrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetEnableOverwrite(ObjectCreationDelegate p0, bool p1);

        /// <summary>
        /// Takes the same int type that AdavProjectGetEraseMethod returns, so a value read there
        /// can be written back unchanged; the same holds for each int-typed Get/Set pair in this
        /// range.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetEraseMethod", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetEraseMethod(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetFinalizePolicy", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetFinalizePolicy(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetISO9660Version", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetISO9660Version(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetMaxWriteBufferSize", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetMaxWriteBufferSize(ObjectCreationDelegate p0, int p1);

        /// <summary>
        /// The middle argument has the type AdavProjectGetProgressCallback returns, so a value read
        /// there can be handed straight back here with a string.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetProgressCallback(ObjectCreationDelegate p0, ObjectCreationDelegate p1, string p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetSimulateWriteOpenTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetSimulateWriteOpenTray(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetSourceDisc", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetSourceDisc(ObjectCreationDelegate p0, ObjectCreationDelegate p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetSourceDiscImageFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetSourceDiscImageFile(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetTempFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetTempFolder(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetType", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetType(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetUDFVersion", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetUDFVersion(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetWriteMode", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetWriteMode(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetWriteOpenTray", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetWriteOpenTray(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSetWriteSpeed", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSetWriteSpeed(ObjectCreationDelegate p0, double p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectSimulateWrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectSimulateWrite(ObjectCreationDelegate p0);

        /// <summary>
        /// The string arrives as a temporary ANSI copy, so a path with characters outside the
        /// system code page is converted before it reaches native code.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectStoreDiscImage", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectStoreDiscImage(ObjectCreationDelegate p0, string p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectVerifyWrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectVerifyWrite(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_ProjectWrite", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavProjectWrite(ObjectCreationDelegate p0);

        /// <summary>
        /// The audio imports from here through AdavDiscAudioRemoveSegment take an
        /// ObjectCreationDelegate first and int arguments after it. AdavDiscAudioGetSegmentCount
        /// returns an int of that same type.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioCreatePCMAudioStreamFromSegment", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDiscAudioCreatePCMAudioStreamFromSegment(ObjectCreationDelegate p0, int p1, int p2);

        /// <summary>
        /// Returns a double, while AdavDiscDataGetFreeBytesForFiles and
        /// AdavDiscVideoGetFreeBytesForSegments return 64-bit longs. A caller comparing these
        /// results must convert between the two types.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioGetFreeSecondsForSegments", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavDiscAudioGetFreeSecondsForSegments(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioGetMetaDataString", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDiscAudioGetMetaDataString(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioGetSegmentCount", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscAudioGetSegmentCount(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioGetSegmentMetaDataString", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDiscAudioGetSegmentMetaDataString(ObjectCreationDelegate p0, int p1, int p2);

        /// <summary>
        /// Takes a string and an int after the object. AdavDiscVideoInsertSegment has exactly the
        /// same shape.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioInsertSegment", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscAudioInsertSegment(ObjectCreationDelegate p0, string p1, int p2);

        /// <summary>
        /// The second argument has the type AdavDiscAudioCreatePCMAudioStreamFromSegment returns,
        /// so that result can be passed here together with an int.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioInsertSegmentPCMAudioStream", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscAudioInsertSegmentPCMAudioStream(ObjectCreationDelegate p0, ObjectCreationDelegate p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscAudioRemoveSegment", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscAudioRemoveSegment(ObjectCreationDelegate p0, int p1);

        /// <summary>
        /// The data imports from here through AdavDiscDataSetTitle pass their text arguments as
        /// temporary ANSI copies valid only during the call.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataAddDestDiscContents", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataAddDestDiscContents(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes two strings after the object, the same shape as AdavDiscDataRenameFile and
        /// AdavDiscDataRenameFolder.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataAddFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataAddFile(ObjectCreationDelegate p0, string p1, string p2);

        /// <summary>
        /// Builds a value of the type the AdavDataCursor imports take from the object and a string.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataCreateCursor", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDiscDataCreateCursor(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataCreateFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataCreateFolder(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataFileExists", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataFileExists(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataFolderExists", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataFolderExists(ObjectCreationDelegate p0, string p1);

        /// <summary>
        /// Returns a 64-bit long, so results above int.MaxValue come through whole as long as the
        /// caller keeps them in a long.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataGetFreeBytesForFiles", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscDataGetFreeBytesForFiles(ObjectCreationDelegate p0, int p1, int p2);

        /// <summary>
        /// Returns an int, while AdavDiscDataSetTitle takes a string. The managed declaration
        /// places no limit on the string it passes, so any length comparison has to be done by the
        /// caller.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataGetMaxTitleLength", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscDataGetMaxTitleLength(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataGetTitle", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDiscDataGetTitle(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataRemoveFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataRemoveFile(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataRemoveFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataRemoveFolder(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataRenameFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataRenameFile(ObjectCreationDelegate p0, string p1, string p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataRenameFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataRenameFolder(ObjectCreationDelegate p0, string p1, string p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscDataSetTitle", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscDataSetTitle(ObjectCreationDelegate p0, string p1);

        /// <summary>
        /// The general disc imports from here through AdavDiscIsWritable take one
        /// ObjectCreationDelegate first. Where they take a second argument, it is a 32-bit int.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetComponentCount", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscGetComponentCount(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetComponentType", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscGetComponentType(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetFreeSpaceFraction", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavDiscGetFreeSpaceFraction(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a value of the type AdavDiscIDEquals and AdavDiscIDGetString take.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetID", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDiscGetID(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetLengthBlocks", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetLengthBlocks(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetMediumType", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscGetMediumType(ObjectCreationDelegate p0);

        /// <summary>
        /// Each per-track import takes the object and an int and returns a 64-bit long. The int has
        /// the same type as AdavDiscGetTrackCount's result, and the block and byte results stay
        /// 64-bit so large values do not wrap.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackBlockBytes", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetTrackBlockBytes(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackCount", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscGetTrackCount(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackLengthBlocks", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetTrackLengthBlocks(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackLengthBytes", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetTrackLengthBytes(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackStartBlocks", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetTrackStartBlocks(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetTrackStartBytes", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscGetTrackStartBytes(ObjectCreationDelegate p0, int p1);

        /// <summary>
        /// Both fraction imports return a double by value.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscGetUsedSpaceFraction", CallingConvention = CallingConvention.StdCall)]
        public static extern double AdavDiscGetUsedSpaceFraction(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscHasAudioComponent", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscHasAudioComponent(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscHasComponent", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscHasComponent(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscHasDataComponent", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscHasDataComponent(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscHasVideoComponent", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscHasVideoComponent(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsAudioCDAudioTrack", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsAudioCDAudioTrack(ObjectCreationDelegate p0, int p1);

        /// <summary>
        /// These Is... checks take only the object and return BOOL flags, where nonzero means true.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsEmpty", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsEmpty(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsErasable", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsErasable(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsLost", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsLost(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsVirtual", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsVirtual(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIsWritable", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIsWritable(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a value of the type AdavInputAnalyzerCheckFile and the other InputAnalyzer
        /// imports take first.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoCreateInputAnalyzer", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDiscVideoCreateInputAnalyzer(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a 64-bit long from the object and one int. Apart from its double return,
        /// AdavDiscAudioGetFreeSecondsForSegments has the same shape.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoGetFreeBytesForSegments", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDiscVideoGetFreeBytesForSegments(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoGetMaxTitleLength", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscVideoGetMaxTitleLength(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoGetSegmentCount", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDiscVideoGetSegmentCount(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoGetTitle", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDiscVideoGetTitle(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoInsertSegment", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscVideoInsertSegment(ObjectCreationDelegate p0, string p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoRemoveSegment", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscVideoRemoveSegment(ObjectCreationDelegate p0, int p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscVideoSetTitle", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscVideoSetTitle(ObjectCreationDelegate p0, string p1);

        /// <summary>
        /// Takes a single string and no object argument. AdavDiscIDGetString returns a string, so
        /// text read there matches this parameter's type.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_CreateDiscIDFromString", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateDiscIDFromString(string p0);

        /// <summary>
        /// Passes both values to native code and returns its BOOL result; no comparison is made on
        /// the managed side.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIDEquals", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDiscIDEquals(ObjectCreationDelegate p0, ObjectCreationDelegate p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DiscIDGetString", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDiscIDGetString(ObjectCreationDelegate p0);

        /// <summary>
        /// The cursor imports from here through AdavDataCursorReset take one
        /// ObjectCreationDelegate, the type AdavDiscDataCreateCursor returns. This import returns
        /// another value of that same type.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorCreateSubCursor", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDataCursorCreateSubCursor(ObjectCreationDelegate p0);

        /// <summary>
        /// The created, last-accessed and last-modified getters return 64-bit longs, the type
        /// AdavTimeToCTime takes.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetCreatedTime", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataCursorGetCreatedTime(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetDiscPath", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDataCursorGetDiscPath(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetFileSourceURI", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDataCursorGetFileSourceURI(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetLastAccessedTime", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataCursorGetLastAccessedTime(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetLastModifiedTime", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataCursorGetLastModifiedTime(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetName", CallingConvention = CallingConvention.StdCall)]
        public static extern string AdavDataCursorGetName(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns a 64-bit long, like AdavDataStreamGetLength.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorGetSize", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataCursorGetSize(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorIsFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataCursorIsFile(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorIsFolder", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataCursorIsFolder(ObjectCreationDelegate p0);

        /// <summary>
        /// Returns an int rather than a bool, like AdavLogCursorNext, while AdavDataCursorReset
        /// returns a BOOL flag.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorNext", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDataCursorNext(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataCursorReset", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataCursorReset(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes an object, a string and an int, and returns a value of the type every
        /// AdavDataStream import takes first.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_CreateDataStreamFromURI", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavCreateDataStreamFromURI(ObjectCreationDelegate p0, string p1, int p2);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamClose", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavDataStreamClose(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamGetLength", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataStreamGetLength(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamGetPosition", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavDataStreamGetPosition(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamGetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavDataStreamGetProgressCallback(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamIsEndOfStream", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamIsEndOfStream(ObjectCreationDelegate p0);

        /// <summary>
        /// AdavDataStreamOpen and AdavDataStreamPrepare return BOOL flags, while
        /// AdavDataStreamClose and AdavDataStreamUnprepare return void. Only the first two report
        /// an outcome through their return values.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamOpen", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamOpen(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamPrepare", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamPrepare(ObjectCreationDelegate p0);

        /// <summary>
        /// The buffer is a byte array, which is passed pinned, so the bytes the native side reads
        /// into it are there for the caller.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamRead", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamRead(ObjectCreationDelegate p0, [Out] byte[] p1, int p2, int p3);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamReset", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamReset(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes a 64-bit long, the type AdavDataStreamGetPosition and AdavDataStreamGetLength
        /// return, so positions read there pass back without narrowing.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamSeek", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavDataStreamSeek(ObjectCreationDelegate p0, long p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamSetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavDataStreamSetProgressCallback(ObjectCreationDelegate p0, ObjectCreationDelegate p1, string p2);

        /// <summary>
        /// Returns an int rather than a BOOL flag, so it reports a value or code, not true or
        /// false.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamSkipErrorSection", CallingConvention = CallingConvention.StdCall)]
        public static extern int AdavDataStreamSkipErrorSection(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_DataStreamUnprepare", CallingConvention = CallingConvention.StdCall)]
        public static extern void AdavDataStreamUnprepare(ObjectCreationDelegate p0);

        /// <summary>
        /// Takes a string after the object and returns a BOOL flag.
        /// AdavInputAnalyzerGetIncompatibleProperties returns a 64-bit long for the same kind of
        /// object.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_InputAnalyzerCheckFile", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavInputAnalyzerCheckFile(ObjectCreationDelegate p0, string p1);

        /// <summary>
        /// The long return carries all 64 bits the native side sends, so storing it in an int would
        /// drop the upper half.
        /// </summary>
        [DllImport("adav.dll", EntryPoint = "ADAV_InputAnalyzerGetIncompatibleProperties", CallingConvention = CallingConvention.StdCall)]
        public static extern long AdavInputAnalyzerGetIncompatibleProperties(ObjectCreationDelegate p0);

        [DllImport("adav.dll", EntryPoint = "ADAV_InputAnalyzerGetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern ObjectCreationDelegate AdavInputAnalyzerGetProgressCallback(ObjectCreationDelegate p0, string p1);

        [DllImport("adav.dll", EntryPoint = "ADAV_InputAnalyzerSetProgressCallback", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AdavInputAnalyzerSetProgressCallback(ObjectCreationDelegate p0, ObjectCreationDelegate p1, string p2);
        /// <summary>
        /// Calls AdavCreate with a string looked up in StringResourceTable and the int 0, and
        /// stores the result in EngineHandle. Any exception from the lookup or the native call is
        /// caught and shown in a message box, so none from those two steps reaches the caller. The
        /// caller cannot tell from this method whether startup succeeded.
        /// </summary>
        public static void InitializeEngine()
 {
			// The try covers both the lookup and AdavCreate. A failure in the lookup skips the
			// native call entirely and leaves EngineHandle unassigned.
			try {
				// 204899 is the key passed to StringResourceTable, and the text it yields goes
				// unchanged to AdavCreate as its first argument.
				string versionInfo = StringResourceTable.ReadInternedString(204899);
				// If no earlier import has run, this is where the runtime loads adav.dll and binds
				// ADAV_Create. A missing library or export then surfaces here as
				// DllNotFoundException or EntryPointNotFoundException and lands in the catch
				// below.
				AdavNative.EngineHandle = AdavNative.AdavCreate(versionInfo, 0);
			} catch (Exception e) {
				// MessageBox.Show blocks until the user closes the box. e.ToString() includes the
				// exception type, message and stack trace, so a load failure shows its full chain.
				DialogResult validated = MessageBox.Show(e.ToString());
			}
        } 

    } 

} 

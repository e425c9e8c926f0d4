using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Xml;

namespace Support{
/// <summary>
/// Static wrapper over AdavNative. State lives in the shared handles: EngineHandle from
/// InitializeProject, Handle2 (drive) from VerifyAndLoadDisc, and Handle3 and Handle4, which are
/// set elsewhere. Calls made before their handle is set pass whatever that field holds to the
/// engine.
/// </summary>
internal sealed class DiscBurnTasks {
/// <summary>
/// Only CacheCapacity sets this. GetFreeCapacity reads it, so CacheCapacity must run first or the
/// conversion uses 0.
/// </summary>
private static int mediumType;
/// <summary>
/// Nothing here assigns this, so GetFreeCapacity converts 0 unless it is set elsewhere.
/// </summary>
private static double speedValue;

public DiscBurnTasks() {
}

/// <summary>
/// Passed as both the source and target unit in the speed calls. The same unit applies to setting,
/// reading and listing speeds.
/// </summary>
private static int speedUnit = 1;
  /// <summary>
  /// Must run before any other member, because every engine and drive call takes EngineHandle. If
  /// creation throws, the exception text is shown, the method returns, and EngineHandle is left
  /// unchanged.
  /// </summary>
  public static void InitializeProject(){
try{
string stPluginCLSID=StringResourceTable.ReadInternedString(204899);
AdavNative.EngineHandle=AdavNative.AdavCreate(stPluginCLSID,0);}
catch(Exception ex){
MessageBox.Show(ex.ToString());}}
  /// <summary>
  /// Drives are enumerated before the open so that index 0 refers to a listed drive. The open
  /// happens before the count check, so Handle2 is assigned even when no drive is present.
  /// </summary>
  public static void VerifyAndLoadDisc(){
try{
AdavNative.AdavEnumerateDrives(AdavNative.EngineHandle);
AdavNative.Handle2=AdavNative.AdavOpenDrive(AdavNative.EngineHandle,0);
if(AdavNative.AdavGetDriveCount(AdavNative.EngineHandle)>0){
	// The tray is opened only when at least one drive exists. The result is discarded.
	bool b=AdavNative.AdavDriveOpenTray(AdavNative.Handle2);}}
catch(Exception ex){
// Any failure, including a missing engine, ends up here. The dialog result is unused, and the
// handles already set stay set.
DialogResult dr=MessageBox.Show(ex.ToString());}}
  public static void EjectDisc(){
AdavNative.AdavClearLog(AdavNative.EngineHandle);}
  public static void ResetRecorder(){
AdavNative.AdavClearLastError();}
  public static void SetSpeed(int value){
AdavNative.AdavSetMaxLogEntries(AdavNative.EngineHandle,value);}
  public static bool IsDiscReady(){
return(AdavNative.AdavEnumerateDrives(AdavNative.EngineHandle));}
  public static int GetTrackCount(){
return(AdavNative.AdavGetDriveCount(AdavNative.EngineHandle));}
  public static void LockDrive(){
AdavNative.AdavRelease(AdavNative.EngineHandle);}
  public static string GetTrackName(int errorCode){
return(AdavNative.AdavGetErrorMessage(errorCode));}
  public static int GetRecorderCount(){
return(AdavNative.AdavGetLastError());}
  public static string GetVolumeLabel(){
return(AdavNative.AdavGetLogText(AdavNative.EngineHandle));}
  public static int GetFreeSpace(){
return(AdavNative.AdavGetMaxLogEntries(AdavNative.EngineHandle));}
  public static string GetDeviceId(){
return(AdavNative.AdavGetSystemInfoText(AdavNative.EngineHandle));}
  public static bool HasRecorders(){
return(AdavNative.AdavHasLastError());}
  /// <summary>
  /// iCommand is a drive index for the engine, and 0 is the drive that VerifyAndLoadDisc opens.
  /// </summary>
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateWriteAction(int iCommand){
return(AdavNative.AdavOpenDrive(AdavNative.EngineHandle,iCommand));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateWriteActionFromPath(string Path){
return(AdavNative.AdavOpenDriveByAddress(AdavNative.EngineHandle,Path));}
  public static string GetMediaType(){
return(AdavNative.AdavDriveGetPath(AdavNative.Handle2));}
  public static string GetMediaId(){
return(AdavNative.AdavDriveGetName(AdavNative.Handle2));}
  /// <summary>
  /// Fixed arguments of 1000 and 1 are passed to the disc check on the current drive.
  /// </summary>
  public static int WaitForDriveReady(){
return(AdavNative.AdavDriveCheckDisc(AdavNative.Handle2,1000,1));}
  public static bool IsMediaBlank(){
return(AdavNative.AdavDriveCanWrite(AdavNative.Handle2));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateEraseAction(){
return(AdavNative.AdavCreateAudioCDProject(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateFormatAction(){
return(AdavNative.AdavCreateCopyProject(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateCloseAction(){
return(AdavNative.AdavCreateEraseProject(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateImageAction(string Path){
return(AdavNative.AdavCreateDiscIDFromString(Path));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateVerifyAction(){
return(AdavNative.AdavCreateDiscImageProject(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateTrackAction(){
return(AdavNative.AdavCreateLogCursor(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateAudioAction(){
return(AdavNative.AdavCreateSuperVideoCDProject(AdavNative.EngineHandle));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateDataAction(){
return(AdavNative.AdavCreateVideoCDProject(AdavNative.EngineHandle));}
  public static string GetRecorderName(){
// The medium type is read from Handle3 for each call, so a disc must be open. The 2 is passed
// through as is.
return(AdavNative.AdavDriveGetReadSpeedList(AdavNative.Handle2,AdavNative.AdavDiscGetMediumType(AdavNative.Handle3),2));}
  public static bool IsMediaWritable(){
return(AdavNative.AdavDriveOpenTray(AdavNative.Handle2));}
  public static bool IsMediaErasable(){
return(AdavNative.AdavDriveCloseTray(AdavNative.Handle2));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateSessionAction(){
return(AdavNative.AdavCreateDataProject(AdavNative.EngineHandle));}
  public static bool IsSpeedSupported(int value){
return(AdavNative.AdavProjectSetWriteOpenTray(AdavNative.Handle4,value));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateEjectAction(){
return(AdavNative.AdavProjectGetVirtualDisc(AdavNative.Handle4));}
  public static bool IsFormatSupported(int policy){
return(AdavNative.AdavProjectSetFinalizePolicy(AdavNative.Handle4,policy));}
  public static bool IsProjectDiscValid(){
// Works on the disc object of the burn form, not on Handle3.
return(AdavNative.AdavDiscDataAddDestDiscContents(TelraTor.BurnCdForm.objProjectDisc));}
  public static bool IsMultisession(){
return(AdavNative.AdavProjectVerifyWrite(AdavNative.Handle4));}
  public static bool IsBootable(){
return(AdavNative.AdavProjectWrite(AdavNative.Handle4));}
  public static bool IsTrackSupported(int mode){
return(AdavNative.AdavProjectSetWriteMode(AdavNative.Handle4,mode));}
  public static int GetSessionCount(){
return(AdavNative.AdavProjectGetWriteMode(AdavNative.Handle4));}
  public static int GetTrackTotal(){
return(AdavNative.AdavProjectGetEraseMethod(AdavNative.Handle4));}
  public static bool IsDiscFinalized(){
return(AdavNative.AdavProjectGetEnableOverwrite(AdavNative.Handle4));}
  public static void FinalizeDisc(){
AdavNative.AdavProjectClearLog(AdavNative.Handle4);}
  public static string GetDiscLabel(){
return(AdavNative.AdavProjectGetLogText(AdavNative.Handle4));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateBurnAction(){
return(AdavNative.AdavProjectCreateLogCursor(AdavNative.Handle4));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateAddFilesAction(){
// The same interned string resource is used here and in CanAddFiles, so the getter and setter
// refer to one key.
return(AdavNative.AdavProjectGetProgressCallback(AdavNative.Handle4,StringResourceTable.ReadInternedString(1727)));}
  public static bool CanAddFiles(){
return(AdavNative.AdavProjectSetProgressCallback(AdavNative.Handle4,AdavNative.Handle10,StringResourceTable.ReadInternedString(1727)));}
  public static int GetFileCount(){
return(AdavNative.AdavProjectGetMaxWriteBufferSize(AdavNative.Handle4));}
  public static int GetFileSizeByPath(string val){
// Runs the project work on Handle4 with Handle10 and the given value, and returns the engine's
// integer result.
return(AdavNative.AdavProjectExecuteWork(AdavNative.Handle4,AdavNative.Handle10,val));}
  public static bool FileExists(string DropData){
return(AdavNative.AdavProjectSetTempFolder(AdavNative.Handle4,DropData));}
  public static string GetStagingPath(){
return(AdavNative.AdavProjectGetTempFolder(AdavNative.Handle4));}
  public static bool IsCapacityAvailable(){
// Always requests 24 in speedUnit. The caller has no way to choose another value.
return(AdavNative.AdavProjectSetWriteSpeed(AdavNative.Handle4,24,speedUnit));}
  public static string GetMediaStatus(){
return(AdavNative.AdavProjectGetWriteSpeed(AdavNative.Handle4,speedUnit));}
  public static string GetMediaFormat(){
return(AdavNative.AdavProjectGetWriteSpeedList(AdavNative.Handle4,speedUnit));}
  public static double GetFreeCapacity(){
// Converts speedValue for the cached mediumType from speedUnit to the same unit. With no earlier
// CacheCapacity call, mediumType is 0.
return(AdavNative.AdavConvertSpeed(mediumType,speedValue,speedUnit,speedUnit));}
  public static int GetLastErrorCode(){
return(AdavNative.AdavProjectGetType(AdavNative.Handle4));}
  public static bool HasLastError(){
return(AdavNative.AdavProjectPrepare(AdavNative.Handle4));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateStatusAction(){
return(AdavNative.AdavDriveOpenDisc(AdavNative.Handle2));}
  public static bool IsOperationBusy(){
return(AdavNative.AdavDiscIsWritable(AdavNative.Handle3));}
  public static bool IsOperationCanceled(){
return(AdavNative.AdavDiscIsErasable(AdavNative.Handle3));}
  public static long GetElapsedTicks(int centimetres,int inches){
return(AdavNative.AdavDiscDataGetFreeBytesForFiles(AdavNative.Handle3,centimetres,inches));}
  public static bool IsSpeedLimited(){
return(AdavNative.AdavDiscIsEmpty(AdavNative.Handle3));}
  /// <summary>
  /// Has a side effect: it stores the medium type that GetFreeCapacity uses later.
  /// </summary>
  public static int CacheCapacity(){
return(mediumType=AdavNative.AdavDiscGetMediumType(AdavNative.Handle3));}
  public static bool CanRecordTo(){
return(AdavNative.AdavProjectSetDestDisc(AdavNative.Handle4,AdavNative.Handle3));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateSecondaryAction(){
return(AdavNative.AdavProjectGetDestDisc(AdavNative.Handle4));}
  public static long GetMaxBytes(){
return(AdavNative.AdavDiscGetLengthBlocks(AdavNative.Handle3));}
  public static bool ContainsProjectFile(string NRG){
// Both this method and CopyProjectFile edit the burn form's disc object, while the existence
// checks below query Handle3. The two can refer to different discs.
return(AdavNative.AdavDiscDataCreateFolder(TelraTor.BurnCdForm.objProjectDisc,NRG));}
  public static bool CopyProjectFile(string id,string NRG){
return(AdavNative.AdavDiscDataAddFile(TelraTor.BurnCdForm.objProjectDisc,id,NRG));}
  public static bool IsValidDrivePath(string Xml){
return(AdavNative.AdavDiscDataFolderExists(AdavNative.Handle3,Xml));}
  public static bool TryOpenPath(string PicturePath){
return(AdavNative.AdavDiscDataFileExists(AdavNative.Handle3,PicturePath));}
  public static System.Runtime.InteropServices.ObjectCreationDelegate CreateOpenAction(string Path){
return(AdavNative.AdavDiscDataCreateCursor(AdavNative.Handle3,Path));}
  public static int GetSectorSize(){
return(AdavNative.AdavDiscGetTrackCount(AdavNative.Handle3));}
  /// <summary>
  /// The same index goes to each track call (block length, byte length, block size, start bytes) on
  /// Handle3.
  /// </summary>
  public static long GetStartSector(int iCommand){
return(AdavNative.AdavDiscGetTrackLengthBlocks(AdavNative.Handle3,iCommand));}
  public static long GetEndSector(int iCommand){
return(AdavNative.AdavDiscGetTrackLengthBytes(AdavNative.Handle3,iCommand));}
  public static long GetLengthBytes(int iCommand){
return(AdavNative.AdavDiscGetTrackBlockBytes(AdavNative.Handle3,iCommand));}

  public static long GetOffsetBytes(int iCommand){
return(AdavNative.AdavDiscGetTrackStartBytes(AdavNative.Handle3,iCommand));}

  public static double GetWriteProgress(){
return(AdavNative.AdavDiscGetFreeSpaceFraction(AdavNative.Handle3));}
  public static double GetReadProgress(){
return(AdavNative.AdavDiscGetUsedSpaceFraction(AdavNative.Handle3));}
  public static bool IsReadOnly(){
return(AdavNative.AdavDriveLockTray(AdavNative.Handle2));}
  public static bool IsBusy(){
return(AdavNative.AdavDriveUnlockTray(AdavNative.Handle2));}}}

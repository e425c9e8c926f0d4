using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
namespace Support {
/// <summary>
/// Registration utility class.
/// </summary>
internal sealed partial class LicenseChecker {
#region Remote call accessible
/// <summary>
/// License id setter.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
public void set_Value(string d) {
if(!IsConfigured)
throw new System.InvalidOperationException(StringResourceTable.ReadInternedString(212522));
LicenseId=d;
// Null or empty clears only StateBit28, since the mask below lists every flag except it.
if(LicenseId!=null && LicenseId.Length>0)
ActiveChecks|=TimerStatusFlags.StateBit28;
else
ActiveChecks&=TimerStatusFlags.StateBit01|
TimerStatusFlags.StateBit02|
TimerStatusFlags.StateBit03|
TimerStatusFlags.StateBit04|
TimerStatusFlags.StateBit05|
TimerStatusFlags.StateBit06|
TimerStatusFlags.StateBit07|
TimerStatusFlags.StateBit08|
TimerStatusFlags.StateBit09|
TimerStatusFlags.StateBit10|
TimerStatusFlags.StateBit11|
TimerStatusFlags.StateBit12|
TimerStatusFlags.StateBit13|
TimerStatusFlags.StateBit14|
TimerStatusFlags.StateBit15|
TimerStatusFlags.StateBit16|
TimerStatusFlags.StateBit17|
TimerStatusFlags.StateBit18|
TimerStatusFlags.StateBit19|
TimerStatusFlags.StateBit20|
TimerStatusFlags.StateBit21|
TimerStatusFlags.StateBit22|
TimerStatusFlags.StateBit23|
TimerStatusFlags.StateBit24|
TimerStatusFlags.StateBit25|
TimerStatusFlags.StateBit26|
TimerStatusFlags.StateBit27|
TimerStatusFlags.StateBit29|
TimerStatusFlags.RunningBit|
TimerStatusFlags.StateBit30|
TimerStatusFlags.StateBit31;
}
/// <summary>
/// Verification routine.
/// </summary>
public string Unprotect() {
bool k=CheckEnvironment();
try {
if((ActiveChecks & TimerStatusFlags.StateBit28)!=0) {
return LicenseId;
}
var octrl=ActiveChecks;
try {
if(Entropy!=null) {
ActiveChecks&=TimerStatusFlags.StateBit01|
TimerStatusFlags.StateBit03|
TimerStatusFlags.StateBit05|
TimerStatusFlags.StateBit06|
TimerStatusFlags.StateBit07|
TimerStatusFlags.StateBit08|
TimerStatusFlags.StateBit09|
TimerStatusFlags.StateBit10|
TimerStatusFlags.StateBit11|
TimerStatusFlags.StateBit12|
TimerStatusFlags.StateBit13|
TimerStatusFlags.StateBit14|
TimerStatusFlags.StateBit15|
TimerStatusFlags.StateBit16|
TimerStatusFlags.StateBit17|
TimerStatusFlags.StateBit18|
TimerStatusFlags.StateBit19|
TimerStatusFlags.StateBit20|
TimerStatusFlags.StateBit21|
TimerStatusFlags.StateBit22|
TimerStatusFlags.StateBit23|
TimerStatusFlags.StateBit24|
TimerStatusFlags.StateBit25|
TimerStatusFlags.StateBit26|
TimerStatusFlags.StateBit27|
TimerStatusFlags.StateBit28|
TimerStatusFlags.StateBit29|
TimerStatusFlags.RunningBit|
TimerStatusFlags.StateBit30|
TimerStatusFlags.StateBit31;
ActiveChecks|=TimerStatusFlags.StateBit03;
byte[] b=BuildBlob();
// The blob carries the flags as they are during encoding, not the caller's: StateBit02 and
// anything unlisted dropped, StateBit03 set. The int overwrites the first four bytes in platform
// byte order, so BuildBlob must return at least four bytes or CopyTo throws.
byte[] bEvalCtrl=BitConverter.GetBytes((int)((uint)ActiveChecks));
bEvalCtrl.CopyTo(b,0);
return (BlobCache.GetKeySize(KeyBlob)==64)?
BlobCache.ProtectLong(b,Entropy):
BlobCache.ProtectShort(b,Entropy);
}
}
finally {
// Restores the caller's flags even when encoding throws, so the masking above never outlives this
// call.
ActiveChecks=octrl;
}
}
catch {}
// Reached when Entropy is null or any step above throws.
return string.Empty;
}
#endregion
}
}

/*
 * Adapts a LicenseChecker to the License base class, forwarding key reads and disposal to it and
 * handing the same checker back on request.
 */
namespace Support {
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	sealed class LicenseProxy: License {
        LicenseChecker checker;
        public LicenseProxy(LicenseChecker checker){
            this.checker = checker;
        }
        public override string LicenseKey {
            get {
                // The key is asked of the checker on every read, not cached here.
                return this.checker.GetLicenseKey();
            }
        }
        public override void Dispose() {
            this.checker.ReleaseLicense();
        }
        [SpecialName]
        public LicenseChecker GetInnerHandle() {
            return checker;
        }
	}
}

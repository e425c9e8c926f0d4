/*
 * Supplies design-time and runtime licenses for component types through the .NET licensing model.
 * Callers first fill two static registries: each type's LicenseChecker is stored with
 * StoreLicense, and assemblies whose embedded resources may hold keys are added with
 * RegisterAssembly. GetLicense then reads both. At design time it saves the checker's key into the
 * license context. At runtime it feeds the checker a key, taken from the context or from a
 * matching embedded resource, and wraps it in a LicenseProxy.
 */
namespace Support {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Authentication;
    
    [ComVisible(false)]
    internal sealed class EmbeddedLicenseProvider : LicenseProvider {
        /// <summary>
        /// Maps a component Type to its LicenseChecker; StoreLicense overwrites any earlier entry
        /// for the same type, and a missing type reads back as null.
        /// </summary>
        internal static Hashtable LicenseCache = new Hashtable();
        
        /// <summary>
        /// Assemblies scanned in registration order when the runtime context has no saved key;
        /// adding the same assembly twice makes it scanned twice.
        /// </summary>
        internal static ArrayList LoadedAssemblies = new ArrayList();
        
        public EmbeddedLicenseProvider() {
            }
        
        public static void RegisterAssembly(Assembly assembly) {
            LoadedAssemblies.Add(assembly);
            }
        
        public static void StoreLicense(Type type, LicenseChecker checker) {
            LicenseCache[type] = checker;
            }
        
        public static LicenseChecker GetCachedLicense(Type type) {
            return LicenseCache[type] as LicenseChecker;
            }
        
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            try {
                LicenseChecker license = null;
                
                license = LicenseCache[type] as LicenseChecker;
                
                // At design time there is nothing to load: with no cached checker the result is
                // null, otherwise the checker's key is written into the context.
                if (context.UsageMode == LicenseUsageMode.Designtime) {
                    if (license == null) {
                        return null;
                        }
                    
                    // If c5a1ebcb167e07f9686be6533eb75b2ab yields nothing,
                    // c1d9f347f988a8870f1a030d3ff2d2a23 runs first, so the saved key below is not
                    // left empty when IsCheckEnabled is false.
                    if (string.IsNullOrEmpty(license.c5a1ebcb167e07f9686be6533eb75b2ab())) {
                        license.c1d9f347f988a8870f1a030d3ff2d2a23();
                        }
                    
                    string s = license.IsCheckEnabled ? license.c8c4cbf7c4d2543c142dc394b616a0c0f() : license.c5a1ebcb167e07f9686be6533eb75b2ab();
                    context.SetSavedLicenseKey(type, s);
                    return new LicenseProxy((license));
                    }
                
                // At runtime a key saved in the context wins, and the embedded resources are
                // searched only when that key is null or empty.
                string key = context.GetSavedLicenseKey(type, null);
                if (!string.IsNullOrEmpty(key)) {
                    license.c2ba561e602d6af1472d9e3faf8aa025e(key);
                    } else {
                    foreach (Assembly a in LoadedAssemblies) {
                        foreach (string n in a.GetManifestResourceNames()) {
                            // Only resources whose lower-cased name ends with the string from
                            // table entry 215003 are read; every match in every assembly is read,
                            // so a key found later is passed to the checker after any found
                            // earlier.
                            if (n.ToLower().EndsWith(StringResourceTable.ReadInternedString(215003))) {
                                Stream stream = a.GetManifestResourceStream(n);
                                if (stream != null) {
                                    IFormatter f = new BinaryFormatter();
                                    object[] m = f.Deserialize(stream) as object[];
                                    stream.Close();
                                    
                                    if (m != null) {
                                        // The deserialized array must hold, at index 1, a
                                        // Hashtable keyed by assembly-qualified type name whose
                                        // values are key strings.
                                        Hashtable h = (Hashtable)m[1];
                                        key = h[type.AssemblyQualifiedName] as string;
                                        if (!string.IsNullOrEmpty(key)) {
                                            license.c2ba561e602d6af1472d9e3faf8aa025e(key);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                
                // The proxy is returned even when no key was found; any exception raised in this
                // method ends in a null result.
                return new LicenseProxy((license));
                } catch {
                }
            
            return null;
            }
        }
    }

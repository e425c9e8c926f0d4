namespace TelraTor.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the add-in's message texts (Properties/Resources.resx).
    /// </summary>
    internal sealed class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TelraTor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Cut {
            get { return ResourceManager.GetString("Cut", resourceCulture); }
        }

        internal static string FontLoading {
            get { return ResourceManager.GetString("FontLoading", resourceCulture); }
        }

        internal static string FormLoad {
            get { return ResourceManager.GetString("FormLoad", resourceCulture); }
        }

        internal static string MissDesign4 {
            get { return ResourceManager.GetString("MissDesign4", resourceCulture); }
        }

        internal static string MissDesign4b {
            get { return ResourceManager.GetString("MissDesign4b", resourceCulture); }
        }

        internal static string Notice {
            get { return ResourceManager.GetString("Notice", resourceCulture); }
        }

        internal static string Notice4 {
            get { return ResourceManager.GetString("Notice4", resourceCulture); }
        }
    }
}

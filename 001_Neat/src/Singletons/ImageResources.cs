namespace Singletons {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ImageResources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal ImageResources() {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.ReadString(922), typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap accepted {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(993), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1010), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1021), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap failed {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1034), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap failedlookup {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1047), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap inprogress {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1072), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap lastfm_grey_small {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1093), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1128), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap logo_369_131 {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1143), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap multipleArt {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1168), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap network_offline {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1191), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap noArt {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1222), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap oto {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1233), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1240), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap pleasewait {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1249), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap process_working {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1270), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap proposedbackground {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1301), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SplashScreen {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1338), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap statussplashscreen {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1363), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1400), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap success {
            get {
                object obj = ResourceManager.GetObject(StringTable.ReadString(1409), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

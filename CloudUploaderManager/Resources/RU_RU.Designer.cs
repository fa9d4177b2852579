namespace CloudUploaderManager.Resources {
    /// <summary>
    /// Strongly typed accessor for the Russian string table; each property looks up one key in the
    /// embedded resource named CloudUploaderManager.Resources.RU_RU.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class RU_RU {
        /// <summary>
        /// Created on first use by the ResourceManager getter and then reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set, in which case lookups fall back to the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor exists only so the type can be named; every member is static, so nothing
        /// creates an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RU_RU() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock: two threads racing here may each build a manager,
                // but both read the same embedded resource, so whichever assignment wins gives the
                // same strings.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name exactly, or every
                    // GetString call fails with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudUploaderManager.Resources.RU_RU", typeof(RU_RU).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this affects every property of this class, not only one lookup, since all of
        /// them pass resourceCulture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// All properties below follow one pattern: the key string must match a key in the resource
        /// file, or GetString returns null instead of throwing.
        /// </summary>
        internal static string MainForm {
            get {
                return ResourceManager.GetString("MainForm", resourceCulture);
            }
        }
        
        internal static string MSG_CU_CLEAR {
            get {
                return ResourceManager.GetString("MSG_CU_CLEAR", resourceCulture);
            }
        }
        
        internal static string STR_CU_DES_READYLOGON {
            get {
                return ResourceManager.GetString("STR_CU_DES_READYLOGON", resourceCulture);
            }
        }
        
        internal static string STR_CU_DES_STARTERROR {
            get {
                return ResourceManager.GetString("STR_CU_DES_STARTERROR", resourceCulture);
            }
        }
        
        internal static string STR_CU_LV_APP {
            get {
                return ResourceManager.GetString("STR_CU_LV_APP", resourceCulture);
            }
        }
        
        internal static string STR_CU_LV_DES {
            get {
                return ResourceManager.GetString("STR_CU_LV_DES", resourceCulture);
            }
        }
        
        internal static string STR_CU_LV_PROC {
            get {
                return ResourceManager.GetString("STR_CU_LV_PROC", resourceCulture);
            }
        }
        
        internal static string STR_CU_LV_TIME {
            get {
                return ResourceManager.GetString("STR_CU_LV_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// MN, MU and SUBMU keys are kept as they are spelled; the key text and the property name
        /// must stay identical.
        /// </summary>
        internal static string STR_CU_MN_CLEAR {
            get {
                return ResourceManager.GetString("STR_CU_MN_CLEAR", resourceCulture);
            }
        }
        
        internal static string STR_CU_MU_EXIT {
            get {
                return ResourceManager.GetString("STR_CU_MU_EXIT", resourceCulture);
            }
        }
        
        internal static string STR_CU_SUBMU_REMOVE {
            get {
                return ResourceManager.GetString("STR_CU_SUBMU_REMOVE", resourceCulture);
            }
        }
        
        internal static string STR_CU_SUBMU_RESTART {
            get {
                return ResourceManager.GetString("STR_CU_SUBMU_RESTART", resourceCulture);
            }
        }
        
        internal static string STR_CU_SUBMU_SETUP {
            get {
                return ResourceManager.GetString("STR_CU_SUBMU_SETUP", resourceCulture);
            }
        }
        
        internal static string STR_CU_TIP_APP {
            get {
                return ResourceManager.GetString("STR_CU_TIP_APP", resourceCulture);
            }
        }
        
        internal static string STR_CU_TIP_FILE {
            get {
                return ResourceManager.GetString("STR_CU_TIP_FILE", resourceCulture);
            }
        }
        
        internal static string STR_CU_TIP_TIME {
            get {
                return ResourceManager.GetString("STR_CU_TIP_TIME", resourceCulture);
            }
        }
        
        internal static string STR_DES_LOGONERROR {
            get {
                return ResourceManager.GetString("STR_DES_LOGONERROR", resourceCulture);
            }
        }
        
        internal static string STR_DES_LOGONSUCCEED {
            get {
                return ResourceManager.GetString("STR_DES_LOGONSUCCEED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_DES_READYLOGON and STR_CU_DES_READYLOGON are separate keys and may hold different
        /// texts.
        /// </summary>
        internal static string STR_DES_READYLOGON {
            get {
                return ResourceManager.GetString("STR_DES_READYLOGON", resourceCulture);
            }
        }
        
        internal static string STR_DES_READYUPLOAD {
            get {
                return ResourceManager.GetString("STR_DES_READYUPLOAD", resourceCulture);
            }
        }
        
        internal static string STR_DES_STARTERROR {
            get {
                return ResourceManager.GetString("STR_DES_STARTERROR", resourceCulture);
            }
        }
        
        internal static string STR_DES_UPLOADFAILED {
            get {
                return ResourceManager.GetString("STR_DES_UPLOADFAILED", resourceCulture);
            }
        }
        
        internal static string STR_DES_UPLOADING {
            get {
                return ResourceManager.GetString("STR_DES_UPLOADING", resourceCulture);
            }
        }
        
        internal static string STR_DES_UPLOADSUCCEED {
            get {
                return ResourceManager.GetString("STR_DES_UPLOADSUCCEED", resourceCulture);
            }
        }
    }
}

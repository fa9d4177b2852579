namespace CloudUploaderManager.Resources
{
	/// <summary>
	///   强类型资源类，用于查找本地化的字符串等。
	/// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class FR_FR
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FR_FR()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudUploaderManager.Resources.FR_FR", typeof(FR_FR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   针对使用此强类型资源类的所有资源查找，使用当前线程的
        ///   CurrentUICulture 属性重写该属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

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

namespace EvernoteConnector.Resources {
    // 厳密に型指定されたリソース クラス。文字列を検索するなどのために使用されます。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class IT_IT {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal IT_IT() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvernoteConnector.Resources.IT_IT", typeof(IT_IT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string STR_EVERNOTE_BROSWE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_BROSWE", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_CANCEL", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_DES {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DES", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_DSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DSTNAME", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_EMPTYDSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYDSTNAME", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_EMPTYSETTINGS {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYSETTINGS", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_CANCEL", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_ERR1 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR1", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_ERR2 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR2", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_OK", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_SELECT {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_SELECT", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_FOLDER_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_OK", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_SETTING {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_SETTING", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_EVERNOTE_USRNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_USRNAME", resourceCulture);
            }
        }
    }
}

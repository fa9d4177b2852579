namespace EvernoteConnector.Resources
{
    /// <summary>
    ///   一個強型別的資源類別，用以查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具來建立。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal class KO_KO {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KO_KO() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvernoteConnector.Resources.KO_KO", typeof(KO_KO).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫當前執行緒的 CurrentUICulture 屬性，覆寫
        ///   所有對這個強型別資源類別執行資源查閱的執行緒的 CurrentUICulture 屬性。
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
        ///   查詢類似 Browse... 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_BROSWE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_BROSWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Cancel 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Upload to Evernote 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_DES {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Destination 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_DSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Destination name is required. 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_EMPTYDSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYDSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Invalid folder name. 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_EMPTYSETTINGS {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYSETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Notebook 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 CANCEL 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Account information is required. 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_ERR1 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Logon failed. 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_ERR2 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 OK 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Select a notebook in Evernote account to be access: 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_SELECT {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Select notebook 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 OK 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Password 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Evernote Connector Configuration 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_SETTING {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 General 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Username 的當地語系化字串。
        /// </summary>
        internal static string STR_EVERNOTE_USRNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_USRNAME", resourceCulture);
            }
        }
    }
}

namespace CloudUploaderBase.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NL_NL {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NL_NL() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CloudUploaderBase.Resources.NL_NL", typeof(NL_NL).Assembly);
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
        
        internal static string ErrorCancelledlByUser {
            get {
                return ResourceManager.GetString("ErrorCancelledlByUser", resourceCulture);
            }
        }
        
        internal static string ErrorCouldNotContactService {
            get {
                return ResourceManager.GetString("ErrorCouldNotContactService", resourceCulture);
            }
        }
        
        internal static string ErrorCouldNotRetrieveDirectoryList {
            get {
                return ResourceManager.GetString("ErrorCouldNotRetrieveDirectoryList", resourceCulture);
            }
        }
        
        internal static string ErrorDuplicatedDestName {
            get {
                return ResourceManager.GetString("ErrorDuplicatedDestName", resourceCulture);
            }
        }
        
        internal static string ErrorEmptyDestName {
            get {
                return ResourceManager.GetString("ErrorEmptyDestName", resourceCulture);
            }
        }
        
        internal static string ErrorFailedToSaveSettings {
            get {
                return ResourceManager.GetString("ErrorFailedToSaveSettings", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidCollection {
            get {
                return ResourceManager.GetString("ErrorInvalidCollection", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidCredentialsOrConfiguration {
            get {
                return ResourceManager.GetString("ErrorInvalidCredentialsOrConfiguration", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidFolder {
            get {
                return ResourceManager.GetString("ErrorInvalidFolder", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidNotebook {
            get {
                return ResourceManager.GetString("ErrorInvalidNotebook", resourceCulture);
            }
        }
        
        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }
        
        internal static string ErrorUploadedFileNotFound {
            get {
                return ResourceManager.GetString("ErrorUploadedFileNotFound", resourceCulture);
            }
        }
        
        internal static string ErrorUploadOperationFailed {
            get {
                return ResourceManager.GetString("ErrorUploadOperationFailed", resourceCulture);
            }
        }
        
        internal static string ErrorUploadSizeTooLarge {
            get {
                return ResourceManager.GetString("ErrorUploadSizeTooLarge", resourceCulture);
            }
        }
        
        internal static string STR_UPLOADFAILED {
            get {
                return ResourceManager.GetString("STR_UPLOADFAILED", resourceCulture);
            }
        }
        
        internal static string STR_UPLOADSUCCEED {
            get {
                return ResourceManager.GetString("STR_UPLOADSUCCEED", resourceCulture);
            }
        }
        
        internal static string WarnTitle {
            get {
                return ResourceManager.GetString("WarnTitle", resourceCulture);
            }
        }
    }
}

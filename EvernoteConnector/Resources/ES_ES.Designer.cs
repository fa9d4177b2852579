namespace EvernoteConnector.Resources {
    /// <summary>
    ///  Una clase de recursos fuertemente tipados, para buscar cadenas traducidas etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ES_ES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ES_ES() {
        }
        
        /// <summary>
        ///  Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvernoteConnector.Resources.ES_ES", typeof(ES_ES).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///  búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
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
        ///  Busca una cadena traducida similar a Buscar....
        /// </summary>
        internal static string STR_EVERNOTE_BROSWE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_BROSWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Cancelar.
        /// </summary>
        internal static string STR_EVERNOTE_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Cargar en Evernote.
        /// </summary>
        internal static string STR_EVERNOTE_DES {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DES", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Destino.
        /// </summary>
        internal static string STR_EVERNOTE_DSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_DSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a El nombre de destino es obligatorio..
        /// </summary>
        internal static string STR_EVERNOTE_EMPTYDSTNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYDSTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Nombre de carpeta no válido..
        /// </summary>
        internal static string STR_EVERNOTE_EMPTYSETTINGS {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_EMPTYSETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Cuaderno.
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Cancelar.
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_CANCEL {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Información de la cuenta obligatorio..
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_ERR1 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Fallo de inicio de sesión..
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_ERR2 {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_ERR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a OK.
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a En la cuenta de Evernote seleccionar un cuaderno de notas para elacceso:.
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_SELECT {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Seleccionar bloc de notas.
        /// </summary>
        internal static string STR_EVERNOTE_FOLDER_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_FOLDER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a OK.
        /// </summary>
        internal static string STR_EVERNOTE_OK {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Contraseña.
        /// </summary>
        internal static string STR_EVERNOTE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Evernote Configuración Connector.
        /// </summary>
        internal static string STR_EVERNOTE_SETTING {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a General.
        /// </summary>
        internal static string STR_EVERNOTE_TITLE {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Busca una cadena traducida similar a Nombre de usuario.
        /// </summary>
        internal static string STR_EVERNOTE_USRNAME {
            get {
                return ResourceManager.GetString("STR_EVERNOTE_USRNAME", resourceCulture);
            }
        }
    }
}

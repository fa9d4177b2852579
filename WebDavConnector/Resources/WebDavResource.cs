/*
 * Picks a localized string table from a language name and serves strings from it. WebDavResource's
 * static constructor builds one shared ResourceBase and registers a WebDavResourceFetcher with it,
 * and GetString forwards every lookup to that shared instance. The fetcher reads the shared
 * ResourceBase.Language setting, falls back to the installed UI culture when that is empty, and
 * maps the culture name to one resource manager.
 */
namespace WebDavConnector.Resources {
    using System.Resources;
    using System.Globalization;
    public class WebDavResourceFetcher : global::CloudUploaderBase.IResoureceFetcher
    {
        public ResourceManager FindResource()
        {
            ResourceManager retResource;
            // The language is read on each call, so a change to the shared setting affects the
            // next lookup.
            string lang = global::CloudUploaderBase.ResourceBase.Language;
            // InstalledUICulture is the culture the operating system was installed with, not the
            // current thread's UI culture. For example, an empty setting on a German-installed
            // system yields "de-DE".
            if (string.IsNullOrEmpty(lang)) { lang = CultureInfo.InstalledUICulture.Name; }
            // Matching is case-insensitive, so "pt-br" and "PT-BR" both select Portuguese. Only
            // exact names match, with no prefix fallback; a language keyed by its bare code, such
            // as "JA", also has its usual full name, such as "ja-JP".
            switch (lang.ToUpperInvariant())
            {
                case "CS":
                case "CS-CZ":
                    retResource = CS_CS.ResourceManager;                    
                    break;
                // Only regional German names match here. A bare "de" falls through to the default
                // and gets English.
                case "DE-DE":
                case "DE-AT":
                case "DE-LI":
                case "DE-LU":
                case "DE-CH":
                    retResource = DE_DE.ResourceManager;                    
                    break;
                case "EN-US":
                    retResource = EN_US.ResourceManager;
                    break;
                case "ES-ES":
                case "ES-AR":
                case "ES-BO":
                case "ES-CL":
                case "ES-CO":
                case "ES-CR":
                case "ES-DO":
                case "ES-EC":
                case "ES-GT":
                case "ES-HN":
                case "ES-MX":
                case "ES-NI":
                case "ES-PA":
                case "ES-PE":
                case "ES-PR":
                case "ES-PY":
                case "ES-SV":
                case "ES-UY":
                case "ES-VE":
                    retResource = ES_ES.ResourceManager;
                    break;
                case "FR-FR":
                case "FR-BE":
                case "FR-CA":
                case "FR-LU":
                case "FR-CH":
                case "FR-MC":
                    retResource = FR_FR.ResourceManager;
                    break;
                case "IT-IT":
                case "IT-CH":
                    retResource = IT_IT.ResourceManager;
                    break;
                case "JA":
                case "JA-JP":
                    retResource = JA_JA.ResourceManager;
                    break;
                case "KO":
                case "KO-KR":
                    retResource = KO_KO.ResourceManager;
                    break;
                case "NL-NL":
                case "NL-BE":
                    retResource = NL_NL.ResourceManager;
                    break;
                // Both the Brazilian and the European Portuguese names share one resource set.
                case "PT-BR":
                case "PT-PT":
                    retResource = PT_BR.ResourceManager;
                    break;
                case "RU":
                case "RU-RU":
                case "RU-MO":
                    retResource = RU_RU.ResourceManager;
                    break;
                case "TR":
                case "TR-TR":
                    retResource = TR_TR.ResourceManager;
                    break;
                // Simplified Chinese regions map to ZH_CN, and traditional ones map to ZH_TW
                // below.
                case "ZH-CN":
                case "ZH-SG":
                    retResource = ZH_CN.ResourceManager;
                    break;
                case "ZH-TW":
                case "ZH-HK":
                case "ZH-MO":
                    retResource = ZH_TW.ResourceManager;
                    break;
                // Any unlisted name, including bare codes such as "FR" or "ES", gets English.
                // Because of this, retResource is always assigned.
                default:
                    retResource = EN_US.ResourceManager;
                    break;
            }
            return retResource;
        }
    }

    public class WebDavResource
    {
        /// <summary>
        /// The field is assigned once in the static constructor and never replaced, so all callers
        /// share the same instance.
        /// </summary>
        private static global::CloudUploaderBase.ResourceBase _resource;
        /// <summary>
        /// The runtime runs this once, before the first use of ResourceBase or GetString. As a
        /// result, the fetcher is registered before any lookup.
        /// </summary>
        static WebDavResource()
        {
            _resource = new global::CloudUploaderBase.ResourceBase();
            _resource.Register(new WebDavResourceFetcher());
        }
        public static global::CloudUploaderBase.ResourceBase ResourceBase
        {
            get { return _resource; }
        }
        /// <summary>
        /// The id is passed through unchanged. What happens on an unknown id is up to
        /// ResourceBase.GetString.
        /// </summary>
        public static string GetString(string id)
        {
            return _resource.GetString(id);
        }
    }
}

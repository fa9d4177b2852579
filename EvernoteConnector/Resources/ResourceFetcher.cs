/*
 * Chooses which compiled string table the Evernote connector uses, based on a language setting,
 * and exposes one shared resource object for looking up strings. The fetcher maps an upper-case
 * culture name to the ResourceManager of a matching generated resource class, falling back to
 * English for any unlisted value. EvernoteResource creates a single ResourceBase, registers the
 * fetcher with it, and forwards every string lookup to that instance.
 */
using System;
using System.Resources;
using System.Text;
using CloudUploaderBase;

namespace EvernoteConnector.Resources
{
    // The class EvernoteConnector.EvernoteConnector would otherwise hide the namespace below.
    using EvernoteConnector = global::EvernoteConnector;
    public class EvernoteResourceFetcher : CloudUploaderBase.IResoureceFetcher
    {
        /// <summary>
        /// Uses the configured language when it is set, otherwise the operating system's installed
        /// UI culture. The switch compares case-sensitively, so a configured value must already be
        /// upper case; for example, "de-de" falls through to English.
        /// </summary>
        public ResourceManager FindResource()
        {
            string language = ResourceBase.Language;
            if (string.IsNullOrEmpty(language))
            {
                // InstalledUICulture reflects the system installation, not the current thread's
                // culture. Upper-casing with the invariant culture turns "de-AT" into "DE-AT",
                // which the switch sends to the German table; culture rules such as Turkish casing
                // cannot alter the result.
                language = System.Globalization.CultureInfo.InstalledUICulture.Name.ToUpperInvariant();
            }

            // Most keys are full culture names. CS, JA, KO, RU and TR also have a bare language
            // code, matched only when the value is exactly that code.
            switch (language)
            {
                case "CS"://Czech
                case "CS-CZ":
                    {       //请将对应语言关键词替换，每种语言不重复，前缀命名＋语言编号，对应的*.resx文件也要重命名
                        return EvernoteConnector.Resources.CS_CS.ResourceManager; //生成的关键词类名为文件名,并更改命名空间为当前控件库的namespace
                    }
                case "DE-DE"://German
                case "DE-AT":
                case "DE-LI":
                case "DE-LU":
                case "DE-CH":
                    {
                        return EvernoteConnector.Resources.DE_DE.ResourceManager;
                    }
                case "EN-US":
                    {
                        return EvernoteConnector.Resources.EN_US.ResourceManager;
                    }
                case "ES-ES"://Spanish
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
                    {
                        return EvernoteConnector.Resources.ES_ES.ResourceManager;
                    }
                case "FR-FR"://French
                case "FR-BE"://language, sublanguage
                case "FR-CA":
                case "FR-LU":
                case "FR-CH":
                case "FR-MC":
                    {
                        return EvernoteConnector.Resources.FR_FR.ResourceManager;
                    }
                case "IT-IT":
                case "IT-CH":
                    {
                        return EvernoteConnector.Resources.IT_IT.ResourceManager;
                    }
                case "JA":
                case "JA-JP":
                    {
                        return EvernoteConnector.Resources.JA_JA.ResourceManager;
                    }
                case "KO":
                case "KO-KR":
                    {
                        return EvernoteConnector.Resources.KO_KO.ResourceManager;
                    }
                case "NL-NL":
                case "NL-BE":
                    {
                        return EvernoteConnector.Resources.NL_NL.ResourceManager;
                    }
                // Both Portuguese cultures share the Brazilian table, so there is no separate
                // European Portuguese text.
                case "PT-BR":
                case "PT-PT":
                    {
                        return EvernoteConnector.Resources.PT_BR.ResourceManager;
                    }
                case "RU":
                case "RU-RU":
                case "RU-MO":
                    {
                        return EvernoteConnector.Resources.RU_RU.ResourceManager;
                    }
                case "TR":
                case "TR-TR":
                    {
                        return EvernoteConnector.Resources.TR_TR.ResourceManager;
                    }
                case "ZH-CN":
                case "ZH-SG":
                    {
                        return EvernoteConnector.Resources.ZH_CN.ResourceManager;
                    }
                case "ZH-TW":
                case "ZH-HK":
                case "ZH-MO":
                    {
                        return EvernoteConnector.Resources.ZH_TW.ResourceManager;
                    }
                // Catches every unlisted culture, including regional variants such as "EN-GB" and
                // an empty name, so a ResourceManager is returned in every case.
                default:
                    {
                        return EvernoteConnector.Resources.EN_US.ResourceManager;
                    }
            }

        }


    }

    /// <summary>
    /// Static entry point that gives the connector one shared resource object and a short form for
    /// looking up strings.
    /// </summary>
    public class EvernoteResource
    {

        /// <summary>
        /// This single instance is shared by all callers and is set only in the static constructor.
        /// </summary>
        static CloudUploaderBase.ResourceBase _resource;
        /// <summary>
        /// The runtime runs this once, before the first use of either member, so the fetcher is
        /// registered before any lookup reaches _resource.
        /// </summary>
        static EvernoteResource()
        {
            _resource = new CloudUploaderBase.ResourceBase();
            _resource.Register(new EvernoteResourceFetcher());
        }

        public static CloudUploaderBase.ResourceBase ResourceBase
        {
            get
            {
                return _resource;
            }
        }

        /// <summary>
        /// Passes the id straight to the shared ResourceBase, which produces the text by way of the
        /// registered fetcher.
        /// </summary>
        public static string GetString(string id)
        {
            return _resource.GetString(id);
        }
    }
}

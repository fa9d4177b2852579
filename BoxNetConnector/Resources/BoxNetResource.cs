/*
 * Localizes the connector's strings. The static BoxNetResource builds one ResourceBase, registers
 * a BoxNetResourceFetcher with it, and forwards GetString to that base. The fetcher maps the
 * language name to one of the assembly's string tables and caches one manager per table.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using CloudUploaderBase;

namespace BoxNetConnector.Resources
{
    /// <summary>
    /// Picks the Box string table (BoxNetConnector.Resources.XX_XX) for the chosen language, or
    /// for the installed one when none is chosen; English for any other.
    /// </summary>
    public class BoxNetResourceFetcher : IResoureceFetcher
    {
        /// <summary>
        /// A static cache shared by all fetchers and keyed by table name, so each table gets only
        /// one ResourceManager.
        /// </summary>
        private static Dictionary<string, ResourceManager> _managers = new Dictionary<string, ResourceManager>();

        public ResourceManager FindResource()
        {
            string language = ResourceBase.Language;
            if (string.IsNullOrEmpty(language))
                language = CultureInfo.InstalledUICulture.Name;
            string table;
            // Matching ignores case: pt-PT becomes PT-PT and maps to PT_BR, while a bare de or es
            // is not listed and falls through to EN_US.
            switch (language.ToUpperInvariant())
            {
                case "CS": case "CS-CZ": table = "CS_CS"; break;
                case "DE-DE": case "DE-AT": case "DE-LI": case "DE-LU": case "DE-CH": table = "DE_DE"; break;
                case "ES-ES": case "ES-AR": case "ES-BO": case "ES-CL": case "ES-CO": case "ES-CR": case "ES-DO":
                case "ES-EC": case "ES-GT": case "ES-HN": case "ES-MX": case "ES-NI": case "ES-PA": case "ES-PE":
                case "ES-PR": case "ES-PY": case "ES-SV": case "ES-UY": case "ES-VE": table = "ES_ES"; break;
                case "FR-FR": case "FR-BE": case "FR-CA": case "FR-LU": case "FR-CH": case "FR-MC": table = "FR_FR"; break;
                case "IT-IT": case "IT-CH": table = "IT_IT"; break;
                case "JA": case "JA-JP": table = "JA_JA"; break;
                case "KO": case "KO-KR": table = "KO_KO"; break;
                case "NL-NL": case "NL-BE": table = "NL_NL"; break;
                case "PT-BR": case "PT-PT": table = "PT_BR"; break;
                case "RU": case "RU-RU": case "RU-MO": table = "RU_RU"; break;
                case "TR": case "TR-TR": table = "TR_TR"; break;
                case "ZH-CN": case "ZH-SG": table = "ZH_CN"; break;
                case "ZH-TW": case "ZH-HK": case "ZH-MO": table = "ZH_TW"; break;
                default: table = "EN_US"; break;
            }
            // The lock keeps two threads from creating and storing a manager for the same table at
            // once.
            lock (_managers)
            {
                if (!_managers.ContainsKey(table))
                    _managers[table] = new ResourceManager("BoxNetConnector.Resources." + table, typeof(BoxNetResource).Assembly);
                return _managers[table];
            }
        }
    }

    public class BoxNetResource
    {
        private static ResourceBase _resource;

        /// <summary>
        /// Runs once, before the first use of BoxNetResource, so every caller shares the same
        /// registered ResourceBase.
        /// </summary>
        static BoxNetResource()
        {
            _resource = new ResourceBase();
            _resource.Register(new BoxNetResourceFetcher());
        }

        public static ResourceBase ResourceBase
        {
            get { return _resource; }
        }

        public static string GetString(string id)
        {
            return _resource.GetString(id);
        }
    }
}

namespace CloudUploaderManager.Resources
{
    /// <summary>
    /// Picks the ResourceManager whose strings match the chosen interface language, with English as
    /// the fallback.
    /// </summary>
    public class CloudUploaderManagerResourceFetcher : CloudUploaderBase.IResoureceFetcher
    {
        public System.Resources.ResourceManager FindResource()
        {
            // An explicit language in ResourceBase takes priority; only a null or empty value
            // falls back to the installed system UI culture.
            string lang = CloudUploaderBase.ResourceBase.Language;
            if (string.IsNullOrEmpty(lang))
                lang = System.Globalization.CultureInfo.InstalledUICulture.Name;

            // Upper-cased so that installed names such as "de-DE" match the upper-case keys.
            switch (lang.ToUpperInvariant())
            {
                // 捷克
                case "CS":
                case "CS-CZ":
                    // Czech, Japanese, Korean, Russian and Turkish are keyed by language alone and
                    // by their usual full name.
                    return CS_CS.ResourceManager;

                // 德
                case "DE-DE":   // 德（德国）  
                case "DE-AT":   // 德（奥地利）  
                case "DE-LI":   // 德（列支敦斯登）  
                case "DE-LU":   // 德（卢森堡）  
                case "DE-CH":   // 德（瑞士）
                    return DE_DE.ResourceManager;

                // 英（美国，在计算机获取时，也是系统UI中的默认值）
                case "EN-US":
                    return EN_US.ResourceManager;

                // 西班牙
                case "ES-ES":    // 西班牙（西班牙）
                case "ES-AR":    // 西班牙（阿根廷）  
                case "ES-BO":    // 西班牙（玻利维亚）  
                case "ES-CL":    // 西班牙（智利）  
                case "ES-CO":    // 西班牙（哥伦比亚）  
                case "ES-CR":    // 西班牙（哥斯达黎加）  
                case "ES-DO":    // 西班牙（多米尼加共和国）  
                case "ES-EC":    // 西班牙（厄瓜多尔）  
                case "ES-GT":    // 西班牙（危地马拉）  
                case "ES-HN":    // 西班牙（洪都拉斯）  
                case "ES-MX":    // 西班牙（墨西哥）  
                case "ES-NI":    // 西班牙（尼加拉瓜）  
                case "ES-PA":    // 西班牙（巴拿马）  
                case "ES-PE":    // 西班牙（秘鲁）  
                case "ES-PR":    // 西班牙（波多黎各）  
                case "ES-PY":    // 西班牙（巴拉圭）  
                case "ES-SV":    // 西班牙（萨尔瓦多）  
                case "ES-UY":    // 西班牙（乌拉圭）  
                case "ES-VE":    // 西班牙（委内瑞拉）
                    return ES_ES.ResourceManager;

                // 法
                case "FR-FR":   // 法（法国）  
                case "FR-BE":   // 法（比利时）  
                case "FR-CA":   // 法（加拿大）  
                case "FR-LU":   // 法（卢森堡）  
                case "FR-CH":   // 法（瑞士）  
                case "FR-MC":   // 法（摩纳哥）
                    return FR_FR.ResourceManager;

                // 意大利
                case "IT-IT":    // 意大利（意大利）
                case "IT-CH":    // 意大利（瑞士）
                    return IT_IT.ResourceManager;

                // 日
                case "JA":
                case "JA-JP":
                    return JA_JA.ResourceManager;

                // 朝鲜
                case "KO":
                case "KO-KR":
                    return KO_KO.ResourceManager;

                // 荷兰
                case "NL-NL":   // 荷兰（荷兰）  
                case "NL-BE":   // 荷兰（比利时） 
                    return NL_NL.ResourceManager;

                // 葡萄牙
                case "PT-BR":    // 葡萄牙（巴西）
                case "PT-PT":    // 葡萄牙（葡萄牙）
                    // Both Portuguese variants share the Brazilian table.
                    return PT_BR.ResourceManager;

                // 俄
                case "RU":
                case "RU-RU":
                case "RU-MO":    // 俄（摩尔多瓦）
                    return RU_RU.ResourceManager;

                // 土耳其
                case "TR":
                case "TR-TR":
                    return TR_TR.ResourceManager;

                // 中文（简体）
                case "ZH-CN":    // 中（中国）  
                case "ZH-SG":     // 中（新加坡）
                    return ZH_CN.ResourceManager;

                // 中文（繁体）
                case "ZH-TW":    // 中（台湾）  
                case "ZH-HK":    // 中（香港特别行政区）  
                case "ZH-MO":    // 中（澳门特别行政区）
                    return ZH_TW.ResourceManager;

                // Any language without its own table, including a null or empty installed culture
                // name, gets English.
                default:
                    return EN_US.ResourceManager;
            }
        }
    }
}

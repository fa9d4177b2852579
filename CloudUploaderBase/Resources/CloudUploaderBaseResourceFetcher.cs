/*
 * Chooses which language's string table this library uses, from the configured language or else
 * from the installed UI culture.
 */
using System;
using System.Resources;
using System.Globalization;

namespace CloudUploaderBase.Resources
{
	public class CloudUploaderBaseResourceFetcher : IResoureceFetcher
	{
		public ResourceManager FindResource()
		{
			// An empty configured language means no choice was made, so the machine's installed UI
			// culture is used.
			string sCurrLang = ResourceBase.Language;    
	        if(string.IsNullOrEmpty(sCurrLang))
	        {
	        	//InstalledUICulture = MUI
	        	sCurrLang = CultureInfo.InstalledUICulture.Name;
	        }
	        
	        // Codes are upper-cased so matching ignores case; for example, "fr-CA" becomes "FR-CA"
	        // and selects the French table. Only the listed codes match: a bare "de" or "es" is
	        // not listed, and "pt-PT" shares one table with "pt-BR".
	        sCurrLang = sCurrLang.ToUpper();
	        switch(sCurrLang)
	        {
				case "CS":		case "CS-CZ":		return CS_CS.ResourceManager;           			
				case "DE-DE":	case "DE-AT":
				case "DE-LI":	case "DE-LU":		
				case "DE-CH":						return DE_DE.ResourceManager;           			
				case "EN-US":						return EN_US.ResourceManager;           			
				case "ES-ES":	case "ES-AR":
				case "ES-BO":	case "ES-CL":		
				case "ES-CO":	case "ES-CR":
				case "ES-DO":	case "ES-EC":		
				case "ES-GT":	case "ES-HN":
				case "ES-MX":	case "ES-NI":		
				case "ES-PA":	case "ES-PE":
				case "ES-PR":	case "ES-PY":		
				case "ES-SV":	case "ES-UY":
				case "ES-VE":						return ES_ES.ResourceManager;           			
				case "FR-FR":	case "FR-BE":
				case "FR-CA":	case "FR-LU":
				case "FR-CH":	case "FR-MC":	    return FR_FR.ResourceManager;           			
				case "IT-IT":	case "IT-CH":		return IT_IT.ResourceManager;           			
				case "JA":		case "JA-JP":		return JA_JA.ResourceManager;           			
				case "KO":		case "KO-KR":		return KO_KO.ResourceManager;           			
				case "NL-NL":	case "NL-BE":		return NL_NL.ResourceManager;           			
				case "PT-BR":	case "PT-PT":		return PT_BR.ResourceManager;           			
				case "RU":		case "RU-RU":
				case "RU-MO":						return RU_RU.ResourceManager;           			
				case "TR":		case "TR-TR":		return TR_TR.ResourceManager;           			
				case "ZH-CN":	case "ZH-SG":		return ZH_CN.ResourceManager;           			
				case "ZH-TW":	case "ZH-HK":
				case "ZH-MO":						return ZH_TW.ResourceManager;           			
				// The English table is the fallback for every language not listed above.
				default:							return EN_US.ResourceManager;
	        }
		}
	}
}

/*
 * Holds a job's or destination's connector settings, serialized as XML under a Settings root
 * element; SettingBase supplies the Account and Directory that the operation and worker read.
 */
using System.Xml.Serialization;
using CloudUploaderBase;

namespace EvernoteConnector
{
    //----------------------------------------------------------------------------
	[XmlRoot("Settings")]
    public class EvernoteSetting : SettingBase 
    {
        //----------------------------------------------------------------------------
        public EvernoteSetting()
        {
            Id = "B2D116E1-42B5-466E-B97C-B523D0A27153";
        }
  				
  		    //----------------------------------------------------------------------------
    }
}

using System.Xml.Serialization;
using CloudUploaderBase;

namespace BoxNetConnector
{
    /// <summary>
    /// The Box connector's settings: SettingBase's account and folder path plus the id of the
    /// chosen Box folder, which uploads go to.
    /// </summary>
    [XmlRoot("Settings")]
    public class BoxNetSetting : SettingBase
    {
        private string _uploadId;
        [XmlElement]
        public string UploadID
        {
            get { return _uploadId; }
            set { _uploadId = value; }
        }

        public BoxNetSetting()
        {
            Id = BoxNetConnector.ConnectorID;
            _uploadId = "";
        }

        public override void getSettingData(object o)
        {
            base.getSettingData(o);
            _uploadId = ((BoxNetSetting)o).UploadID;
        }
    }
}

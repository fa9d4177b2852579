/*
 * Keeps an id, an Account, a Proxy and a directory, and stores them as XML through XmlSerializer.
 * Save encodes both passwords with the security service from ServiceManager before writing, and
 * Load decodes them after reading. In memory the passwords are plain, while in the file they are
 * encoded. Load deserializes into a separate object and copies it in through the virtual
 * getSettingData, which subclasses can override to take their own fields.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace CloudUploaderBase
{
    [XmlRoot]
    public class SettingBase
    {
        private string _id;
        [XmlElement]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Account _account;
        [XmlElement]
        public Account Account
        {
            get { return _account; }
            set { _account = value; }
        }
        private Proxy _proxy;
        [XmlElement]
        public Proxy Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }
        private string _directory;
        [XmlElement]
        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }
        public SettingBase()
        {
            _id = "";
            _account = new Account();
            _proxy = new Proxy();
            _directory = "";
        }

        /// <summary>
        /// Returns false if the file cannot be opened, parsed or decoded. Decoding runs after
        /// getSettingData, so a decoding failure returns false with the fields already replaced.
        /// </summary>
        public bool Load(string filepath)
        {
            FileStream fileStream;
            try
            {
                fileStream = new FileStream(filepath, FileMode.Open);
            }
            catch
            {
                return false;
            }
            XmlSerializer serializer;
            try
            {
                // GetType() gives the runtime type, so a subclass is read with its own elements.
                serializer = new XmlSerializer(this.GetType());
                this.getSettingData(serializer.Deserialize(fileStream));
                fileStream.Close();

                _account.Password = ServiceManager.GetSecurityService().DecodeString(_account.Password);
                _proxy.Password = ServiceManager.GetSecurityService().DecodeString(_proxy.Password);
            }
            catch (Exception)
            {
                fileStream.Close();
                return false;
            }
            return true;
        }

        public bool Save(string filepath)
        {
            // The plain passwords are put back after serializing, so this object stays usable and
            // a second Save does not encode them twice.
            string accountPassword = _account.Password;
            string proxyPassword = _proxy.Password;
            try
            {
                // The old file is deleted first because OpenOrCreate does not truncate, and a
                // shorter document would otherwise leave old bytes at the end.
                if (File.Exists(filepath)) File.Delete(filepath);
                _account.Password = ServiceManager.GetSecurityService().EncodeString(_account.Password);
                _proxy.Password = ServiceManager.GetSecurityService().EncodeString(_proxy.Password);
                FileStream stream = new FileStream(filepath, FileMode.OpenOrCreate);
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(stream, this);
                stream.Close();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                _account.Password = accountPassword;
                _proxy.Password = proxyPassword;
            }
        }

        /// <summary>
        /// Takes the deserialized Account and Proxy objects themselves rather than copying their
        /// values, replacing the ones this instance held.
        /// </summary>
        public virtual void getSettingData(Object o)
        {
            SettingBase s = (SettingBase)o;
            _account = s.Account;
            _proxy = s.Proxy;
            _directory = s.Directory;
            _id = s.Id;
        }

        /// <summary>
        /// Copies into the existing Account and Proxy, so references to them held elsewhere see the
        /// new values; b must not be null.
        /// </summary>
        public void DeepCopy(SettingBase b)
        {
            _account.DeepCopy(b.Account);
            _proxy.DeepCopy(b.Proxy);
            _directory = b.Directory;
            _id = b.Id;
        }
        /// <summary>
        /// obj must be a SettingBase. The proxy and account are compared through their own Equals,
        /// then the id and directory.
        /// </summary>
        public override bool Equals(object obj)
        {
            SettingBase b = (SettingBase)obj;
            if (!_proxy.Equals(b.Proxy)) return false;
            if (!_account.Equals(b.Account)) return false;
            if (_id != b.Id) return false;
            if (_directory != b.Directory) return false;
            return true;
        }
    }
}

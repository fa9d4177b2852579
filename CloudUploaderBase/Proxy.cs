/*
 * Holds a proxy's server, port, credentials and ProxyType for XML serialization. A new instance
 * has empty strings and DefaultsProxy. DeepCopy and Equals let callers copy these settings and
 * compare them.
 */
using System;
using System.Xml.Serialization;

namespace CloudUploaderBase
{
    [XmlRoot]
    public class Proxy
    {
        private string _server;
        [XmlElement]
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }
        private string _port;
        [XmlElement]
        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }
        private string _user;
        [XmlElement]
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }
        private string _password;
        [XmlElement]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        private ProxyType _type;
        [XmlElement]
        public ProxyType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public Proxy()
        {
            _server = "";
            _port = "";
            _user = "";
            _password = "";
            _type = CloudUploaderBase.ProxyType.DefaultsProxy;
        }

        /// <summary>
        /// Copies all five fields from p, which must not be null.
        /// </summary>
        public void DeepCopy(Proxy p)
        {
            _server = p.Server;
            _port = p.Port;
            _user = p.User;
            _password = p.Password;
            _type = p.Type;
        }
        /// <summary>
        /// Compares server, port, user and password only, so two proxies that differ just in Type
        /// count as equal. obj must be a Proxy, or the cast throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            Proxy p = (Proxy)obj;
            if (_server != p.Server) return false;
            if (_port != p.Port) return false;
            if (_user != p.User) return false;
            if (_password != p.Password) return false;
            return true;
        }
    }
}

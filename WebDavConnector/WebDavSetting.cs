/*
 * Holds the WebDAV connector's server address alongside the account, proxy and folder that
 * SettingBase carries, and turns them into a WebDav.Configuration for the client. getSettingData
 * copies the address from another setting after the base copies the shared parts.
 * ConvertToWebDavStorage maps the proxy choice to no proxy, the system default proxy, or an
 * explicit one.
 */
using System.Net;
using System.Xml.Serialization;
using CloudUploaderBase;

namespace WebDavConnector
{
    /// <summary>
    /// The WebDAV connector's settings: the account, proxy and folder of SettingBase plus the
    /// server's address.
    /// </summary>
    [XmlRoot("Settings")]
    public class WebDavSetting : SettingBase
    {
        private string _server;
        [XmlElement]
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }

        public WebDavSetting()
        {
            Id = WebDavConnector.ConnectorID;
            _server = "";
        }

        public override void getSettingData(object o)
        {
            base.getSettingData(o);
            // The cast throws InvalidCastException when o is not a WebDavSetting.
            _server = ((WebDavSetting)o).Server;
        }

        /// <summary>
        /// What the WebDAV client needs to reach the configured folder.
        /// </summary>
        public WebDav.Configuration ConvertToWebDavStorage()
        {
            WebDav.Configuration configuration = new WebDav.Configuration();
            configuration.Server = Server;
            configuration.Folder = Directory;
            configuration.User = Account.User;
            configuration.Password = Account.Password;
            switch (Proxy.Type)
            {
                case ProxyType.NoProxy:
                    configuration.Proxy = null;
                    break;
                case ProxyType.DefaultsProxy:
                    configuration.Proxy = WebRequest.DefaultWebProxy;
                    break;
                default:
                    // A blank port falls back to 80, so a proxy server host with no port becomes
                    // host:80. Credentials are attached only when a proxy user is set.
                    WebProxy proxy = new WebProxy(Proxy.Server + ":" + (string.IsNullOrEmpty(Proxy.Port) ? "80" : Proxy.Port));
                    if (!string.IsNullOrEmpty(Proxy.User))
                        proxy.Credentials = new NetworkCredential(Proxy.User, Proxy.Password);
                    configuration.Proxy = proxy;
                    break;
            }
            return configuration;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using CloudUploaderBase;

namespace WebDav
{
    /// <summary>
    /// Where and as whom the WebDAV client works: the server's address, the folder under it that
    /// uploads go to, the account and the proxy (null for none).
    /// </summary>
    public class Configuration
    {
        public string Server = "";
        public string Folder = "";
        public string User = "";
        public string Password = "";
        public IWebProxy Proxy;
    }

    public static class PathHelper
    {
        /// <summary>
        /// Joins two parts of a WebDAV path with one slash: ("/", "docs") gives "/docs".
        /// </summary>
        public static string Combine(string path, string name)
        {
            return path.TrimEnd('/') + "/" + name.Trim('/');
        }
    }

    /// <summary>
    /// A WebDAV client over HTTP: checks the server, lists folders (PROPFIND) and puts files
    /// (PUT) into the configured folder, with the account's credentials.
    /// </summary>
    public class Storage
    {
        private Configuration _configuration = new Configuration();
        private int _timeout;

        /// <summary>
        /// Milliseconds each request may take; zero or less keeps the framework's default.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            _timeout = timeout;
        }

        /// <summary>
        /// Takes the configuration and, when check is set, makes sure the server answers for the
        /// configured folder with these credentials.
        /// </summary>
        public bool Open(Configuration configuration, int connections, bool check, out string error)
        {
            _configuration = configuration;
            error = "";
            try
            {
                ServicePointManager.FindServicePoint(new Uri(configuration.Server)).ConnectionLimit = Math.Max(1, connections);
                if (check)
                    Propfind(PathHelper.Combine("/", configuration.Folder), "0").Close();
                return true;
            }
            catch (Exception e)
            {
                error = Describe(e, ConnectorErrorCodes.ErrorCouldNotContactService);
                return false;
            }
        }

        /// <summary>
        /// Puts the file, under its own name, into the configured folder.
        /// </summary>
        public bool Upload(string file, out string error)
        {
            error = "";
            try
            {
                string path = PathHelper.Combine(PathHelper.Combine("/", _configuration.Folder), Path.GetFileName(file));
                HttpWebRequest request = CreateRequest(path, "PUT");
                using (FileStream input = File.OpenRead(file))
                {
                    request.ContentLength = input.Length;
                    using (Stream output = request.GetRequestStream())
                        input.CopyTo(output);
                }
                request.GetResponse().Close();
                return true;
            }
            catch (Exception e)
            {
                error = Describe(e, ConnectorErrorCodes.ErrorUploadOperationFailed);
                return false;
            }
        }

        /// <summary>
        /// Names of the folders directly inside path (relative to the server's address).
        /// </summary>
        public List<string> GetFolders(string path, out string error)
        {
            List<string> folders = new List<string>();
            error = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (HttpWebResponse response = Propfind(path, "1"))
                    doc.Load(response.GetResponseStream());
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("d", "DAV:");
                string self = new Uri(CreateUri(path).AbsolutePath.TrimEnd('/') + "/", UriKind.Relative).ToString();
                foreach (XmlNode node in doc.SelectNodes("/d:multistatus/d:response[d:propstat/d:prop/d:resourcetype/d:collection]", ns))
                {
                    string href = node.SelectSingleNode("d:href", ns).InnerText;
                    string hrefPath = href.StartsWith("/") ? href : new Uri(href).AbsolutePath;
                    if (hrefPath.TrimEnd('/') + "/" == self)
                        continue;
                    string[] parts = hrefPath.TrimEnd('/').Split('/');
                    folders.Add(Uri.UnescapeDataString(parts[parts.Length - 1]));
                }
            }
            catch (Exception e)
            {
                error = Describe(e, ConnectorErrorCodes.ErrorCouldNotRetrieveDirectoryList);
            }
            return folders;
        }

        private HttpWebResponse Propfind(string path, string depth)
        {
            HttpWebRequest request = CreateRequest(path, "PROPFIND");
            request.Headers.Add("Depth", depth);
            request.ContentType = "text/xml; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><propfind xmlns=\"DAV:\"><prop><resourcetype/></prop></propfind>");
            request.ContentLength = body.Length;
            using (Stream output = request.GetRequestStream())
                output.Write(body, 0, body.Length);
            return (HttpWebResponse)request.GetResponse();
        }

        private Uri CreateUri(string path)
        {
            string escaped = string.Join("/", Array.ConvertAll(path.Split('/'), Uri.EscapeDataString));
            return new Uri(_configuration.Server.TrimEnd('/') + escaped);
        }

        private HttpWebRequest CreateRequest(string path, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(CreateUri(path));
            request.Method = method;
            request.Proxy = _configuration.Proxy;
            if (_timeout > 0)
                request.Timeout = _timeout;
            if (!string.IsNullOrEmpty(_configuration.User))
            {
                request.Credentials = new NetworkCredential(_configuration.User, _configuration.Password);
                request.PreAuthenticate = true;
            }
            return request;
        }

        /// <summary>
        /// The string-table text for what went wrong, with the server's or the network's own words.
        /// </summary>
        private static string Describe(Exception e, ConnectorErrorCodes fallback)
        {
            ConnectorErrorCodes code = fallback;
            WebException web = e as WebException;
            HttpWebResponse response = web == null ? null : web.Response as HttpWebResponse;
            if (response != null && (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden))
                code = ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration;
            else if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                code = ConnectorErrorCodes.ErrorInvalidFolder;
            return ConnectorException.GetErrorMessage(code) + " (" + e.Message + ")";
        }
    }
}

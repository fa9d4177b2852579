/*
 * Carries out one upload job's calls against the Box web API. Logon posts the account and keeps
 * the returned token in _token. RetainDirectory and UploadOneFile send that token with every
 * request, so Logon must succeed first. All three go through Send, which builds the URL from the
 * static BoxNetConnector.ServiceUrl and parses every reply as XML. On failure they go through
 * Describe, which turns the exception into a message, so errors come back only in the
 * ConnectorResult and never escape these methods.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using CloudUploaderBase;

namespace BoxNetConnector
{
    /// <summary>
    /// Talks to the Box service over HTTP: logon with the account (POST login, answering a
    /// token), the folder tree as XML (GET tree) and uploads into a folder (POST upload).
    /// </summary>
    public class BoxNetOperation : IConnectorOperation
    {
        public IConnector Connector { get; set; }
        /// <summary>
        /// Must be set before Logon, which reads Setting.Account.
        /// </summary>
        public BoxNetSetting Setting;
        /// <summary>
        /// Empty until Logon succeeds; a failed Logon leaves the previous value in place.
        /// </summary>
        private string _token = "";

        public void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result)
        {
            result = new ConnectorResult();
            result.Result = ConnectorResultCode.Success;
            // Checking stops at the first missing or oversized file; an empty array stays Success.
            foreach (string file in uploadedFiles)
            {
                if (!File.Exists(file))
                {
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = string.Format("{0}[{1}]", ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadedFileNotFound), file);
                    return;
                }
                // Without a Connector the size limit is not checked.
                if (Connector != null && new FileInfo(file).Length > Connector.LimitationPerUpload)
                {
                    result.Result = ConnectorResultCode.Failed;
                    // The limit is shown in whole MB by integer division: 26214400 / 1048576 gives
                    // 25.
                    result.Description = string.Format(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadSizeTooLarge), Connector.LimitationPerUpload / 1048576) + "[" + file + "]";
                    return;
                }
            }
        }

        public void Logon(out ConnectorResult result)
        {
            result = new ConnectorResult();
            // Both fields are percent-escaped, so an & or = in the password cannot split the form.
            string form = "login=" + Uri.EscapeDataString(Setting.Account.User) + "&password=" + Uri.EscapeDataString(Setting.Account.Password);
            try
            {
                XmlDocument reply = Send("POST", "login", Encoding.UTF8.GetBytes(form), "application/x-www-form-urlencoded");
                // A reply without /response/token gives null here, and the resulting
                // NullReferenceException is reported through the catch like a failed request.
                _token = reply.SelectSingleNode("/response/token").InnerText;
                result.Result = ConnectorResultCode.Success;
            }
            catch (Exception e)
            {
                result.Description = Describe(e, ConnectorErrorCodes.ErrorCouldNotContactService);
            }
        }

        /// <summary>
        /// Hands the tree on as the XML text in the result's Description: a declaration, then the
        /// root folder element.
        /// </summary>
        public void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result)
        {
            // The directory out value always comes back empty; only Description carries the tree.
            directory = new ApplicationDirectory();
            result = new ConnectorResult();
            try
            {
                result.Description = Send("GET", "tree?token=" + Uri.EscapeDataString(_token), null, null).OuterXml;
                result.Result = ConnectorResultCode.Success;
            }
            catch (Exception e)
            {
                result.Description = Describe(e, ConnectorErrorCodes.ErrorCouldNotRetrieveDirectoryList);
            }
        }

        /// <summary>
        /// Uploads the file into the folder whose id is folderName; no id means the root folder.
        /// </summary>
        public void UploadOneFile(string filePath, string folderName, out ConnectorResult result)
        {
            result = new ConnectorResult();
            try
            {
                // Example: filePath C:\docs\a b.txt with no folder id gives
                // upload?token=…&folder_id=0&name=a%20b.txt.
                string query = string.Format("upload?token={0}&folder_id={1}&name={2}", Uri.EscapeDataString(_token),
                    Uri.EscapeDataString(string.IsNullOrEmpty(folderName) ? "0" : folderName), Uri.EscapeDataString(Path.GetFileName(filePath)));
                // The whole file is read into memory and sent as the request body.
                Send("POST", query, File.ReadAllBytes(filePath), "application/octet-stream");
                result.Result = ConnectorResultCode.Success;
            }
            catch (Exception e)
            {
                result.Description = Describe(e, ConnectorErrorCodes.ErrorUploadOperationFailed);
            }
        }

        private static XmlDocument Send(string method, string path, byte[] body, string contentType)
        {
            // TrimEnd keeps a ServiceUrl that ends in a slash from doubling it: …/api/ plus login
            // gives …/api/login.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BoxNetConnector.ServiceUrl.TrimEnd('/') + "/" + path);
            request.Method = method;
            // GET requests pass a null body and so send no content headers.
            if (body != null)
            {
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream output = request.GetRequestStream())
                    output.Write(body, 0, body.Length);
            }
            XmlDocument reply = new XmlDocument();
            // With no resolver, DTDs and external entities named in a reply are not fetched.
            reply.XmlResolver = null;
            // A non-success HTTP status makes GetResponse throw a WebException, and a body that is
            // not XML makes Load throw; the callers catch both.
            using (WebResponse response = request.GetResponse())
                reply.Load(response.GetResponseStream());
            return reply;
        }

        private static string Describe(Exception e, ConnectorErrorCodes fallback)
        {
            // Only a WebException that carries an HTTP response can change the message; timeouts
            // and parse errors keep the fallback.
            HttpWebResponse response = e is WebException ? ((WebException)e).Response as HttpWebResponse : null;
            if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                fallback = ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration;
            else if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                fallback = ConnectorErrorCodes.ErrorInvalidFolder;
            // Example: a 401 during Logon gives the invalid-credentials message followed by the
            // exception text in parentheses.
            return ConnectorException.GetErrorMessage(fallback) + " (" + e.Message + ")";
        }
    }
}

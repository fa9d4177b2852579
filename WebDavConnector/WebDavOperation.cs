/*
 * Carries out the connector steps against a WebDav storage: it checks that local files exist,
 * opens the storage, builds a folder tree and uploads files. All methods share one Storage
 * instance. The connection count is shared state: CheckLocalFiles sets it to the number of files,
 * and Logon passes it to Storage.Open. So calling CheckLocalFiles before Logon sizes the
 * connections to the batch. Setting must be assigned before Logon, and the storage must be opened
 * before the tree is read or files are uploaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using CloudUploaderBase;
using WebDav;
using WebDavConnector.Resources;





namespace WebDavConnector
{
    public class WebDavOperation : IConnectorOperation
    {
        #region public fields
        /// <summary>
        /// the connector宿主
        /// </summary>
        public IConnector Connector
        {
            get
            {
                return _Connector;
            }
            set
            {
                _Connector = value;
            }
        }

        /// <summary>
        /// WebDav启动参数
        /// </summary>
        public WebDavSetting Setting;
        #endregion

        #region private fields

        private IConnector _Connector;

        /// <summary>
        /// The Web Dav Storage
        /// </summary>
        private Storage _storage = new Storage();

        /// <summary>
        /// Default attempted number of connections
        /// </summary>
        private int _DefaultConnetionNum = 3;
        #endregion

        #region Associated with the aid 助手function

        /// <summary>
        /// 本实例只支持本地文件，如果传入的参数中存在已不存在的文件，返回失败。
        /// </summary>
        public void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result)
        {
            // With 5 files, Logon asks for 5 connections instead of the default 3. An empty array
            // sets the count to zero.
            _DefaultConnetionNum = uploadedFiles.Length;
            result = new ConnectorResult();
            result.Result = ConnectorResultCode.Success;
            foreach (string file in uploadedFiles)
            {
                // Stops at the first missing file, so the Description names only that one path, in
                // brackets after the error text.
                if (!File.Exists(file))
                {
                    string msg = string.Format("{0}[{1}]",
                        ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadedFileNotFound),
                        file);
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = msg;
                    return;
                }
            }
        }

        public void Logon(out ConnectorResult result)
        {
            result = new ConnectorResult();
            string strError;
            // Setting must already be assigned, or this line throws.
            Configuration ConfigOfWebDav = Setting.ConvertToWebDavStorage();
            WebDavConnector connector = Connector as WebDavConnector;
            // The timeout comes from the host only when the host is a WebDavConnector. Any other
            // host, or no host at all, gets 0.
            if (connector != null)
            {
                _storage.SetTimeout(connector.ConnectTimeout);
            }
            else
            {
                _storage.SetTimeout(0);
            }
            // On failure, the storage's own error text becomes the result's Description.
            if (!_storage.Open(ConfigOfWebDav, _DefaultConnetionNum,true,out strError))
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = strError;
                return;
            }
            result.Result = ConnectorResultCode.Success;
        }

        public void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result)
        {
            result = new ConnectorResult();
            directory = new ApplicationDirectory();
            // The root is named with a backslash, while the remote walk starts at "/".
            directory.Name = @"\";
            string strError;
            if (!GetDirectoryStructor("/", ref directory, out strError))
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = strError;
                return;
            }
            result.Result = ConnectorResultCode.Success;
        }

        public void UploadOneFile(string filePath, string folderName, out ConnectorResult result)
        {
            result = new ConnectorResult();
            string error;
            // Only the local path is passed to the storage. On failure, the storage's error text
            // is returned as the Description.
            if(!_storage.Upload(filePath, out error))
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = error;
                return;
            }
            result.Result = ConnectorResultCode.Success;
        }

        #endregion

        #region Associated with the aid 助手函数

        private bool GetDirectoryStructor(string fullpath, ref ApplicationDirectory directory, out string error)
        {
            List<string> subDirNames = _storage.GetFolders( fullpath, out error);
            // Failure is detected by a non-empty error string, not by the returned list.
            if (!string.IsNullOrEmpty(error))
                return false;
            
            foreach (string subDirName in subDirNames)
            {
                ApplicationDirectory subDir = new ApplicationDirectory();
                subDir.Name = subDirName;
                // A subfolder whose listing fails is left out of the tree, and the walk goes on
                // with its siblings. So the method still returns true when some branches could not
                // be read, and error keeps the text from the last failed branch.
                if (GetDirectoryStructor(PathHelper.Combine(fullpath, subDir.Name), ref subDir, out error))
                {
                    directory.SubDirectories.Add(subDir);
                }
        
            }
            return true;
        }
        #endregion
    }
}

using System;
using System.IO;
using System.Collections.Generic;
using CloudUploaderBase;
using EvernoteConnectorLib;



namespace EvernoteConnector
{
    /// <summary>
    /// Adapts the notebook service client to the uploader's connector interface. Setting and
    /// Connector must both be assigned before any member is called; nothing here checks for null.
    /// </summary>
    public class EvernoteOperation : IConnectorOperation
    {
        private enum ConnectorCurrentWork
        {
            LoggingOn = 0,
            RetaingDirectory,
            UploadingFile,
        }

        public EvernoteSetting Setting;
        private IConnector _Connector;
        public IConnector Connector
        {
            get { return _Connector; }
            set { _Connector = value; }
        }

        /// <summary>
        /// One client per operation object, so Logon must run on this same instance before
        /// RetainDirectory or UploadOneFile.
        /// </summary>
        private EvernoteConnectorLib.EvernoteConnector _evernoteCnt = new EvernoteConnectorLib.EvernoteConnector();
        /// <summary>
        /// Filled by FillErrorMsg but never read here. User-facing text comes from ErrorMsgMapping
        /// instead.
        /// </summary>
        private Dictionary<ECErrorCode, string> _errMsg = new Dictionary<ECErrorCode, string>();

        public EvernoteOperation() 
        {
            FillErrorMsg();
        }


        #region IConnectorOperation Members
        /// <summary>
        /// Stops at the first bad file and reports only that one. An empty array leaves the result
        /// as Succ.
        /// </summary>
        public void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result)
        {
            result = new ConnectorResult();
            result.Result = ConnectorResultCode.Succ;

            foreach (string filePath in uploadedFiles)
            {
                // A missing path gets its name appended to the message, so the user can tell which
                // file failed.
                if (!System.IO.File.Exists(filePath))
                {

                    string errorMsg = string.Format("{0}[{1}]",ConnectorException.GetErrorMessage(ConnectorErrorCodes.FILE_NOT_EXIST), filePath);
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = errorMsg;
                    return;
                }

                FileInfo fileInfo = new FileInfo(filePath);
                // The limit is inclusive: a file exactly at the limit passes.
                if (fileInfo.Length > Connector.LimitationPerUpload)
                {
                    // The limit is shown in whole megabytes by integer division. For example,
                    // 10485760 bytes shows as 10, and anything under 1048576 bytes shows as 0.
                    string errorMsg = string.Format(ConnectorException.GetErrorMessage(ConnectorErrorCodes.FILE_OVER_LIMITATION), Connector.LimitationPerUpload/(1048576) );
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = errorMsg;
                    return;
                }
            }

        }
        public void Logon(out ConnectorResult result)
        {
            result = new ConnectorResult();

            try
            {
                _evernoteCnt.Connect(Setting.Account.User, Setting.Account.Password);
                result.Result = ConnectorResultCode.Succ;
            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.LoggingOn);
            }
        }
        /// <summary>
        /// Builds a two-level tree: a root named "Notebooks" with one empty child per notebook
        /// name. The root is returned even on failure, with no children.
        /// </summary>
        public void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result)
        {
            directory = new ApplicationDirectory();
            result = new ConnectorResult();
            try
            {
                // The return value is ignored. The call only matters for its side effects or for
                // the ECException it may throw before listing.
                _evernoteCnt.GetDefaultNoteBook();
                List<string> notebooks = _evernoteCnt.ListNoteBooks();
                directory.Name = "Notebooks";
                foreach (string str in notebooks)
                {
                    ApplicationDirectory hiddenDirectory = new ApplicationDirectory();
                    hiddenDirectory.Name = str;
                    hiddenDirectory.SubDirectories.Clear();

                    directory.SubDirectories.Add(hiddenDirectory);
                }

                result.Result = ConnectorResultCode.Succ;

            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.RetaingDirectory);
            }
        }
        /// <summary>
        /// The note title is the file name without its extension. For example, "C:\a\report.pdf"
        /// becomes "report".
        /// </summary>
        public void UploadOneFile(string filePath, string folderName, out ConnectorResult result)
        {
            result = new ConnectorResult();
            try
            {
                string resName = Path.GetFileNameWithoutExtension(filePath);
                _evernoteCnt.UploadFile(resName, folderName, filePath);
                result.Result = ConnectorResultCode.Succ;
            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.UploadingFile);
                // Only the file-not-exist message gets the path appended, which matches the format
                // used in CheckLocalFiles.
                if (result.Description == ConnectorException.GetErrorMessage(ConnectorErrorCodes.FILE_NOT_EXIST))
                {
                    result.Description = result.Description + "[" + filePath + "]";
                }
            }
        }
        #endregion

        /// <summary>
        /// Specific service codes map to a fixed connector code whatever the current step is. Only
        /// unlisted codes fall back to a step-based code. An unknown step keeps the initial
        /// LOGON_FAILE.
        /// </summary>
        private static string ErrorMsgMapping(ECErrorCode ec, ConnectorCurrentWork workType)
        {
            ConnectorErrorCodes codesErr = ConnectorErrorCodes.LOGON_FAILE;
            switch (ec)
            {
                case ECErrorCode.FILE_TO_BE_UPLOAD_NOT_EXIST:
                    codesErr = ConnectorErrorCodes.FILE_NOT_EXIST;
                    break;
                case ECErrorCode.FILE_TYPE_NOT_SUPPORTED:
                // Quota, size and content rejections all collapse to a generic upload failure, so
                // the detailed cause is not shown to the user.
                case ECErrorCode.NOTEBOOK_FROM_MAX:
                case ECErrorCode.TITLE_INVALID:
                case ECErrorCode.NOTE_CONTENT_LENGTH_INVALID:
                case ECErrorCode.RESOURCE_MIMETYPE_INVALID:
                case ECErrorCode.NOTE_CONTENT_INVALID:
                case ECErrorCode.NOTE_FROM_MAX:
                case ECErrorCode.NOTE_SIZE_TOO_LARGE:
                case ECErrorCode.NOTE_RESOURCE_TOO_MANY:
                case ECErrorCode.RESOURCE_SIZE_TOO_LARGE:
                case ECErrorCode.USER_EXCEEDS_UPLOAD_QUOTA:
                    codesErr = ConnectorErrorCodes.UPLOAD_FAILED;
                    break;
                // A bad proxy setting is reported as an invalid account.
                case ECErrorCode.USERNAME_OR_PASSWORD_EMPTY:
                case ECErrorCode.INVALID_PROXY_SETTING:
                case ECErrorCode.USERNAME_NOT_FOUND:
                case ECErrorCode.PASSWORD_NOT_MATCH:
                    codesErr = ConnectorErrorCodes.INVALID_ACCOUNT;
                    break;
                case ECErrorCode.NETWORK_FAILE:
                case ECErrorCode.INCOMPATIBLE_CLIENT_PROTOCOL_VERSION:
                case ECErrorCode.USER_ACCOUNT_CLOSED:
                case ECErrorCode.FAILED_AUTHENTICATION_TOO_OFTEN:
                    codesErr = ConnectorErrorCodes.LOGON_FAILE;
                    break;
                case ECErrorCode.NOTEBOOK_NAME_INVALID:
                case ECErrorCode.NAME_ALREADY_IN_USE:
                case ECErrorCode.NOTEBOOK_NOT_OWNED_BY_USER:
                    codesErr = ConnectorErrorCodes.INVALID_PARAMETER;
                    break;
                default:
                    switch (workType)
                    {
                        case ConnectorCurrentWork.LoggingOn:
                            codesErr = ConnectorErrorCodes.LOGON_FAILE;
                            break;
                        case ConnectorCurrentWork.RetaingDirectory:
                            codesErr = ConnectorErrorCodes.GET_DIRECTORY_FAILED;
                            break;
                        case ConnectorCurrentWork.UploadingFile:
                            codesErr = ConnectorErrorCodes.UPLOAD_FAILED;
                            break;
                        default:
                            break;
                    }
                    break;
            }

            string errMsg;
            // The message is read from a thrown-and-caught ConnectorException, so the text is
            // whatever that exception's constructor sets.
            try
            {
                throw new ConnectorException(codesErr);
            }
            catch (System.Exception exc)
            {
                errMsg = exc.Message;
            }

            return errMsg;
        }

        private void FillErrorMsg()
        {
            _errMsg[ECErrorCode.INTERNAL_ERROR] = "Internal error";
            _errMsg[ECErrorCode.FILE_TO_BE_UPLOAD_NOT_EXIST] = "File to be uploaded can not be happened.";
            _errMsg[ECErrorCode.FILE_TYPE_NOT_SUPPORTED] = "Type of file to be uploaded is not supported.";
            _errMsg[ECErrorCode.USERNAME_OR_PASSWORD_EMPTY] = "Username or password is empty.";
            _errMsg[ECErrorCode.INVALID_PROXY_SETTING] = "Invalid proxy setting.";
            _errMsg[ECErrorCode.NETWORK_FAILE] = "Network error.";
            _errMsg[ECErrorCode.INCOMPATIBLE_CLIENT_PROTOCOL_VERSION] = "Incompatible client protocol version.";
            _errMsg[ECErrorCode.USER_ACCOUNT_CLOSED] = "User account is closed.";
            _errMsg[ECErrorCode.FAILED_AUTHENTICATION_TOO_OFTEN] = "Failed authentication too often, try later.";
            _errMsg[ECErrorCode.USERNAME_NOT_FOUND] = "Username not found.";
            _errMsg[ECErrorCode.PASSWORD_NOT_MATCH] = "Password not match.";
            _errMsg[ECErrorCode.NOTEBOOK_NAME_INVALID] = "Invalid notebook name.";
            _errMsg[ECErrorCode.NOTEBOOK_FROM_MAX] = "At max number of notebooks.";
            _errMsg[ECErrorCode.NAME_ALREADY_IN_USE] = "Name already in use.";
            _errMsg[ECErrorCode.TITLE_INVALID] = "Invalid note title.";
            _errMsg[ECErrorCode.NOTE_CONTENT_LENGTH_INVALID] = "Invalid length for note content.";
            _errMsg[ECErrorCode.RESOURCE_MIMETYPE_INVALID] = "Invalid resource MIME type.";
            _errMsg[ECErrorCode.NOTE_CONTENT_INVALID] = "Note content doesn't validate against DTD.";
            _errMsg[ECErrorCode.NOTE_FROM_MAX] = "At max number of note.";
            _errMsg[ECErrorCode.NOTE_SIZE_TOO_LARGE] = "Note size too large.";
            _errMsg[ECErrorCode.NOTE_RESOURCE_TOO_MANY] = "Too many resources on Note.";
            _errMsg[ECErrorCode.RESOURCE_SIZE_TOO_LARGE] = "Resource of note too large.";
            _errMsg[ECErrorCode.USER_EXCEEDS_UPLOAD_QUOTA] = "Note exceeds upload quota.";
            _errMsg[ECErrorCode.NOTEBOOK_NOT_OWNED_BY_USER] = "Notebook specified not owned by user.";
        }
    }
}

/*
 * Turns the EvernoteConnectorLib client into the steps the host worker calls: checking local
 * files, logging on, listing notebooks and uploading one file. Each step reports through an out
 * ConnectorResult instead of throwing. An ECException from the library is caught and its code is
 * turned into a host message by ErrorMsgMapping. Logon, RetainDirectory and UploadOneFile all go
 * through the same client object, which is created with the operation. Setting and Connector must
 * be assigned before use, since Logon and CheckLocalFiles read them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using CloudUploaderBase;
using EvernoteConnectorLib;



namespace EvernoteConnector
{
    public class EvernoteOperation : IConnectorOperation
    {
        /// <summary>
        /// Names the step that was running when a library error happened; ErrorMsgMapping reads it
        /// only for error codes outside its explicit groups.
        /// </summary>
        private enum ConnectorCurrentWork
        {
            LoggingOn = 0,
            RetaingDirectory,
            UploadingFile,
        }

        /// <summary>
        /// Public field assigned by the connector's StartJob; Logon reads Setting.Account, so it
        /// must not be null by then.
        /// </summary>
        public EvernoteSetting Setting;
        private IConnector _Connector;
        public IConnector Connector
        {
            get { return _Connector; }
            set { _Connector = value; }
        }

        private EvernoteConnectorLib.EvernoteConnector _evernoteCnt = new EvernoteConnectorLib.EvernoteConnector();
        private Dictionary<ECErrorCode, string> _errMsg = new Dictionary<ECErrorCode, string>();

        public EvernoteOperation() 
        {
            FillErrorMsg();
        }


        #region IConnectorOperation Members
        /// <summary>
        /// Stops at the first file that is missing or too large. An empty array passes, and a null
        /// array throws in the foreach. A file exactly at the limit passes, because the test is
        /// strictly greater.
        /// </summary>
        public void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result)
        {
            result = new ConnectorResult();
            result.Result = ConnectorResultCode.Success;

            foreach (string filePath in uploadedFiles)
            {
                if (!System.IO.File.Exists(filePath))
                {

                    // The path is appended in brackets, the same format UploadOneFile uses for its
                    // not-found message.
                    string errorMsg = string.Format("{0}[{1}]",ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadedFileNotFound), filePath);
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = errorMsg;
                    return;
                }

                FileInfo fileInfo = new FileInfo(filePath);
                if (fileInfo.Length > Connector.LimitationPerUpload)
                {
                    // The limit is shown in whole MB by integer division: 10,485,760 / 1,048,576 =
                    // 10, while 15,000,000 gives 14.
                    string errorMsg = string.Format(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadSizeTooLarge), Connector.LimitationPerUpload/(1048576) );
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
                // Only ECException is caught here, so any other exception from Connect reaches the
                // caller.
                _evernoteCnt.Connect(Setting.Account.User, Setting.Account.Password);
                result.Result = ConnectorResultCode.Success;
            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.LoggingOn);
            }
        }
        public void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result)
        {
            directory = new ApplicationDirectory();
            result = new ConnectorResult();
            try
            {
                // Its return value is discarded, but an ECException it throws still fails the
                // whole step before any notebook is listed.
                _evernoteCnt.GetDefaultNoteBook();
                List<string> notebooks = _evernoteCnt.ListNoteBooks();
                // Builds a two-level tree: a root named "Notebooks" with one leaf per listed name,
                // kept in list order and with duplicates included.
                directory.Name = "Notebooks";
                foreach (string str in notebooks)
                {
                    ApplicationDirectory notebookDirectory = new ApplicationDirectory();
                    notebookDirectory.Name = str;
                    notebookDirectory.SubDirectories.Clear();

                    directory.SubDirectories.Add(notebookDirectory);
                }

                result.Result = ConnectorResultCode.Success;

            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.RetaingDirectory);
            }
        }
        public void UploadOneFile(string filePath, string folderName, out ConnectorResult result)
        {
            result = new ConnectorResult();
            try
            {
                // The note resource is named after the file without its extension, so a path
                // ending in report.pdf gives "report".
                string resName = Path.GetFileNameWithoutExtension(filePath);
                _evernoteCnt.UploadFile(resName, folderName, filePath);
                result.Result = ConnectorResultCode.Success;
            }
            catch (ECException ece)
            {
                result.Result = ConnectorResultCode.Failed;
                result.Description = ErrorMsgMapping(ece.ErrorCode, ConnectorCurrentWork.UploadingFile);
                // ErrorMsgMapping returns only text, so the not-found case is found by comparing
                // messages; it is reached when the code is ERR_FILEOPEN.
                if (result.Description == ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadedFileNotFound))
                {
                    result.Description = result.Description + "[" + filePath + "]";
                }
            }
        }
        #endregion

        /// <summary>
        /// Maps in two stages. Known code groups come first: file-open errors become not-found,
        /// note and quota errors become upload failures, credential and proxy errors become invalid
        /// configuration, network errors become no contact, and notebook errors become invalid
        /// notebook. Any other code falls back by step; for example, ERR_UNKNOW while listing
        /// notebooks gives ErrorCouldNotRetrieveDirectoryList. The starting value covers an unknown
        /// step.
        /// </summary>
        private static string ErrorMsgMapping(ECErrorCode ec, ConnectorCurrentWork workType)
        {
            ConnectorErrorCodes codesErr = ConnectorErrorCodes.ErrorCouldNotContactService;
            switch (ec)
            {
                case ECErrorCode.ERR_FILEOPEN:
                    codesErr = ConnectorErrorCodes.ErrorUploadedFileNotFound;
                    break;
                case ECErrorCode.ERR_FILESUPPORT:
                case ECErrorCode.NST_NOTEBOOKLIMIT:
                case ECErrorCode.NST_NOTETITLE:
                case ECErrorCode.NST_NOTECONTENT:
                case ECErrorCode.NST_NOTEMIME:
                case ECErrorCode.NST_NOTEDTD:
                case ECErrorCode.NST_NOTELIMIT:
                case ECErrorCode.NST_NOTETOOLARGE:
                case ECErrorCode.NST_NOTERESOURCELT:
                case ECErrorCode.NST_NOTERESOURCESZ:
                case ECErrorCode.NST_NOTEQUOTA:
                    codesErr = ConnectorErrorCodes.ErrorUploadOperationFailed;
                    break;
                case ECErrorCode.CFG_USRPWDEMPTY:
                case ECErrorCode.CFG_PROXYSETTING:
                case ECErrorCode.AUT_USERNAME:
                case ECErrorCode.AUT_PASSWORD:
                    codesErr = ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration;
                    break;
                case ECErrorCode.CNT_NETWORKERROR:
                case ECErrorCode.CNT_VERSIONERROR:
                case ECErrorCode.CNT_ACCOUNTCLOSE:
                case ECErrorCode.CNT_MANYFALIURES:
                    codesErr = ConnectorErrorCodes.ErrorCouldNotContactService;
                    break;
                case ECErrorCode.NST_NOTEBOOKNAME:
                case ECErrorCode.NST_NOTEBOOKEXIST:
                case ECErrorCode.NST_NOTENOTEBOOK:
                    codesErr = ConnectorErrorCodes.ErrorInvalidNotebook;
                    break;
                default:
                    switch (workType)
                    {
                        case ConnectorCurrentWork.LoggingOn:
                            codesErr = ConnectorErrorCodes.ErrorCouldNotContactService;
                            break;
                        case ConnectorCurrentWork.RetaingDirectory:
                            codesErr = ConnectorErrorCodes.ErrorCouldNotRetrieveDirectoryList;
                            break;
                        case ConnectorCurrentWork.UploadingFile:
                            codesErr = ConnectorErrorCodes.ErrorUploadOperationFailed;
                            break;
                        default:
                            break;
                    }
                    break;
            }

            string errMsg;
            try
            {
                // The text is taken from the Message of a thrown and caught ConnectorException;
                // catching System.Exception means a failure while building it still yields a
                // message.
                throw new ConnectorException(codesErr);
            }
            catch (System.Exception exc)
            {
                errMsg = exc.Message;
            }

            return errMsg;
        }

        /// <summary>
        /// Uses indexer assignment, so calling it again overwrites the entries instead of throwing
        /// on duplicate keys.
        /// </summary>
        private void FillErrorMsg()
        {
            _errMsg[ECErrorCode.ERR_UNKNOW] = "Internal error";
            _errMsg[ECErrorCode.ERR_FILEOPEN] = "File to be uploaded can not be happened.";
            _errMsg[ECErrorCode.ERR_FILESUPPORT] = "Type of file to be uploaded is not supported.";
            _errMsg[ECErrorCode.CFG_USRPWDEMPTY] = "Username or password is empty.";
            _errMsg[ECErrorCode.CFG_PROXYSETTING] = "Invalid proxy setting.";
            _errMsg[ECErrorCode.CNT_NETWORKERROR] = "Network error.";
            _errMsg[ECErrorCode.CNT_VERSIONERROR] = "Incompatible client protocol version.";
            _errMsg[ECErrorCode.CNT_ACCOUNTCLOSE] = "User account is closed.";
            _errMsg[ECErrorCode.CNT_MANYFALIURES] = "Failed authentication too often, try later.";
            _errMsg[ECErrorCode.AUT_USERNAME] = "Username not found.";
            _errMsg[ECErrorCode.AUT_PASSWORD] = "Password not match.";
            _errMsg[ECErrorCode.NST_NOTEBOOKNAME] = "Invalid notebook name.";
            _errMsg[ECErrorCode.NST_NOTEBOOKLIMIT] = "At max number of notebooks.";
            _errMsg[ECErrorCode.NST_NOTEBOOKEXIST] = "Name already in use.";
            _errMsg[ECErrorCode.NST_NOTETITLE] = "Invalid note title.";
            _errMsg[ECErrorCode.NST_NOTECONTENT] = "Invalid length for note content.";
            _errMsg[ECErrorCode.NST_NOTEMIME] = "Invalid resource MIME type.";
            _errMsg[ECErrorCode.NST_NOTEDTD] = "Note content doesn't validate against DTD.";
            _errMsg[ECErrorCode.NST_NOTELIMIT] = "At max number of note.";
            _errMsg[ECErrorCode.NST_NOTETOOLARGE] = "Note size too large.";
            _errMsg[ECErrorCode.NST_NOTERESOURCELT] = "Too many resources on Note.";
            _errMsg[ECErrorCode.NST_NOTERESOURCESZ] = "Resource of note too large.";
            _errMsg[ECErrorCode.NST_NOTEQUOTA] = "Note exceeds upload quota.";
            _errMsg[ECErrorCode.NST_NOTENOTEBOOK] = "Notebook specified not owned by user.";
        }
    }
}

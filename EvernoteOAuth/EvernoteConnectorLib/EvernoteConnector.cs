using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using Thrift;
using Thrift.Transport;
using Thrift.Protocol;
using Evernote.EDAM.NoteStore;
using Evernote.EDAM.Type;
using Evernote.EDAM.UserStore;
using Evernote.EDAM.Error;
using EvernoteOAuth;

namespace EvernoteConnectorLib
{
    /// <summary>
    /// Class providing methods of uploading/sharing files to Evernote Service
    /// </summary>
    public class EvernoteConnector
    {
        /// <summary>
        /// Initialize with username and password
        /// which are used to log on Evernote.
        /// </summary>
        ///  <param name="userName">Evernote user name</param>
        ///  <param name="password">Evernote password</param> 
        ///  <exception cref="ECException">Cound not init the EC.</exception>
        public void Connect(string userName, string password)
        {
            // Cleared first, so if authorization or Open throws, Connected stays false and the
            // other methods keep refusing to call the service.
            Connected = false;
            WebRequestBasedAuth auth = new WebRequestBasedAuth(userName, password);
            EvernoteAuthorize eAuth = new EvernoteAuthorize(auth, auth);
            // Authorization failures propagate unchanged; this method maps nothing to ECException.
            noteAccessParam = eAuth.GetUserAuthorization();
            noteStore.Open(noteAccessParam);
            Connected = true;
        }


        /// <summary>
        /// List all notebooks names
        /// </summary>
        /// <returns>A list of all notebooks by passed names.</returns>
        /// <exception cref="ECException">Cound not init the EC.</exception>
        public List<string> ListNoteBooks()
        {
            // Not connected yields null, not an empty list, so callers must tell the two apart.
            if (!Connected)
                return null;

            return noteStore.ListNotebooks();
        }

        /// <summary>
        /// Retrieve default notebook.
        /// Named as default in server's side.
        /// </summary>
        /// <returns>Name of default notebook or null if connection is not ready.</returns>
        /// <exception cref="ECException">Cound not init the EC.</exception>
        public string GetDefaultNoteBook()
        {
            if (!Connected)
                return null;

            return noteStore.GetDefaultNoteBook();
        }

        /// <summary>
        /// Upload to notebook a file, 
        /// </summary>
        /// <param name="noteTitle">Title of note which would be created.</param>
        /// <param name="notebook">Note book name which would be filed to.</param>
        /// <param name="fileName">Full path which should be uploaded, 
        /// assume you have rights to access it.</param>
        /// If notebook,  null or empty will be upload as default notebook.
        public void UploadFile(string noteTitle, string notebook, string fileName)
        {
            // Not connected returns without uploading and without raising any error.
            if (!Connected)
                return;

            // This costs an extra notebook listing. If the account has no default notebook,
            // notebook becomes null, which matches only a notebook whose Name is null, so it
            // normally ends in NST_NOTEBOOKNAME.
            if (string.IsNullOrEmpty(notebook))
                notebook = noteStore.GetDefaultNoteBook();

            string notebookGuid = noteStore.GetNotebookGuid(notebook);
            if (notebookGuid == null)
                throw new ECException(ECErrorCode.NST_NOTEBOOKNAME);

            // Arguments run left to right, so the file is read before its extension is checked. An
            // unreadable file therefore reports ERR_FILEOPEN even when its type is unsupported.
            // Both run only after the notebook lookup has succeeded.
            noteStore.CreateNote(noteTitle, notebookGuid, FileUploadHelper.GetData(fileName), FileUploadHelper.GetMimeType(fileName));
        }

        /// <summary>
        /// Get/Set Connection connected state.
        /// </summary>
        public bool Connected { get { return _connected; } private set { _connected = value; } }
        private bool _connected = false;
        private NoteStoreWrapper noteStore = new NoteStoreWrapper();
        private EvernoteNoteAccessParam noteAccessParam = null;
    }


    /// <summary>
    /// Exception defines error codes
    /// </summary>
    public class ECException : ApplicationException
    {
        /// <summary>
        /// Construtor with specified error code
        /// </summary>
        /// <param name="ec">Error code</param>
        public ECException(ECErrorCode ec)
        {
            ErrorCode = ec;
        }

        /// <summary>
        /// Gets error code
        /// </summary>
        public ECErrorCode ErrorCode
        {
            get{return _ec;}
            set {_ec = value;}
        }
        private ECErrorCode _ec;
    }

    /// <summary>
    /// Helper class of file uploading
    /// </summary>
    static class FileUploadHelper
    {
        /// <summary>
        /// Any read failure, including a missing file, denied access or a null path, becomes
        /// ERR_FILEOPEN, and the original exception is dropped.
        /// </summary>
        public static byte[] GetData(string fileName)
        {
            try
            {
                return File.ReadAllBytes(fileName);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_FILEOPEN);
            }
        }

        public static string GetMimeType(string fileName)
        {
            string mimetype;
            try
            {

                // Lowercased so that ".PDF" and ".pdf" match alike. A name with no extension gives
                // "" and falls to the unsupported case.
                string extName = Path.GetExtension(fileName).ToLower();
                switch (extName)
                {
                    case ".pdf":
                        mimetype = "application/pdf";
                        break;
                    case ".rtf":
                        mimetype = "application/rtf";
                        break;
                    case ".bmp":
                        mimetype = "image/bmp";
                        break;
                    case ".tif":
                    case ".tiff":
                        mimetype = "image/tiff";
                        break;
                    case ".jpg":
                    case ".jpeg":
                        mimetype = "image/jpeg";
                        break;
                    default:
                        throw new ECException(ECErrorCode.ERR_FILESUPPORT);
                }

                return mimetype;
            }
            catch (ECException)
            {
                // Rethrown as is, so ERR_FILESUPPORT is not rewritten to ERR_FILEOPEN by the
                // catch-all below.
                throw;
            }
            catch
            {
                // Reached for a null path, where GetExtension returns null and ToLower throws, or
                // for a path with invalid characters.
                throw new ECException(ECErrorCode.ERR_FILEOPEN);
            }
        }

       
    }
}

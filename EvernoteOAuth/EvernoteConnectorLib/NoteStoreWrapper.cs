/*
 * Wraps an Evernote NoteStore Thrift client. Open builds a binary-protocol client over HTTP to the
 * note store URL and keeps the user token, which every later call sends to the server, so Open
 * must run before any other method. Each notebook lookup fetches the whole notebook list again and
 * scans it. Note creation packs a file's bytes into one resource that the generated ENML content
 * points to by hash. Failures leave as ECException: transport and web errors become
 * CNT_NETWORKERROR, known service errors map to codes by error code and parameter, and anything
 * else becomes ERR_UNKNOW.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;

using Thrift;
using Thrift.Transport;
using Thrift.Protocol;

using Evernote.EDAM.Error;
using Evernote.EDAM.NoteStore;
using Evernote.EDAM.UserStore;
using Evernote.EDAM.Type;

using EvernoteOAuth;

namespace EvernoteConnectorLib
{
    /// <summary>
    /// NoteStore Client wrapper.
    /// 
    /// </summary>
    class NoteStoreWrapper
    {

        /// <summary>
        /// Stores the token and URL, then stacks the client: HTTP transport, binary protocol over
        /// it, NoteStore client over that. A wrong URL or token only shows up as an error from the
        /// first later call.
        /// </summary>
        public void Open(EvernoteNoteAccessParam param)
        {
            userToken = param.UserToken;
            noteStoreUrl = param.NoteStroreUrl;
            THttpClient noteStoreTransport = new THttpClient(noteStoreUrl);
            TProtocol noteStoreProtocol = new TBinaryProtocol(noteStoreTransport);
            noteStore = new NoteStore.Client(noteStoreProtocol);
        }
        

        /// <summary>
        /// Retrieves the list of notebooks associated with the account
        /// </summary>
        public List<string> ListNotebooks()
        {
            // Before Open, noteStore is null; the NullReferenceException falls into the last catch
            // and comes out as ERR_UNKNOW.
            try
            {
                List<string> nbList = new List<string>();
                // Names come back in the order the server returned the notebooks.
                List<Notebook> notebooks = noteStore.listNotebooks(userToken);
                foreach (Notebook notebook in notebooks)
                {
                    nbList.Add(notebook.Name);
                }
                return nbList;
            }
            catch (TTransportException)
            {
                // Transport and web failures share one code, so callers cannot tell them apart.
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }

        /// <summary>
        /// Retrieves notebook guid with notebook name
        /// </summary>
        public string GetNotebookGuid(string name)
        {
            try
            {
                List<Notebook> notebooks = noteStore.listNotebooks(userToken);
                foreach (Notebook notebook in notebooks)
                {
                    // Exact, case-sensitive comparison, and the first notebook with that name
                    // wins; for example "Work" does not match "work".
                    if (notebook.Name == name)
                    {
                        return notebook.Guid;
                    }
                }
                // An unknown name gives null, not an exception; UploadFile turns that null into
                // NST_NOTEBOOKNAME.
                return null;
            }
            catch (TTransportException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }

        /// <summary>
        /// Retrieves default notebook name
        /// </summary>
        public string GetDefaultNoteBook()
        {
            try
            {
                List<Notebook> notebooks = noteStore.listNotebooks(userToken);
                foreach (Notebook notebook in notebooks)
                {
                    // The first notebook flagged as default is taken. If none is flagged the
                    // result is null, and UploadFile passes that null on to GetNotebookGuid.
                    if (notebook.DefaultNotebook)
                    {
                        return notebook.Name;
                    }
                }
                return null;
            }
            catch (TTransportException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }

        /// <summary>
        /// Creates a new notebook guid from notebooknam given.
        /// </summary>
        public string CreateNoteBook(string name)
        {
            // Only the name is set; the GUID is read from the notebook the server sends back.
            try
            {
                Notebook notebook = new Notebook();
                notebook.Name = name;
                notebook = noteStore.createNotebook(userToken, notebook);
                return notebook.Guid;
            }
            catch (EDAMUserException e)
            {
                // Matches need both the EDAM error code and the Parameter naming the field; a
                // known code with another parameter gives ERR_UNKNOW. An ECException thrown inside
                // this catch leaves the method directly and is not caught again by the clauses
                // below.
                if (e.ErrorCode == EDAMErrorCode.BAD_DATA_FORMAT && e.Parameter == "Notebook.name")
                    throw new ECException(ECErrorCode.NST_NOTEBOOKNAME);
                else if (e.ErrorCode == EDAMErrorCode.LIMIT_REACHED && e.Parameter == "Notebook")
                    throw new ECException(ECErrorCode.NST_NOTEBOOKLIMIT);
                else if (e.ErrorCode == EDAMErrorCode.DATA_CONFLICT && e.Parameter == "Notebook.name")
                    throw new ECException(ECErrorCode.NST_NOTEBOOKEXIST);
                else
                    throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
            catch (TTransportException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }

        /// <summary>
        /// Creates a new note in Evernote service.
        /// </summary>
        public string CreateNote(string title, string notebookGuid, byte[] data, string mimeType)
        {
            try
            {
                Evernote.EDAM.Type.Data d = new Evernote.EDAM.Type.Data();
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // The MD5 of the bytes is used twice: as the resource's BodyHash, and in hex as
                // the en-media hash attribute that ties the content to this resource.
                byte[] hash = md5.ComputeHash(data);

                // BitConverter gives uppercase pairs joined by dashes, so dashes are removed and
                // the result is lowercased; bytes 0xAB 0x01 give "AB-01", then "ab01".
                string hashHex = BitConverter.ToString(hash).Replace("-", "").ToLower();
                d.Size = data.Length;
                d.BodyHash = hash;
                d.Body = data;

                // One resource per note; its MIME type is the same string written into the
                // en-media type attribute.
                Evernote.EDAM.Type.Resource res = new Evernote.EDAM.Type.Resource();
                res.Data = d;
                res.Mime = mimeType;

                Note note = new Note();
                note.NotebookGuid = notebookGuid;
                note.Title = title;

                // ENML content: XML declaration and DOCTYPE, then an en-note root with a line
                // break and one en-media element. mimeType and hashHex go into the attribute
                // quotes as they are.
                StringBuilder ns = new StringBuilder();
                ns.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE en-note SYSTEM \"http://xml.evernote.com/pub/enml2.dtd\">");
                ns.Append(" <en-note><br/>");
                ns.Append("<en-media type=\"");
                ns.Append(mimeType);
                ns.Append("\" hash=\"");
                ns.Append(hashHex);
                ns.Append("\"/>");
                ns.Append("</en-note>");
                note.Content = ns.ToString();
                note.Resources = new List<Evernote.EDAM.Type.Resource>();
                note.Resources.Add(res);
                // Only the GUID of the created note the server returns is passed back.
                note = noteStore.createNote(userToken, note);
                return note.Guid;
            }
            catch (EDAMUserException e)
            {
                // BAD_DATA_FORMAT and LIMIT_REACHED are split further by Parameter; the other
                // codes map one to one.
                if(e.ErrorCode == EDAMErrorCode.BAD_DATA_FORMAT)
                {
                    if(e.Parameter == "Note.title")
                        throw new ECException(ECErrorCode.NST_NOTETITLE);
                    else if(e.Parameter == "Note.content")
                        throw new ECException(ECErrorCode.NST_NOTECONTENT);
                    else if(e.Parameter == "Resource.mime")
                        throw new ECException(ECErrorCode.NST_NOTEMIME);
                    else
                        throw new ECException(ECErrorCode.ERR_UNKNOW);
                }
                else if (e.ErrorCode == EDAMErrorCode.ENML_VALIDATION)
                    throw new ECException(ECErrorCode.NST_NOTEDTD);
                else if (e.ErrorCode == EDAMErrorCode.LIMIT_REACHED)
                {
                    // Each listed Parameter gets its own code; any other becomes ERR_UNKNOW.
                    if (e.Parameter == "Note")
                        throw new ECException(ECErrorCode.NST_NOTELIMIT);
                    else if (e.Parameter == "Note.size")
                        throw new ECException(ECErrorCode.NST_NOTETOOLARGE);
                    else if (e.Parameter == "Note.resources")
                        throw new ECException(ECErrorCode.NST_NOTERESOURCELT);
                    else if (e.Parameter == "Resource.data.size")
                        throw new ECException(ECErrorCode.NST_NOTERESOURCESZ);
                    else
                        throw new ECException(ECErrorCode.ERR_UNKNOW);

                }
                else if (e.ErrorCode == EDAMErrorCode.QUOTA_REACHED)
                    throw new ECException(ECErrorCode.NST_NOTEQUOTA);
                else if (e.ErrorCode == EDAMErrorCode.PERMISSION_DENIED)
                    throw new ECException(ECErrorCode.NST_NOTENOTEBOOK);
                else
                    throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
            catch (TTransportException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }


        /// <summary>
        /// Set by Open; null until then.
        /// </summary>
        NoteStore.Client noteStore;
        /// <summary>
        /// Kept after Open but read only there.
        /// </summary>
        string noteStoreUrl;
        /// <summary>
        /// Sent as the first argument of every service call.
        /// </summary>
        string userToken;
    }
}

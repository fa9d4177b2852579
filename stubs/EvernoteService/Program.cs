// Stand-in for the Evernote service: a sign-in and storage stand-in on 127.0.0.1, not the real
// service. It serves the OAuth 1.0 flow that EvernoteAuthorize and WebRequestBasedAuth drive
// (temporary token, login form, consent form, redirect to the callback, token exchange) and the
// note store that NoteStoreWrapper calls over Thrift binary. One account and its notebooks come
// from the command line (the first notebook is the default); each note's resource is kept on disk
// as DATA_DIR/NOTEBOOK/TITLE.EXT.
//
//   EvernoteService.exe PORT DATA_DIR USER PASSWORD NOTEBOOK...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Evernote.EDAM;
using Evernote.EDAM.Error;
using Evernote.EDAM.NoteStore;
using Evernote.EDAM.Type;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvernoteService
{
    public class Program : NoteStore.Iface
    {
        class TemporaryToken
        {
            public string Callback;
            public bool SignedIn;
            public string Verifier = Guid.NewGuid().ToString("N");
        }

        static readonly Dictionary<string, string> Extensions = new Dictionary<string, string>
        {
            { "application/pdf", ".pdf" }, { "application/rtf", ".rtf" }, { "image/bmp", ".bmp" },
            { "image/tiff", ".tif" }, { "image/jpeg", ".jpg" },
        };

        string _base;
        string _root;
        string _user;
        string _password;
        string _accessToken = Guid.NewGuid().ToString("N");
        Dictionary<string, TemporaryToken> _temporary = new Dictionary<string, TemporaryToken>();
        List<Notebook> _notebooks = new List<Notebook>();

        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("usage: EvernoteService.exe PORT DATA_DIR USER PASSWORD NOTEBOOK...");
                return 2;
            }
            Program service = new Program();
            service._base = "http://127.0.0.1:" + args[0];
            service._root = Path.GetFullPath(args[1]);
            service._user = args[2];
            service._password = args[3];
            for (int i = 4; i < args.Length; i++)
                service.AddNotebook(args[i], i == 4);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(service._base + "/");
            listener.Start();
            Console.WriteLine("Evernote stand-in on " + service._base + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    service.Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try { Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
                    catch (Exception) { }
                }
            }
        }

        Notebook AddNotebook(string name, bool isDefault)
        {
            Notebook notebook = new Notebook { Guid = Guid.NewGuid().ToString(), Name = name, DefaultNotebook = isDefault };
            Directory.CreateDirectory(Path.Combine(_root, name));
            _notebooks.Add(notebook);
            return notebook;
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            if (path == "/oauth" && request.HttpMethod == "POST")
                AnswerTokenRequest(context, ParseAuthorization(request.Headers["Authorization"]));
            else if (path == "/OAuth.action" && request.HttpMethod == "GET")
                AnswerAuthorizationPage(context, request.QueryString["oauth_token"]);
            else if (path == "/Login.action" && request.HttpMethod == "POST")
                AnswerLogin(context, HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()));
            else if (path == "/OAuth.action" && request.HttpMethod == "POST")
                AnswerConsent(context, HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()));
            else if (path == "/edam/note" && request.HttpMethod == "POST")
                AnswerNoteStore(context);
            else
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        static Dictionary<string, string> ParseAuthorization(string header)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (header == null || !header.StartsWith("OAuth "))
                return values;
            foreach (string pair in header.Substring(6).Split(','))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    values[pair.Substring(0, eq).Trim()] = HttpUtility.UrlDecode(pair.Substring(eq + 1).Trim().Trim('"'));
            }
            return values;
        }

        /// <summary>A temporary token, or with a verifier the access token and note store address.</summary>
        void AnswerTokenRequest(HttpListenerContext context, Dictionary<string, string> oauth)
        {
            string body;
            TemporaryToken temporary;
            // Only the presence of a consumer key and a signature is checked: any key is accepted
            // and the signature is never verified. An OAuth 1.0 provider such as Evernote checks
            // the signature against the consumer's secret.
            if (!oauth.ContainsKey("oauth_consumer_key") || !oauth.ContainsKey("oauth_signature"))
            {
                Reply(context, 401, "text/plain", Encoding.UTF8.GetBytes("missing consumer"));
                return;
            }
            if (oauth.ContainsKey("oauth_verifier"))
            {
                if (!oauth.ContainsKey("oauth_token") || !_temporary.TryGetValue(oauth["oauth_token"], out temporary)
                    || !temporary.SignedIn || temporary.Verifier != oauth["oauth_verifier"])
                {
                    Reply(context, 401, "text/plain", Encoding.UTF8.GetBytes("bad verifier"));
                    return;
                }
                _temporary.Remove(oauth["oauth_token"]);
                body = "oauth_token=" + _accessToken + "&oauth_token_secret=&edam_shard=s1&edam_userId=1&edam_noteStoreUrl="
                    + HttpUtility.UrlEncode(_base + "/edam/note");
            }
            else
            {
                string token = Guid.NewGuid().ToString("N");
                _temporary[token] = new TemporaryToken { Callback = oauth.ContainsKey("oauth_callback") ? oauth["oauth_callback"] : "" };
                body = "oauth_token=" + token + "&oauth_token_secret=&oauth_callback_confirmed=true";
            }
            Reply(context, 200, "text/plain", Encoding.UTF8.GetBytes(body));
        }

        void AnswerAuthorizationPage(HttpListenerContext context, string token)
        {
            TemporaryToken temporary;
            if (token == null || !_temporary.TryGetValue(token, out temporary))
                Reply(context, 404, "text/html", Encoding.UTF8.GetBytes("<html><body>Unknown token</body></html>"));
            else if (!temporary.SignedIn)
                Reply(context, 200, "text/html", LoginPage(token));
            else
                Reply(context, 200, "text/html", Encoding.UTF8.GetBytes("<html><body><form name=\"oauth_authorize_form\" action=\"/OAuth.action\" method=\"post\">"
                    + "<input type=\"hidden\" name=\"oauth_token\" value=\"" + token + "\" />"
                    + "<input type=\"submit\" name=\"authorize\" value=\"Authorize\" />"
                    + "<input type=\"submit\" name=\"deny\" value=\"Decline\" /></form></body></html>"));
        }

        static byte[] LoginPage(string token)
        {
            return Encoding.UTF8.GetBytes("<html><body><form name=\"login_form\" action=\"/Login.action\" method=\"post\">"
                + "<input type=\"text\" name=\"username\" /><input type=\"password\" name=\"password\" />"
                + "<input type=\"hidden\" name=\"oauth_token\" value=\"" + token + "\" />"
                + "<input type=\"submit\" name=\"login\" value=\"Sign in\" /></form></body></html>");
        }

        /// <summary>A wrong account shows the login form again; the right one goes on to consent.</summary>
        void AnswerLogin(HttpListenerContext context, System.Collections.Specialized.NameValueCollection form)
        {
            TemporaryToken temporary;
            string token = form["oauth_token"];
            if (token == null || !_temporary.TryGetValue(token, out temporary))
            {
                Reply(context, 404, "text/html", Encoding.UTF8.GetBytes("<html><body>Unknown token</body></html>"));
                return;
            }
            if (form["username"] != _user || form["password"] != _password)
            {
                Reply(context, 200, "text/html", LoginPage(token));
                return;
            }
            temporary.SignedIn = true;
            Redirect(context, _base + "/OAuth.action?oauth_token=" + token);
        }

        void AnswerConsent(HttpListenerContext context, System.Collections.Specialized.NameValueCollection form)
        {
            TemporaryToken temporary;
            string token = form["oauth_token"];
            if (token == null || !_temporary.TryGetValue(token, out temporary) || !temporary.SignedIn || form["authorize"] == null)
            {
                Reply(context, 403, "text/html", Encoding.UTF8.GetBytes("<html><body>Not authorized</body></html>"));
                return;
            }
            Redirect(context, temporary.Callback + "?oauth_token=" + token + "&oauth_verifier=" + temporary.Verifier);
        }

        void AnswerNoteStore(HttpListenerContext context)
        {
            MemoryStream output = new MemoryStream();
            TBinaryProtocol prot = new TBinaryProtocol(new TStreamTransport(context.Request.InputStream, output));
            TMessage message = prot.ReadMessageBegin();
            StructIO.Struct reply;
            switch (message.Name)
            {
                case "listNotebooks":
                    reply = Serve(prot, new NoteStore.listNotebooks_args(), new NoteStore.listNotebooks_result(), a => listNotebooks(a.AuthenticationToken));
                    break;
                case "createNotebook":
                    reply = Serve(prot, new NoteStore.createNotebook_args(), new NoteStore.createNotebook_result(), a => createNotebook(a.AuthenticationToken, a.Notebook));
                    break;
                case "createNote":
                    reply = Serve(prot, new NoteStore.createNote_args(), new NoteStore.createNote_result(), a => createNote(a.AuthenticationToken, a.Note));
                    break;
                default:
                    TProtocolUtil.Skip(prot, TType.Struct);
                    prot.WriteMessageBegin(new TMessage(message.Name, TMessageType.Exception, message.SeqID));
                    new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Unknown method " + message.Name).Write(prot);
                    Reply(context, 200, "application/x-thrift", output.ToArray());
                    return;
            }
            prot.ReadMessageEnd();
            prot.WriteMessageBegin(new TMessage(message.Name, TMessageType.Reply, message.SeqID));
            reply.Write(prot);
            prot.WriteMessageEnd();
            Reply(context, 200, "application/x-thrift", output.ToArray());
        }

        /// <summary>Reads the call's arguments and answers with its value or its user error.</summary>
        static StructIO.Struct Serve<TArgs, T>(TProtocol prot, TArgs args, NoteStore.Result<T> result, Func<TArgs, T> call) where TArgs : StructIO.Struct
        {
            args.Read(prot);
            try
            {
                result.Success = call(args);
            }
            catch (EDAMUserException e)
            {
                result.UserException = e;
            }
            return result;
        }

        static EDAMUserException UserError(EDAMErrorCode code, string parameter)
        {
            return new EDAMUserException { ErrorCode = code, Parameter = parameter };
        }

        void CheckToken(string token)
        {
            if (token != _accessToken)
                throw UserError(EDAMErrorCode.INVALID_AUTH, "authenticationToken");
        }

        public List<Notebook> listNotebooks(string authenticationToken)
        {
            CheckToken(authenticationToken);
            return _notebooks;
        }

        public Notebook createNotebook(string authenticationToken, Notebook notebook)
        {
            CheckToken(authenticationToken);
            // Names holding a character a file name cannot hold are refused with BAD_DATA_FORMAT,
            // because each notebook is a folder on disk. Evernote's own rule for notebook names
            // does not bar such characters, so a name Evernote takes can fail here.
            if (notebook == null || string.IsNullOrEmpty(notebook.Name) || notebook.Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw UserError(EDAMErrorCode.BAD_DATA_FORMAT, "Notebook.name");
            if (_notebooks.Any(n => string.Equals(n.Name, notebook.Name, StringComparison.OrdinalIgnoreCase)))
                throw UserError(EDAMErrorCode.DATA_CONFLICT, "Notebook.name");
            return AddNotebook(notebook.Name, false);
        }

        /// <summary>
        /// Keeps the note's resource as NOTEBOOK/TITLE.EXT after checking that the content names
        /// the resource by the MD5 hash of its data.
        /// </summary>
        public Note createNote(string authenticationToken, Note note)
        {
            CheckToken(authenticationToken);
            // Titles are limited the same way because the title becomes the file name, whereas
            // Evernote accepts such titles.
            if (string.IsNullOrEmpty(note.Title) || note.Title.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw UserError(EDAMErrorCode.BAD_DATA_FORMAT, "Note.title");
            if (string.IsNullOrEmpty(note.Content))
                throw UserError(EDAMErrorCode.BAD_DATA_FORMAT, "Note.content");
            // A note with no notebook GUID is refused here with PERMISSION_DENIED, whereas
            // Evernote creates it in the account's default notebook.
            Notebook notebook = _notebooks.FirstOrDefault(n => n.Guid == note.NotebookGuid);
            if (notebook == null)
                throw UserError(EDAMErrorCode.PERMISSION_DENIED, "Note.notebookGuid");
            foreach (Resource resource in note.Resources ?? new List<Resource>())
            {
                if (resource.Mime == null || !Extensions.ContainsKey(resource.Mime))
                    throw UserError(EDAMErrorCode.BAD_DATA_FORMAT, "Resource.mime");
                byte[] hash = MD5.Create().ComputeHash(resource.Data.Body);
                string hex = BitConverter.ToString(hash).Replace("-", "").ToLower();
                if (!hash.SequenceEqual(resource.Data.BodyHash) || resource.Data.Size != resource.Data.Body.Length || !note.Content.Contains("hash=\"" + hex + "\""))
                    throw UserError(EDAMErrorCode.ENML_VALIDATION, "Note.content");
            }
            // Only the resources are stored, not the note's text, and all resources of one MIME
            // type go to the same TITLE.EXT, so a later one overwrites an earlier one. Evernote
            // keeps each resource of the note.
            foreach (Resource resource in note.Resources ?? new List<Resource>())
                File.WriteAllBytes(Path.Combine(Path.Combine(_root, notebook.Name), note.Title + Extensions[resource.Mime]), resource.Data.Body);
            note.Guid = Guid.NewGuid().ToString();
            return note;
        }

        static void Redirect(HttpListenerContext context, string location)
        {
            context.Response.Headers["Location"] = location;
            Reply(context, 302, "text/html", new byte[0]);
        }

        static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}

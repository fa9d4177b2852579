// Stand-in for the Box service: a small HTTP server on 127.0.0.1 that answers what the Box
// connector's BoxNetOperation sends. It signs in one account given on its command line and keeps
// the account's folders and uploaded files on disk under DATA_DIR. It is not Box.
//
//   BoxService.exe PORT DATA_DIR USER PASSWORD [FOLDER...]
//
//   POST /login          form login, password          -> <response><token>..</token></response>, 401 when wrong
//   GET  /tree?token=    the folder tree               -> <?xml ...?><folder id="0" name="All Files">..</folder>
//   POST /upload?token=&folder_id=&name=  file's bytes -> <response><status>upload_ok</status></response>
// A folder's id is its path under DATA_DIR ("0" is DATA_DIR itself).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace BoxService
{
    public static class Program
    {
        static string _root;
        static string _user;
        static string _password;
        static readonly string _token = Guid.NewGuid().ToString("N");

        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: BoxService.exe PORT DATA_DIR USER PASSWORD [FOLDER...]");
                return 2;
            }
            _root = Path.GetFullPath(args[1]);
            _user = args[2];
            _password = args[3];
            for (int i = 4; i < args.Length; i++)
                Directory.CreateDirectory(Path.Combine(_root, args[i]));
            Directory.CreateDirectory(_root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Box stand-in on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, "<response><status>" + SecurityEscape(e.Message) + "</status></response>");
                }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            NameValueCollection query = request.QueryString;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (path == "/login" && request.HttpMethod == "POST")
            {
                NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                if (form["login"] == _user && form["password"] == _password)
                    Reply(context, 200, "<response><status>logon_ok</status><token>" + _token + "</token></response>");
                else
                    Reply(context, 401, "<response><status>invalid_login</status></response>");
                return;
            }
            // Only one account and one token exist per run, and any request carrying that token
            // acts as that account, unlike Box, which serves many accounts.
            if (query["token"] != _token)
            {
                Reply(context, 401, "<response><status>not_logged_in</status></response>");
                return;
            }
            if (path == "/tree" && request.HttpMethod == "GET")
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                doc.AppendChild(Tree(doc, _root, "0", "All Files"));
                Reply(context, 200, doc.OuterXml);
                return;
            }
            if (path == "/upload" && request.HttpMethod == "POST")
            {
                string folder = query["folder_id"] == "0" ? _root : Path.GetFullPath(Path.Combine(_root, query["folder_id"] ?? ""));
                string name = Path.GetFileName(query["name"] ?? "");
                if (!folder.StartsWith(_root) || !Directory.Exists(folder) || name == "")
                {
                    Reply(context, 404, "<response><status>no_folder</status></response>");
                    return;
                }
                using (FileStream file = File.Create(Path.Combine(folder, name)))
                    request.InputStream.CopyTo(file);
                Reply(context, 200, "<response><status>upload_ok</status></response>");
                return;
            }
            Reply(context, 404, "<response><status>unknown</status></response>");
        }

        static XmlElement Tree(XmlDocument doc, string dir, string id, string name)
        {
            XmlElement folder = doc.CreateElement("folder");
            folder.SetAttribute("id", id);
            folder.SetAttribute("name", name);
            string[] subs = Directory.GetDirectories(dir);
            Array.Sort(subs, StringComparer.OrdinalIgnoreCase);
            foreach (string sub in subs)
                folder.AppendChild(Tree(doc, sub, Relative(sub), Path.GetFileName(sub)));
            foreach (string file in Directory.GetFiles(dir))
            {
                XmlElement item = doc.CreateElement("file");
                item.SetAttribute("id", Relative(file));
                item.SetAttribute("name", Path.GetFileName(file));
                folder.AppendChild(item);
            }
            return folder;
        }

        static string Relative(string path)
        {
            return path.Substring(_root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }

        static string SecurityEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        static void Reply(HttpListenerContext context, int status, string xml)
        {
            byte[] body = Encoding.UTF8.GetBytes(xml);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}

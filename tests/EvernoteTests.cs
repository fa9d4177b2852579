using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderManager;
using Xunit;

namespace Tests
{
    /// <summary>The Evernote stand-in from stubs/ with account alice and notebooks Personal (default) and Work.</summary>
    public class EvernoteServiceFixture : StandInService
    {
        public EvernoteServiceFixture() : base("EvernoteService.exe", "alice secret Personal Work") { }
    }

    public class EvernoteTests : ConnectorTests, IClassFixture<EvernoteServiceFixture>
    {
        /// <summary>
        /// Shared by all tests in the class, so files one test uploads stay in Dir for the others.
        /// </summary>
        readonly EvernoteServiceFixture _service;

        public EvernoteTests(EvernoteServiceFixture service)
            : base("Evernote", "B2D116E1-42B5-466e-B97C-B523D0A27153", "[general]\nRequestUrl = " + service.Url + "/oauth\nAuthorizationUrl = "
                + service.Url + "/OAuth.action\nLimitationPerUpload = 1000\n")
        {
            _service = service;
        }

        /// <summary>
        /// The password goes through Encoded. An empty notebook leaves Directory empty, and the
        /// upload test expects such a job to land in Personal.
        /// </summary>
        string Settings(string password, string notebook)
        {
            return "<Settings><Id>" + ConnectorId + "</Id><Account><User>alice</User><Password>" + Encoded(password)
                + "</Password></Account><Directory>" + notebook + "</Directory></Settings>";
        }

        [Fact]
        public void FilesBecomeNotesInTheChosenNotebookOrTheDefault()
        {
            string a = LocalFile("report.pdf", "%PDF-1"), b = LocalFile("photo.jpg", "jpeg");
            // Two files in one job E1 each become a file with the original name and the same
            // content in the Work folder.
            Assert.Equal(JobResultCode.Success, RunJob("E1", Settings("secret", "Work"), a, b));
            Assert.Equal("%PDF-1", File.ReadAllText(Path.Combine(_service.Dir, "Work", "report.pdf")));
            Assert.Equal("jpeg", File.ReadAllText(Path.Combine(_service.Dir, "Work", "photo.jpg")));

            // With no notebook named, the file goes to the default notebook, Personal.
            Assert.Equal(JobResultCode.Success, RunJob("E2", Settings("secret", ""), LocalFile("scan.tif", "tiff")));
            Assert.True(File.Exists(Path.Combine(_service.Dir, "Personal", "scan.tif")));
        }

        [Fact]
        public void WrongPasswordUnsupportedTypeAndOversizeEndFailed()
        {
            string pdf = LocalFile("x.pdf", "x");
            // A wrong password gives the invalid credentials or configuration message.
            Assert.Equal(JobResultCode.Failed, RunJob("E3", Settings("wrong", "Work"), pdf));
            Assert.Contains(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration), Entry.GetJobStatusString("E3"));

            // A .txt file is refused with the upload-failed message, while the same account
            // accepts .pdf files.
            Assert.Equal(JobResultCode.Failed, RunJob("E4", Settings("secret", "Work"), LocalFile("notes.txt", "text")));
            Assert.Contains(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadOperationFailed), Entry.GetJobStatusString("E4"));

            Assert.Equal(JobResultCode.Failed, RunJob("E5", Settings("secret", "Work"), LocalFile("big.pdf", new string('x', 2000))));
            // 2000 characters is over the limit of 1000, and the expected text is the size message
            // with 0 put in its placeholder.
            Assert.Contains(string.Format(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorUploadSizeTooLarge), 0), Entry.GetJobStatusString("E5"));
            // Work may already hold report.pdf and photo.jpg from the other test, since the
            // fixture is shared, so only other files count.
            Assert.Empty(Directory.GetFiles(Path.Combine(_service.Dir, "Work")).Where(f => !f.EndsWith("report.pdf") && !f.EndsWith("photo.jpg")));
        }

        [Fact]
        public void TheConnectorTextsFollowTheUsualRussianCultureName()
        {
            // The language is saved here and restored in finally, so other tests keep the culture
            // they started with.
            string old = ResourceBase.Language;
            try
            {
                Entry.SetLanguage("ru-RU");
                // Plugins are scanned again after the language change so the connector types carry
                // their ru-RU texts; the description must match the Russian text exactly.
                ConnectorManager.FindConnectors(Path.Combine(AppDir, "plugins"));
                Assert.Equal("Загружает файлы в виде заметок в блокнот Evernote.", Entry.GetConnectorTypes().Single(t => t.ID == ConnectorId).Description);
            }
            finally { ResourceBase.Language = old; }
        }

        [Fact]
        public void DestinationDialogRefusesEmptyCredentialsAndBrowsesTheNotebooks()
        {
            // refused is set when a visible form owned by the destination dialog, other than the
            // folder dialog, appears.
            bool refused = false;
            string[] notebooks = null;
            int stage = 0;
            Dialogs.WhileModal(() =>
            {
                Form folders = Dialogs.Open("STR_EVERNOTE_FOLDER_TITLE");
                Form dialog = Dialogs.Open("STR_EVERNOTE_TITLE");
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Owner == dialog && f != folders);
                if (dialog == null) return false;
                // The box check comes before the stages, so the refusal box is closed and the pass
                // returns false whatever stage is waiting.
                if (box != null) { box.Close(); refused = true; return false; }
                if (stage == 0)
                {
                    Dialogs.Find<TextBox>(dialog, "TXT_DSTNAME").Text = "Notes";
                    stage = 1;
                    // OK with only a name filled in must be refused; stage 1 then waits for
                    // refused before typing the credentials.
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_EVERNOTE_OK").PerformClick));
                }
                else if (stage == 1 && refused)
                {
                    Dialogs.Find<TextBox>(dialog, "TXT_USERNAME").Text = "alice";
                    Dialogs.Find<TextBox>(dialog, "TXT_PASSWORD").Text = "secret";
                    stage = 2;
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_EVERNOTE_BROSWE").PerformClick));
                }
                else if (stage == 2 && folders != null && Dialogs.Find<Button>(folders, "STR_EVERNOTE_FOLDER_OK").Enabled)
                {
                    TreeView tree = Dialogs.Find<TreeView>(folders, "CollectionView");
                    // Notebooks are the top-level nodes in tree order; the test expects Personal
                    // then Work, and the last one, Work, is selected.
                    notebooks = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Last();
                    stage = 3;
                    folders.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(folders, "STR_EVERNOTE_FOLDER_OK").PerformClick));
                }
                else if (stage == 3 && folders == null && Dialogs.Find<TextBox>(dialog, "TXT_COLLECTION").Text != "")
                {
                    // Stage 3 waits for the folder dialog to close and the collection box to be
                    // filled before the final OK.
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_EVERNOTE_OK").PerformClick));
                    return true;
                }
                return false;
            });
            Assert.True(Entry.ShowDestinationDialog(ConnectorId, "N1", IntPtr.Zero));
            Assert.True(refused);
            Assert.Equal(new[] { "Personal", "Work" }, notebooks);
            string xml = File.ReadAllText(Path.Combine(AppDir, "destinations", "N1", "settings.xml"));
            Assert.Contains("<Directory>Work</Directory>", xml);
            // The saved settings name Work and must not hold the password as plain text.
            Assert.DoesNotContain("secret", xml);
        }

        /// <summary>
        /// Answers exactly two requests. The first gets a 302 to the relative /next and a cookie
        /// whose Path is /oauth, and the second gets its own path and Cookie header echoed in the
        /// body, separated by a space.
        /// </summary>
        static void Serve(HttpListener listener)
        {
            HttpListenerContext first = listener.GetContext();
            first.Response.StatusCode = 302;
            first.Response.Headers["Location"] = "/next";
            first.Response.Headers["Set-Cookie"] = "auth=abc; Path=/oauth";
            first.Response.Close();
            HttpListenerContext second = listener.GetContext();
            // A cookie that was not sent leaves the header part empty, so the body would read
            // "/next " with a trailing space.
            byte[] body = Encoding.UTF8.GetBytes(second.Request.Url.AbsolutePath + " " + second.Request.Headers["Cookie"]);
            second.Response.OutputStream.Write(body, 0, body.Length);
            second.Response.Close();
        }

        /// <summary>
        /// The sign-in's request follows a 302 whose Location is relative and sends on the auth
        /// cookie it set, untouched by the cookie's Path attribute.
        /// </summary>
        [Fact]
        public void ARelativeRedirectIsFollowedWithTheAuthCookie()
        {
            // A listener on a free loopback port stands in for the sign-in server.
            string url = "http://127.0.0.1:" + Repo.FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            try
            {
                // Serve runs on a pool thread because GetContext blocks until a request arrives.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    // Ends when the listener stops, should the request never come back.
                    try { Serve(listener); }
                    catch (HttpListenerException) { }
                });
                // The request class is reached by reflection from the plugin's EvernoteOAuth.dll
                // in AppDir.
                Assembly oauth = Assembly.LoadFrom(Path.Combine(AppDir, "plugins", "Evernote", "EvernoteOAuth.dll"));
                Type type = oauth.GetType("EvernoteOAuth.HttpStaff.EOHttpWebRequest");
                object request = Activator.CreateInstance(type, url + "start");
                // Redirects are followed automatically, so one GetResponse covers both requests.
                type.GetProperty("AllowAutoRedirect").SetValue(request, true);
                // The body must read "/next auth=abc": the redirect was resolved against the start
                // URL, and the cookie was sent even though /next lies outside its /oauth path.
                using (IDisposable response = (IDisposable)type.GetMethod("GetResponse").Invoke(request, null))
                using (StreamReader reader = new StreamReader((Stream)response.GetType().GetMethod("GetResponseStream").Invoke(response, null)))
                    Assert.Equal("/next auth=abc", reader.ReadToEnd());
            }
            finally { listener.Stop(); }
        }
    }
}

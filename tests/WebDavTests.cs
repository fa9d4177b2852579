/*
 * Tests the WebDav connector plugin end to end against the repository's Apache WebDAV server,
 * which start.sh launches on a free loopback port. WebDavServer is an xUnit class fixture, so one
 * server serves every test in WebDavTests while each test still gets ConnectorTests' new app
 * folder. The tests check that the plugin and its existing job are found, and that uploaded files
 * land under the server's data folder. They also cover the messages of failed jobs, the folder
 * tree returned by plugin types created by reflection, and the destination dialog saving settings
 * without the plain password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderManager;
using Xunit;

namespace Tests
{
    /// <summary>The repository's Apache WebDAV server on a free loopback port.</summary>
    public class WebDavServer : IDisposable
    {
        public readonly string Dir = Fixtures.NewDir();
        public readonly string Url;

        public WebDavServer()
        {
            int port = Repo.FreePort();
            Url = "http://127.0.0.1:" + port;
            // After the folder and port, the arguments name the account the tests log on with and
            // the folders the listing test expects to see.
            Repo.Run("bash", string.Format("\"{0}\" \"{1}\" {2} alice secret docs docs/sub photos",
                Path.Combine(Repo.Root, "webdav-server", "start.sh"), Dir, port));
            // Waits up to 10 seconds until a TCP connection to the port succeeds, so no test uses
            // Url before the server answers.
            Host.WaitUntil(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10);
        }

        public void Dispose()
        {
            // Stops the server with the same script and the same folder.
            Repo.Run("bash", string.Format("\"{0}\" \"{1}\" stop", Path.Combine(Repo.Root, "webdav-server", "start.sh"), Dir));
        }
    }

    public class WebDavTests : ConnectorTests, IClassFixture<WebDavServer>
    {
        readonly WebDavServer _server;

        /// <summary>
        /// Passing null means no const.ini is written for this plugin.
        /// </summary>
        public WebDavTests(WebDavServer server) : base("WebDav", "0A4690A9-8080-446a-8A59-5B7B22EA4AF4", null)
        {
            _server = server;
        }

        string Settings(string url, string password, string folder)
        {
            // The password goes in encoded and escaped. The url and folder are inserted without
            // escaping.
            return "<Settings><Id>" + ConnectorId + "</Id><Account><User>alice</User><Password>" + Encoded(password)
                + "</Password></Account><Directory>" + folder + "</Directory><Server>" + url + "</Server></Settings>";
        }

        [Fact]
        public void InitializeFindsTheConnectorAndItsJobs()
        {
            // Only the WebDav plugin is installed, so Single expects exactly one connector type
            // and throws otherwise.
            ConnectorTpype type = Entry.GetConnectorTypes().Single();
            Assert.Equal(ConnectorId, type.ID);
            Assert.Equal("Upload to WEBDAV", type.Name);
            Assert.Equal(ConnectorId, JobManager.FindJob("OLD").Connector.Id);
        }

        [Fact]
        public void JobOfTwoFilesLandsInTheFolder()
        {
            string a = LocalFile("a.txt", "first"), b = LocalFile("b.txt", "second");
            Assert.Equal(JobResultCode.Success, RunJob("W1", Settings(_server.Url, "secret", "docs/sub"), a, b));
            // Uploads land under the server folder's data directory, at the path given in the
            // Directory setting.
            Assert.Equal("first", File.ReadAllText(Path.Combine(_server.Dir, "data", "docs", "sub", "a.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(_server.Dir, "data", "docs", "sub", "b.txt")));
            Job job = JobManager.FindJob("W1");
            Assert.Equal(2, job.Info.UploadedItems.CompleteCount);
            ListViewItem row = ((MainForm)ServiceManager.GetJobObserver()).JobList.Items["W1"];
            Assert.Equal("2/2", row.SubItems[2].Text);
        }

        [Fact]
        public void FailuresEndTheJobWithTheirMessage()
        {
            string a = LocalFile("c.txt", "x");
            // The second file does not exist, so the job fails and its status names that file.
            Assert.Equal(JobResultCode.Failed, RunJob("W2", Settings(_server.Url, "secret", "docs"), a, Path.Combine(AppDir, "gone.txt")));
            Assert.Contains("gone.txt", Entry.GetJobStatusString("W2"));

            Assert.Equal(JobResultCode.Failed, RunJob("W3", Settings(_server.Url, "wrong", "docs"), a));
            Assert.Contains(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration), Entry.GetJobStatusString("W3"));

            // A free port has no listener, which produces the could-not-contact message.
            Assert.Equal(JobResultCode.Failed, RunJob("W4", Settings("http://127.0.0.1:" + Repo.FreePort(), "secret", "docs"), a));
            Assert.Contains(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCouldNotContactService), Entry.GetJobStatusString("W4"));
            // Checks that none of the three runs left c.txt in docs, including W2, where c.txt
            // came before the missing file.
            Assert.False(File.Exists(Path.Combine(_server.Dir, "data", "docs", "c.txt")));
        }

        [Fact]
        public void FolderListingReturnsTheServersTree()
        {
            // The plugin assembly is taken from a loaded connector instance, and its types are
            // then created by name.
            Assembly plugin = ConnectorManager.GetConnectorById(ConnectorId).GetType().Assembly;
            SettingBase setting = (SettingBase)plugin.CreateInstance("WebDavConnector.WebDavSetting");
            // Server is set by reflection on the concrete type. The password is plain here, while
            // the settings XML in the job tests carries Encoded output.
            setting.GetType().GetProperty("Server").SetValue(setting, _server.Url);
            setting.Account.User = "alice";
            setting.Account.Password = "secret";
            // The folder dialog's operation: no connector, the setting's folder cleared.
            IConnectorOperation operation = (IConnectorOperation)plugin.CreateInstance("WebDavConnector.WebDavOperation");
            operation.GetType().GetField("Setting").SetValue(operation, setting);
            ConnectorResult result;
            operation.Logon(out result);
            Assert.Equal(ConnectorResultCode.Success, result.Result);
            ApplicationDirectory root;
            operation.RetainDirectory(out root, out result);
            Assert.Equal(ConnectorResultCode.Success, result.Result);
            // Names are sorted so the comparison does not depend on the order the server returns
            // them in.
            Assert.Equal(new[] { "docs", "photos" }, root.SubDirectories.Select(d => d.Name).OrderBy(n => n).ToArray());
            Assert.Equal("sub", root.SubDirectories.Single(d => d.Name == "docs").SubDirectories.Single().Name);
        }

        [Fact]
        public void DestinationDialogRefusesAnEmptyServerThenSavesEncrypted()
        {
            // Stage 0 fills the form with an empty server and clicks OK. The message box that
            // opens, owned by the dialog, is closed and recorded in refused. Later ticks fill in
            // the real URL and, once refused is set, click OK again, which reaches stage 2 and
            // stops the timer.
            bool refused = false;
            int stage = 0;
            Dialogs.WhileModal(() =>
            {
                Form dialog = Dialogs.Open("STR_WEBDAV_TITLE");
                if (dialog == null) return false;
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog && f.Visible && f.Owner == dialog);
                if (box != null) { box.Close(); refused = true; return false; }
                Dialogs.Find<TextBox>(dialog, "TXT_DSTNAME").Text = "Office";
                Dialogs.Find<TextBox>(dialog, "TXT_USERNAME").Text = "alice";
                Dialogs.Find<TextBox>(dialog, "TXT_PASSWORD").Text = "secret";
                Dialogs.Find<TextBox>(dialog, "TXT_COLLECTION").Text = "docs";
                Dialogs.Find<TextBox>(dialog, "TXT_SERVER").Text = stage == 0 ? "" : _server.Url;
                if (stage == 1 && !refused) return false;
                stage++;
                // BeginInvoke makes the click run after this tick handler returns, not nested
                // inside it.
                dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_WEBDAV_OK").PerformClick));
                return stage == 2;
            });
            // ShowDestinationDialog blocks in its modal loop while the timer drives the dialog,
            // and it returns true once the destination is saved.
            Assert.True(Entry.ShowDestinationDialog(ConnectorId, "D1", IntPtr.Zero));
            Assert.True(refused);

            string dir = Path.Combine(AppDir, "destinations", "D1");
            DestinationInfo info = new DestinationInfo();
            Assert.True(info.Load(Path.Combine(dir, "destination.info")));
            Assert.Equal("Office", info.Name);
            Assert.Equal(ConnectorId, info.ConnectorID);
            string xml = File.ReadAllText(Path.Combine(dir, "settings.xml"));
            // The saved XML carries the server URL but never the plain password.
            Assert.DoesNotContain("secret", xml);
            Assert.Contains(_server.Url, xml);
            SettingBase saved = new SettingBase();
            // Loading this file into a plain SettingBase is expected to return false.
            Assert.False(saved.Load(Path.Combine(dir, "settings.xml")));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderManager;
using Xunit;

namespace Tests
{
    /// <summary>The Box stand-in from stubs/ on a free loopback port, with account alice.</summary>
    public class BoxServiceFixture : StandInService
    {
        /// <summary>
        /// The user and password here are the ones the tests type into the dialog, and the folder
        /// list gives top-level Docs and Photos with Reports under Docs.
        /// </summary>
        public BoxServiceFixture() : base("BoxService.exe", "alice secret Docs Docs/Reports Photos") { }
    }

    public class BoxTests : ConnectorTests, IClassFixture<BoxServiceFixture>
    {
        readonly BoxServiceFixture _service;

        public BoxTests(BoxServiceFixture service)
            : base("Box", "5C3E8D52-6B0A-4F7E-9C41-2D8A7B1E0F36", "[general]\nServiceUrl = " + service.Url + "\nLimitationPerUpload = 1000\n")
        {
            _service = service;
        }

        /// <summary>Makes destination D1 in the dialog, picking Docs\Reports with Browse.</summary>
        string MakeDestination(string password, out string[] topFolders, out string path)
        {
            // Stage 0 fills the dialog and opens Browse, stage 1 picks the folder in the tree, and
            // stage 2 reads the chosen path and clicks OK. Results are captured in locals because
            // out parameters cannot be assigned inside a lambda.
            int stage = 0;
            string[] names = null;
            string chosen = null;
            Dialogs.WhileModal(() =>
            {
                Form folders = Dialogs.Open("STR_BOXNET_FOLDER_TITLE");
                Form dialog = Dialogs.Open("STR_BOXNET_TITLE");
                if (stage == 0 && dialog != null)
                {
                    Dialogs.Find<TextBox>(dialog, "TXT_DSTNAME").Text = "Box";
                    Dialogs.Find<TextBox>(dialog, "TXT_USERNAME").Text = "alice";
                    Dialogs.Find<TextBox>(dialog, "TXT_PASSWORD").Text = password;
                    stage = 1;
                    // The click is queued with BeginInvoke rather than run here, since Browse
                    // opens its own modal folder dialog and a direct PerformClick would not return
                    // until that dialog closed.
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_BOXNET_BROSWE").PerformClick));
                }
                else if (stage == 1 && folders != null && Dialogs.Find<Button>(folders, "STR_BOXNET_FOLDER_OK").Enabled)
                {
                    // This stage runs only once the folder dialog's OK is enabled, which is taken
                    // as the sign that its tree has been filled.
                    TreeView tree = Dialogs.Find<TreeView>(folders, "CollectionView");
                    TreeNode root = tree.Nodes[0];
                    tree.SelectedNode = root;
                    // Root is selected before Docs is searched, and Docs before its children are,
                    // in the order a user's clicks would take. Single throws if a name is missing
                    // or appears twice, which fails the test.
                    TreeNode docs = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Docs");
                    tree.SelectedNode = docs;
                    // Top-level names are read after Docs is selected; the test expects Docs and
                    // Photos.
                    names = root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    tree.SelectedNode = docs.Nodes.Cast<TreeNode>().Single(n => n.Text == "Reports");
                    stage = 2;
                    folders.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(folders, "STR_BOXNET_FOLDER_OK").PerformClick));
                }
                else if (stage == 2 && folders == null && dialog != null && Dialogs.Find<TextBox>(dialog, "TXT_COLLECTION").Text != "")
                {
                    // Read once the Browse handler has filled the box after the folder dialog closed.
                    chosen = Dialogs.Find<TextBox>(dialog, "TXT_COLLECTION").Text;
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_BOXNET_OK").PerformClick));
                    return true;
                }
                return false;
            });
            // Returns true only because stage 2 clicked OK; the callback set up above is what
            // fills and closes the dialog.
            Assert.True(Entry.ShowDestinationDialog(ConnectorId, "D1", IntPtr.Zero));
            topFolders = names;
            path = chosen;
            // The saved settings are returned so the caller can inspect them and pass them on to a
            // job.
            return File.ReadAllText(Path.Combine(AppDir, "destinations", "D1", "settings.xml"));
        }

        [Fact]
        public void DestinationMadeWithBrowseUploadsAJobIntoTheChosenFolder()
        {
            string[] topFolders;
            string path;
            string settings = MakeDestination("secret", out topFolders, out path);
            Assert.Equal(new[] { "Docs", "Photos" }, topFolders);
            // The text box shows the tree path under the root node, while the settings store the
            // service-side path Docs/Reports, checked next.
            Assert.Equal(@"All Files\Docs\Reports", path);
            Assert.Contains("<UploadID>Docs/Reports</UploadID>", settings);
            // Reopened and closed with OK unchanged, the destination keeps the folder Browse chose.
            Dialogs.WhileModal(() =>
            {
                Form dialog = Dialogs.Open("STR_BOXNET_TITLE");
                if (dialog != null)
                    dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_BOXNET_OK").PerformClick));
                // Returns true on the first pass that finds the dialog, so only one OK click is
                // queued.
                return dialog != null;
            });
            Assert.True(Entry.ShowDestinationDialog(ConnectorId, "D1", IntPtr.Zero));
            settings = File.ReadAllText(Path.Combine(AppDir, "destinations", "D1", "settings.xml"));
            Assert.Contains("<UploadID>Docs/Reports</UploadID>", settings);
            string a = LocalFile("a.txt", "first"), b = LocalFile("b.txt", "second");
            Assert.Equal(JobResultCode.Success, RunJob("B1", settings, a, b));
            Assert.Equal("first", File.ReadAllText(Path.Combine(_service.Dir, "Docs", "Reports", "a.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(_service.Dir, "Docs", "Reports", "b.txt")));
        }

        [Fact]
        public void AFailedLogonInBrowseIsReportedFromTheDialogsThread()
        {
            // reported is read after the modal loop ends. The 10-second deadline lets each stage
            // move on even if the error box or the enabled Cancel never appears, so a missing
            // report fails the assertion instead of hanging.
            bool reported = false;
            int stage = 0;
            DateTime deadline = DateTime.Now.AddSeconds(10);
            // Makes a handle used off its form's thread throw, as Windows does.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Dialogs.WhileModal(() =>
                {
                    Form folders = Dialogs.Open("STR_BOXNET_FOLDER_TITLE");
                    Form dialog = Dialogs.Open("STR_BOXNET_TITLE");
                    // The error box is any visible form owned by the folder dialog; the folders
                    // check keeps it null while that dialog is closed.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && folders != null && f.Owner == folders);
                    if (stage == 0 && dialog != null)
                    {
                        Dialogs.Find<TextBox>(dialog, "TXT_USERNAME").Text = "alice";
                        Dialogs.Find<TextBox>(dialog, "TXT_PASSWORD").Text = "wrong";
                        stage = 1;
                        dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_BOXNET_BROSWE").PerformClick));
                    }
                    else if (stage == 1 && (box != null || DateTime.Now > deadline))
                    {
                        // Closing the box lets the folder dialog go on; reported stays false when
                        // the deadline passed first.
                        reported = box != null;
                        if (box != null) box.Close();
                        stage = 2;
                    }
                    else if (stage == 2 && folders != null && (Dialogs.Find<Button>(folders, "STR_BOXNET_FOLDER_CANCEL").Enabled || DateTime.Now > deadline))
                    {
                        // Stage 2 waits for the folder dialog's Cancel to become enabled, or for
                        // the deadline, before closing that dialog.
                        stage = 3;
                        folders.BeginInvoke(new MethodInvoker(folders.Close));
                    }
                    else if (stage == 3 && folders == null && dialog != null)
                    {
                        // Cancel on the destination dialog makes ShowDestinationDialog return
                        // false, as asserted below.
                        dialog.BeginInvoke(new MethodInvoker(Dialogs.Find<Button>(dialog, "STR_BOXNET_CANCEL").PerformClick));
                        return true;
                    }
                    return false;
                });
                Assert.False(Entry.ShowDestinationDialog(ConnectorId, "D2", IntPtr.Zero));
            }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            // Checked after the finally has reset the cross-thread flag.
            Assert.True(reported);
        }

        [Fact]
        public void WrongPasswordMissingFileAndOversizeEndFailed()
        {
            // The settings are written by hand with the encoded wrong password and target folder
            // Photos, and the same settings serve all three jobs.
            string settings = "<Settings><Id>" + ConnectorId + "</Id><Account><User>alice</User><Password>" + Encoded("wrong")
                + "</Password></Account><UploadID>Photos</UploadID></Settings>";
            string a = LocalFile("c.txt", "x");
            Assert.Equal(JobResultCode.Failed, RunJob("B2", settings, a));
            // The status text must contain the connector's own message for invalid credentials or
            // configuration.
            Assert.Contains(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorInvalidCredentialsOrConfiguration), Entry.GetJobStatusString("B2"));

            // gone.txt is never created, so the job fails on the missing file and its status names
            // it.
            Assert.Equal(JobResultCode.Failed, RunJob("B3", settings, Path.Combine(AppDir, "gone.txt")));
            Assert.Contains("gone.txt", Entry.GetJobStatusString("B3"));

            // 2000 characters is over the configured LimitationPerUpload of 1000.
            Assert.Equal(JobResultCode.Failed, RunJob("B4", settings, LocalFile("big.txt", new string('x', 2000))));
            Assert.Contains("big.txt", Entry.GetJobStatusString("B4"));
            // None of the three failed jobs may leave a file in Photos.
            Assert.Empty(Directory.GetFiles(Path.Combine(_service.Dir, "Photos")));
        }
    }
}

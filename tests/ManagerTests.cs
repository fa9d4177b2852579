/*
 * Exercises the manager through Entry, ServiceManager, JobManager and MainForm. Host.Start makes a
 * new temporary app folder with destinations, jobs and plugins subfolders, lets a test seed it,
 * then calls Entry.Initialize over it. Host.WriteJob lays out one job folder, and Host.WaitUntil
 * polls a condition while pumping Windows Forms messages. The tests cover password encoding under
 * the product key, destination registration, the job list following observer calls, a job whose
 * connector is missing, and language switching. ServiceManager and ResourceBase.Language are
 * reached statically, so each test calls Host.Start before using them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderManager;
using Xunit;

namespace Tests
{
    public static class Host
    {
        /// <summary>
        /// Passed to Initialize, and the password test shows that encoded strings only decode under
        /// the key in force when they were encoded.
        /// </summary>
        public const string ProductKey = "abcd-efgh-ijkl-mnop-qrst";

        /// <summary>Lays out an app folder as the host does and initializes Entry over it.</summary>
        public static Entry Start(out string appDir, Action<string> beforeInitialize = null)
        {
            // Each call gets its own new folder, so job and destination files never carry over
            // between tests.
            appDir = Fixtures.NewDir();
            foreach (string d in new[] { "destinations", "jobs", "plugins" })
                Directory.CreateDirectory(Path.Combine(appDir, d));
            // The callback runs after the subfolders exist and before Initialize, so whatever it
            // writes is already on disk when Initialize runs.
            if (beforeInitialize != null) beforeInitialize(appDir);
            Entry entry = new Entry();
            entry.Initialize(appDir, Path.Combine(appDir, "destinations"), Path.Combine(appDir, "jobs"),
                Path.Combine(appDir, "plugins"), ProductKey, "cat");
            return entry;
        }

        /// <summary>Writes jobs/ID with the files and a settings.xml naming the connector.</summary>
        public static void WriteJob(string appDir, string jobId, string connectorId, string[] files, string settingsXml = null)
        {
            string dir = Path.Combine(appDir, "jobs", jobId);
            Directory.CreateDirectory(dir);
            // Every item starts as UnHandled, which is why the dialog test first sees a progress
            // of 0 out of the file count.
            Fixtures.WriteWorkItems(dir, files, StatusCode.UnHandled);
            // A settingsXml argument replaces the whole default document, so it must carry the
            // connector Id itself, as WebDavTests.Settings does.
            File.WriteAllText(Path.Combine(dir, "settings.xml"), settingsXml ?? "<Settings><Id>" + connectorId + "</Id></Settings>");
        }

        /// <summary>
        /// The condition is checked before the deadline, so one that is already true returns at
        /// once. Application.DoEvents lets queued window messages on this thread run between 20 ms
        /// sleeps, and the assert fails with "timed out" once the wall clock passes the deadline.
        /// </summary>
        public static void WaitUntil(Func<bool> done, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }

    public class ManagerTests
    {
        [Fact]
        public void PasswordRoundTripsUnderTheProductKeyAndNotUnderAnother()
        {
            string appDir;
            Host.Start(out appDir);
            ISecurityHelper security = ServiceManager.GetSecurityService();
            string encoded = security.EncodeString("s3cret");
            Assert.NotEqual("s3cret", encoded);
            Assert.Equal("s3cret", security.DecodeString(encoded));
            // Each value gets its own IV, so the same value never encodes the same way twice.
            Assert.NotEqual(encoded, security.EncodeString("s3cret"));
            // Input that was never encoded decodes to an empty string instead of throwing.
            Assert.Equal("", security.DecodeString("not-encoded"));

            // After the key changes, decoding the earlier ciphertext with a new SecurityHelper
            // must not give back the plain text.
            ServiceManager.GetConfiguration().ProductKey = "ZZZZ-YYYY-XXXX-WWWW";
            Assert.NotEqual("s3cret", new SecurityHelper().DecodeString(encoded));
        }

        [Fact]
        public void RegisterExistingDestinationReplacesTheUppercasedNames()
        {
            string appDir;
            Entry entry = Host.Start(out appDir);
            // The second call replaces the list instead of appending to it: "old" is gone, and the
            // names come back uppercased in the order given.
            entry.RegisterExistingDestination(new List<string> { "old" });
            entry.RegisterExistingDestination(new List<string> { "Office", "home" });
            Assert.Equal(new[] { "OFFICE", "HOME" }, ServiceManager.GetConfiguration().AvailableDestinations.ToArray());
        }

        [Fact]
        public void DialogListsJobsAndFollowsTheObserverCalls()
        {
            string appDir;
            // The job names a connector that does not exist, so its row is expected to show the
            // start-error text.
            Host.Start(out appDir, dir => Host.WriteJob(dir, "J1", "NO-SUCH-CONNECTOR", new[] { "a.txt", "b.txt" }));
            using (MainForm form = new MainForm())
            {
                // Constructing MainForm makes it the observer that ServiceManager hands out.
                Assert.Same(form, ServiceManager.GetJobObserver());
                ListViewItem row = form.JobList.Items["J1"];
                // The columns hold the creation user, the status text, completed/total items, and
                // the creation time that Fixtures.WriteWorkItems writes.
                Assert.Equal("tester", row.SubItems[0].Text);
                Assert.Equal(CloudUploaderManager.Resources.CloudUploaderManagerResource.GetString("STR_CU_DES_STARTERROR"), row.SubItems[1].Text);
                Assert.Equal("0/2", row.SubItems[2].Text);
                Assert.Equal("2024-05-06 07:08:09", row.SubItems[3].Text);

                Job job = JobManager.FindJob("J1");
                form.OnBeginProcessFile("J1", 0, "a.txt");
                Assert.Contains("a.txt", row.SubItems[1].Text);
                Assert.Equal(row.SubItems[1].Text, job.JobStatusString);
                // The item is marked succeeded before the end is reported, and the progress column
                // then reads 1/2.
                job.Info.UploadedItems.Items["a.txt"].Code = StatusCode.Upload_Succed;
                form.OnEndProcessFile("J1", 0, "a.txt", new JobProcessResult { Code = JobProcessResultCode.Success });
                Assert.Equal("1/2", row.SubItems[2].Text);
                // A failed logon puts its description at the end of the job's status string.
                form.OnEndLogOn("J1", new JobProcessResult { Code = JobProcessResultCode.Fail, Description = "denied" });
                Assert.EndsWith("denied", job.JobStatusString);

                // Removing the job both drops its row and deletes its folder under jobs.
                JobManager.RemoveJob("J1");
                Assert.Null(form.JobList.Items["J1"]);
                Assert.False(Directory.Exists(Path.Combine(appDir, "jobs", "J1")));
            }
        }

        [Fact]
        public void AJobWhoseConnectorIsMissingEndsIdleAndFailed()
        {
            string appDir;
            Entry entry = Host.Start(out appDir, dir => Host.WriteJob(dir, "J1", "NO-SUCH-CONNECTOR", new[] { "a.txt" }));
            entry.StartJob("J1");
            // StartJob returns before the job has finished, so the test waits up to 5 seconds for
            // processing to stop before it reads the result.
            Host.WaitUntil(() => !entry.IsJobProcessing("J1"), 5);
            Assert.Equal(JobResultCode.Failed, entry.GetJobResultCode("J1"));
        }

        [Fact]
        public void SetLanguageSwitchesTheDialogTexts()
        {
            string appDir;
            Entry entry = Host.Start(out appDir);
            // Language is process-wide, so it is restored in finally to keep other tests from
            // inheriting it.
            string old = ResourceBase.Language;
            try
            {
                entry.SetLanguage("en-us");
                entry.CreateUploaderDialog();
                entry.ShowUploaderDialog();
                Form form = Application.OpenForms["MainForm"];
                Assert.Equal("Cloud Uploader", form.Text);
                Assert.Equal("Progress", ((MainForm)form).JobList.Columns[2].Text);
                // Hiding only makes the form invisible. Showing it again after switching to de-de
                // re-reads the column texts.
                entry.HideUploaderDialog();
                Assert.False(form.Visible);
                entry.SetLanguage("de-de");
                entry.ShowUploaderDialog();
                Assert.Equal("Fortschritt", ((MainForm)form).JobList.Columns[2].Text);
                // Installed culture names come mixed-case and with the region.
                ResourceBase.Language = "de-DE";
                Assert.Equal("Fortschritt", CloudUploaderManager.Resources.CloudUploaderManagerResource.GetString("STR_CU_LV_PROC"));
                ResourceBase.Language = "ja-JP";
                Assert.Equal("進行状況", CloudUploaderManager.Resources.CloudUploaderManagerResource.GetString("STR_CU_LV_PROC"));
                // Close leaves the form hidden but not disposed, so the test disposes it itself.
                form.Close();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);
                form.Dispose();
            }
            finally { ResourceBase.Language = old; }
        }
    }
}

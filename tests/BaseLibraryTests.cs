/*
 * Tests the base library through its public calls: ScriptIO ini files, DestinationInfo and
 * WorkItems files, ConnectorWorker upload runs, SettingBase password saving and the localized
 * string table. Files are written under directories from Fixtures.NewDir, and
 * Fixtures.WriteWorkItems writes a work-items file listing given paths at one status.
 * ConnectorWorker runs against ScriptedOperation, a fake whose outcome per file, logon result and
 * mid-upload hook each test sets. ServiceManager's log service and job observer are registered in
 * the test class constructors, which xUnit runs before every test. RecordingObserver keeps the
 * worker's notifications so the tests can check them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CloudUploaderBase;
using CloudUploaderBase.Resources;
using Xunit;

namespace Tests
{
    public class ScriptIOTests
    {
        [Fact]
        public void SavedValuesReadBackBySectionAndType()
        {
            string file = Path.Combine(Fixtures.NewDir(), "a.ini");
            ScriptIO io = new ScriptIO();
            // Name is set before SetDefaultSection("Other"), so it belongs to the first section.
            // The read-back asks for "name" and gets "My Dest", so the test expects keys matched
            // without regard to case and values trimmed.
            io.SetStringValue("Name", " My Dest ");
            io.SetDefaultSection("Other");
            io.SetIntValue("Count", 42);
            // 5000000000 is above int.MaxValue (2147483647), so only the 64-bit setter and getter
            // can carry it.
            io.SetInt64Value("Big", 5000000000L);
            io.SetBoolValue("On", true);
            Assert.True(io.Save(file));

            ScriptIO read = new ScriptIO();
            Assert.True(read.Load(file));
            Assert.Equal("My Dest", read.GetStringValue("name"));
            // The section was saved as "Other" and is read here as "OTHER", so section names are
            // expected to match without regard to case.
            read.SetDefaultSection("OTHER");
            Assert.Equal(42, read.GetIntValue("Count"));
            Assert.Equal(5000000000L, read.GetInt64Value("Big"));
            Assert.True(read.GetBoolValue("On"));
        }

        [Fact]
        public void ParsingSkipsStrayLinesAndTrimsCrLf()
        {
            string file = Path.Combine(Fixtures.NewDir(), "b.ini");
            // Each line tests one parsing case: a key ahead of any section header, a header with
            // spaces inside its brackets, a line with no '=', a line that starts with '=', a value
            // that itself holds '=', a repeated key and an upper-case boolean.
            File.WriteAllText(file, "orphan = 1\r\n[ general ]\r\nnoequals\r\n=lead\r\nkey = a = b \r\nkey = second\r\nflag = TRUE\r\n");
            ScriptIO io = new ScriptIO();
            Assert.True(io.Load(file));
            // The key that came before any header is expected to read as an empty string, the same
            // as an absent key.
            Assert.Equal("", io.GetStringValue("orphan"));
            // The key and value are split at the first '=' only, and the repeated "key = second"
            // is expected not to replace the first value.
            Assert.Equal("a = b", io.GetStringValue("KEY"));
            Assert.True(io.GetBoolValue("flag"));
            Assert.False(io.GetBoolValue("missing"));
            // An absent key gives "" as a string and false as a bool, but the int getter is
            // expected to throw FormatException, which fits parsing the empty string.
            Assert.Throws<FormatException>(() => io.GetIntValue("missing"));
            // Loading a file that does not exist returns false. The next line checks that the
            // values from the earlier successful Load are still there.
            Assert.False(io.Load(file + ".none"));
            Assert.Equal("a = b", io.GetStringValue("key"));
        }
    }

    public class DestinationInfoTests
    {
        [Fact]
        public void SaveThenLoadKeepsNameIdsAndConnector()
        {
            string file = Path.Combine(Fixtures.NewDir(), "destination.info");
            DestinationInfo info = new DestinationInfo { Name = "Office", ID = "D1", ConnectorID = "WEBDAV" };
            Assert.True(info.Save(file));
            DestinationInfo read = new DestinationInfo();
            Assert.True(read.Load(file));
            Assert.Equal("Office", read.Name);
            Assert.Equal("D1", read.ID);
            Assert.Equal("WEBDAV", read.ConnectorID);
            Assert.False(new DestinationInfo().Load(file + "x"));
        }
    }

    public class WorkItemsTests
    {
        /// <summary>
        /// This registers a logger with ServiceManager before each test, since xUnit builds a new
        /// instance of the class for every test.
        /// </summary>
        public WorkItemsTests() { ServiceManager.RegisterLogService(new NullLogger()); }

        [Fact]
        public void LoadReadsGeneralAndItemsAndUpdatesWriteTheFile()
        {
            string dir = Fixtures.NewDir();
            string file = Fixtures.WriteWorkItems(dir, new[] { @"C:\Data\A.txt", @"C:\Data\b.txt" }, StatusCode.UnHandled);
            WorkItems items = new WorkItems();
            Assert.True(items.Load(file));
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), items.CreationTime);
            Assert.Equal("tester", items.CreationUser);
            // The test expects keys to be looked up without regard to case, while Keys still holds
            // the path as it was written.
            Assert.True(items.Items.ContainsKey(@"c:\data\a.txt"));
            Assert.Contains(@"C:\Data\A.txt", items.Items.Keys);
            Assert.Equal(0, items.CompleteCount);

            // UpdateStatus finds "A.TXT" in any case and returns false for a path that is not
            // listed. The results are checked by loading a second WorkItems from the same file, so
            // each update is expected to be written to disk when it is made.
            Assert.True(items.UpdateStatus(@"C:\DATA\A.TXT", new FileStatus { Code = StatusCode.Upload_Succed, Error = "ok" }));
            Assert.False(items.UpdateStatus(@"C:\none.txt", new FileStatus { Code = StatusCode.Upload_Failed, Error = "" }));
            Assert.True(items.UpdateLastError("broken"));

            WorkItems again = new WorkItems();
            Assert.True(again.Load(file));
            Assert.Equal(StatusCode.Upload_Succed, again.Items[@"c:\data\a.txt"].Code);
            Assert.Equal("ok", again.Items[@"c:\data\a.txt"].Error);
            Assert.Equal("broken", again.LastError);
            // Only A.txt now counts as succeeded, so CompleteCount is 1 and TotalCount is 2.
            Assert.Equal(1, again.CompleteCount);
            Assert.Equal(2, again.TotalCount);
        }

        [Fact]
        public void BadFilesFailToLoadAndUpdatesBeforeLoadFail()
        {
            string dir = Fixtures.NewDir();
            string file = Path.Combine(dir, "workitems.xml");
            // The file has a general section but no items. Load is expected to fail on it, and a
            // WorkItems that failed to load must refuse UpdateLastError.
            File.WriteAllText(file, "<workitems><general><creation_time>06/05/2024</creation_time></general></workitems>");
            WorkItems items = new WorkItems();
            Assert.False(items.Load(file));
            Assert.False(items.UpdateLastError("x"));
            Assert.False(new WorkItems().Load(Path.Combine(dir, "missing.xml")));
        }
    }

    /// <summary>An operation whose outcome per file the test sets.</summary>
    class ScriptedOperation : IConnectorOperation
    {
        public IConnector Connector { get; set; }
        /// <summary>
        /// This is the result Logon reports. A value other than Success comes with the description
        /// "bad logon", which the worker is expected to copy to LastError.
        /// </summary>
        public ConnectorResultCode LogonResult = ConnectorResultCode.Success;
        public readonly HashSet<string> Failing = new HashSet<string>();
        public readonly List<string> Uploaded = new List<string>();
        /// <summary>
        /// This hook runs inside UploadOneFile before the result is set. A test can use it to call
        /// Stop or to throw while an upload is still in progress.
        /// </summary>
        public Action<string> DuringUpload;

        public void Logon(out ConnectorResult result)
        {
            result = new ConnectorResult { Result = LogonResult, Description = LogonResult == ConnectorResultCode.Success ? "" : "bad logon" };
        }
        public void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result)
        {
            directory = new ApplicationDirectory();
            result = new ConnectorResult { Result = ConnectorResultCode.Success };
        }
        public void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result)
        {
            result = new ConnectorResult { Result = ConnectorResultCode.Success };
        }
        public void UploadOneFile(string filePath, string folderName, out ConnectorResult result)
        {
            Uploaded.Add(filePath);
            if (DuringUpload != null) DuringUpload(filePath);
            bool fail = Failing.Contains(filePath);
            result = new ConnectorResult { Result = fail ? ConnectorResultCode.Failed : ConnectorResultCode.Success, Description = fail ? "upload failed" : "" };
        }
    }

    public class ConnectorWorkerTests
    {
        /// <summary>
        /// A new observer is made and registered with each test instance, so Calls and LastResult
        /// hold only that test's notifications.
        /// </summary>
        readonly RecordingObserver _observer = new RecordingObserver();

        public ConnectorWorkerTests()
        {
            ServiceManager.RegisterLogService(new NullLogger());
            ServiceManager.RegisterJobObserver(_observer);
        }

        static JobInfo Job(string[] files, StatusCode status)
        {
            JobInfo info = new JobInfo { ID = "J1" };
            // Job loads UploadedItems from a fresh work-items file in which every file has the
            // given status. It asserts that the load succeeded, so a bad fixture fails here and
            // not later in the test.
            Assert.True(info.UploadedItems.Load(Fixtures.WriteWorkItems(Fixtures.NewDir(), files, status)));
            return info;
        }

        [Fact]
        public void SkipsFilesAlreadySentAndUploadsTheRest()
        {
            JobInfo info = Job(new[] { "a", "b" }, StatusCode.UnHandled);
            // Marking "a" as already succeeded is expected to make the worker skip it, so only "b"
            // reaches UploadOneFile.
            info.UploadedItems.Items["a"].Code = StatusCode.Upload_Succed;
            ScriptedOperation op = new ScriptedOperation();
            ConnectorResultCode code = new ConnectorWorker(op).PerformUploadJob(ref info, "folder");
            Assert.Equal(ConnectorResultCode.Success, code);
            Assert.Equal(new[] { "b" }, op.Uploaded.ToArray());
            Assert.Equal(StatusCode.Upload_Succed, info.UploadedItems.Items["b"].Code);
            Assert.Contains("endfile 1 Success", _observer.Calls);
            Assert.Equal(JobProcessResultCode.Success, _observer.LastResult.Code);
        }

        [Fact]
        public void StopsAtTheFirstFailureAndRecordsIt()
        {
            JobInfo info = Job(new[] { "a", "b", "c" }, StatusCode.UnHandled);
            ScriptedOperation op = new ScriptedOperation();
            op.Failing.Add("b");
            ConnectorResultCode code = new ConnectorWorker(op).PerformUploadJob(ref info, "folder");
            Assert.Equal(ConnectorResultCode.Failed, code);
            // "b" shows up in Uploaded because the call was made before it failed. "c" is absent
            // because the worker is expected to stop after the first failure.
            Assert.Equal(new[] { "a", "b" }, op.Uploaded.ToArray());
            Assert.Equal(StatusCode.Upload_Failed, info.UploadedItems.Items["b"].Code);
            Assert.Equal("upload failed", info.UploadedItems.LastError);
            Assert.Equal(JobProcessResultCode.Fail, _observer.LastResult.Code);
        }

        [Fact]
        public void FailedLogonSendsNothing()
        {
            JobInfo info = Job(new[] { "a" }, StatusCode.UnHandled);
            ScriptedOperation op = new ScriptedOperation { LogonResult = ConnectorResultCode.Failed };
            // A failed logon must send nothing and carry the logon description into LastError.
            Assert.Equal(ConnectorResultCode.Failed, new ConnectorWorker(op).PerformUploadJob(ref info, ""));
            Assert.Empty(op.Uploaded);
            Assert.Equal("bad logon", info.UploadedItems.LastError);
        }

        [Fact]
        public void StopRequestAbortsBeforeTheNextFile()
        {
            JobInfo info = Job(new[] { "a", "b", "c" }, StatusCode.UnHandled);
            ScriptedOperation op = new ScriptedOperation();
            ConnectorWorker worker = new ConnectorWorker(op);
            // Stop is called while "a" is uploading. "a" still finishes, and the worker is
            // expected to check for the request before "b" and return Abort.
            op.DuringUpload = f => { if (f == "a") worker.Stop(); };
            Assert.Equal(ConnectorResultCode.Abort, worker.PerformUploadJob(ref info, ""));
            Assert.Equal(new[] { "a" }, op.Uploaded.ToArray());
            Assert.Equal(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser), info.UploadedItems.LastError);
            Assert.Equal(JobProcessResultCode.Abort, _observer.LastResult.Code);
            Assert.False(worker.IsWorking);
        }

        [Fact]
        public void AnExceptionFromAnUploadEndsTheJobFailedWithItsMessage()
        {
            JobInfo info = Job(new[] { "a", "b" }, StatusCode.UnHandled);
            ScriptedOperation op = new ScriptedOperation();
            // The IOException is thrown out of UploadOneFile. The worker is expected to catch it,
            // end the job as Failed and store the exception message as LastError.
            op.DuringUpload = f => { if (f == "b") throw new IOException("network down"); };
            Assert.Equal(ConnectorResultCode.Failed, new ConnectorWorker(op).PerformUploadJob(ref info, ""));
            Assert.Equal("network down", info.UploadedItems.LastError);
            Assert.Equal(JobProcessResultCode.Fail, _observer.LastResult.Code);
        }

        [Fact]
        public void ACallWhileAJobRunsIsRefusedAndLeavesThatJobAlone()
        {
            JobInfo info = Job(new[] { "a", "b" }, StatusCode.UnHandled);
            JobInfo other = Job(new[] { "c" }, StatusCode.UnHandled);
            other.ID = "J2";
            ScriptedOperation op = new ScriptedOperation();
            ConnectorWorker worker = new ConnectorWorker(op);
            // This hook calls the worker again while the first job is still running. The inner
            // call must return Failed and leave IsWorking true, and no file of "other" is
            // uploaded.
            op.DuringUpload = f =>
            {
                if (f != "a") return;
                worker.Stop();
                Assert.Equal(ConnectorResultCode.Failed, worker.PerformUploadJob(ref other, ""));
                Assert.True(worker.IsWorking);
            };
            Assert.Equal(ConnectorResultCode.Abort, worker.PerformUploadJob(ref info, ""));
            Assert.Equal(new[] { "a" }, op.Uploaded.ToArray());
            // Only the outer job produces an "end " notification, which shows the refused inner
            // call sent none.
            Assert.Equal(1, _observer.Calls.FindAll(c => c.StartsWith("end ")).Count);
        }
    }

    public class SettingBaseTests
    {
        [Fact]
        public void SaveLeavesThePasswordsPlainSoASecondSaveReadsBack()
        {
            string appDir;
            // Host.Start gives the application directory through its out parameter, and the
            // settings file is placed there.
            Host.Start(out appDir);
            string file = Path.Combine(appDir, "settings.xml");
            SettingBase setting = new SettingBase();
            setting.Account.Password = "s3cret";
            setting.Proxy.Password = "pr0xy";
            Assert.True(setting.Save(file));
            // After Save the in-memory password must still be plain. If Save left it encoded, the
            // second Save would encode it again and Load would not give back "s3cret".
            Assert.Equal("s3cret", setting.Account.Password);
            Assert.True(setting.Save(file));
            // The file must not hold the password as plain text, yet Load must restore both the
            // account and the proxy password.
            Assert.DoesNotContain("s3cret", File.ReadAllText(file));
            SettingBase read = new SettingBase();
            Assert.True(read.Load(file));
            Assert.Equal("s3cret", read.Account.Password);
            Assert.Equal("pr0xy", read.Proxy.Password);
        }
    }

    public class StringTableTests
    {
        [Fact]
        public void LookupFollowsTheLanguageAndFallsBackToTheKey()
        {
            // Language is static and shared by all tests, so it is restored in the finally block.
            string old = ResourceBase.Language;
            try
            {
                ResourceBase.Language = "EN-US";
                Assert.Equal("Error", CloudUploaderBaseResource.GetString("ErrorTitle"));
                Assert.Equal("The destination name cannot be empty.", CloudUploaderBaseResource.GetString("ErrorEmptyDestName"));
                // "de-AT" is expected to reach the German text. An unknown key is expected to
                // return the key itself.
                ResourceBase.Language = "de-AT";
                Assert.Equal("Fehler", CloudUploaderBaseResource.GetString("ErrorTitle"));
                Assert.Equal("NoSuchKey", CloudUploaderBaseResource.GetString("NoSuchKey"));
                // A language with no table of its own is expected to fall back to the English
                // text.
                ResourceBase.Language = "xx-YY";
                Assert.Equal("Warning", CloudUploaderBaseResource.GetString("WarnTitle"));
                // The full name of a language whose table is keyed by its bare code reaches it too.
                ResourceBase.Language = "ja-JP";
                Assert.Equal("保存先の名前を空にすることはできません。", CloudUploaderBaseResource.GetString("ErrorEmptyDestName"));
            }
            finally { ResourceBase.Language = old; }
        }
    }
}

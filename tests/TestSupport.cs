/*
 * Holds the test helpers. RecordingObserver records observer calls as short strings, NullLogger
 * discards messages, and Fixtures makes temporary folders and workitems.xml files. Repo finds the
 * checkout root, picks loopback ports, runs processes and copies built plugins. Dialogs drives
 * modal forms from a Windows Forms timer. ConnectorTests gives a connector's test class an
 * initialized app folder holding that plugin and an existing job, and StandInService launches a
 * helper program under mono. The assembly attribute turns off parallel test runs, so tests never
 * overlap on process-wide state such as ServiceManager, ResourceBase.Language and
 * Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CloudUploaderBase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Records what the worker and the managers report, for assertions.</summary>
    public class RecordingObserver : IJobObserver
    {
        /// <summary>
        /// Entries are short strings, for example "endfile 0 Success", so a test can compare the
        /// whole sequence of calls.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Only OnEndProcessJob sets this, so it holds the most recent job's final result.
        /// </summary>
        public JobProcessResult LastResult;
        /// <summary>
        /// Appends happen under a lock on the list itself, so calls arriving on different threads
        /// each add their entry whole.
        /// </summary>
        void Add(string s) { lock (Calls) Calls.Add(s); }
        public void OnAddJob(string id) { Add("add " + id); }
        public void OnNewJob(string id) { Add("new " + id); }
        public void OnRemoveJob(string id) { Add("remove " + id); }
        public void OnBeginProcessJob(string id) { Add("begin " + id); }
        public void OnBeginLogOn(string id) { Add("logon " + id); }
        /// <summary>
        /// Records only the result code. The job id, like the file name in the file calls, is not
        /// kept.
        /// </summary>
        public void OnEndLogOn(string id, JobProcessResult r) { Add("endlogon " + r.Code); }
        public void OnBeginProcessFile(string id, int i, string f) { Add("file " + i); }
        public void OnEndProcessFile(string id, int i, string f, JobProcessResult r) { Add("endfile " + i + " " + r.Code); }
        public void OnEndProcessJob(string id, JobProcessResult r) { LastResult = r; Add("end " + r.Code); }
    }

    public class NullLogger : ILogger
    {
        public void WriteMessage(string sMsg) { }
    }

    public static class Fixtures
    {
        public static string NewDir()
        {
            // The "N" format gives 32 hex digits without dashes. Every folder sits under the temp
            // folder's cu-tests directory and is not deleted here.
            string dir = Path.Combine(Path.GetTempPath(), "cu-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a workitems.xml listing the files, each with the given status.</summary>
        public static string WriteWorkItems(string dir, string[] files, StatusCode status)
        {
            StringBuilder sb = new StringBuilder();
            // The fixed creation time and the "tester" user are what the dialog test reads back
            // from the job's row.
            sb.Append("<workitems><general><creation_time>2024-05-06 07:08:09</creation_time>");
            sb.Append("<creation_user>tester</creation_user><lasterror></lasterror></general><items>");
            foreach (string f in files)
                sb.AppendFormat("<item path=\"{0}\"><status>{1}</status><error></error></item>", f, (int)status);
            sb.Append("</items></workitems>");
            // The file is always named workitems.xml inside dir, so a second call overwrites the
            // first.
            string path = Path.Combine(dir, "workitems.xml");
            File.WriteAllText(path, sb.ToString());
            return path;
        }
    }
}

namespace Tests
{
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;

    public static class Repo
    {
        /// <summary>The checkout's root folder, found above the test assembly.</summary>
        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test assembly's folder until one contains CloudUploader.slnx.
                // TrimEnd is needed because BaseDirectory ends with a separator, and
                // GetDirectoryName of a path with a trailing separator returns that same folder.
                while (!File.Exists(Path.Combine(dir, "CloudUploader.slnx")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. The listener is stopped so the
            // port can be used by whatever the caller starts.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                // Standard output and standard error are joined, so a nonzero exit code fails the
                // assert with everything the process printed.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, output);
                return output;
            }
        }

        /// <summary>Copies one built connector's folder into the app's plugins folder.</summary>
        public static void InstallPlugin(string appDir, string name)
        {
            // The source is bin/plugins/name under the checkout root. Only top-level files are
            // copied, and existing ones are overwritten.
            string from = Path.Combine(Root, "bin", "plugins", name);
            string to = Path.Combine(appDir, "plugins", name);
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }
    }

    public static class Dialogs
    {
        /// <summary>
        /// Runs step on the form's thread every 50 ms, while a modal dialog pumps messages, until
        /// it returns true.
        /// </summary>
        public static void WhileModal(Func<bool> step)
        {
            // A Windows Forms timer ticks on the thread pumping messages, so it keeps firing
            // inside a modal dialog's message loop. WhileModal returns at once and must be called
            // before the modal call starts.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                bool done;
                // An exception from step, such as a failed assert, is caught here.
                try { done = step(); }
                catch
                {
                    // Closing every dialog ends the modal call, so the test fails instead of hanging.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.Close();
                    done = true;
                }
                // The timer stops for good once step returns true or throws.
                if (done) { timer.Stop(); timer.Dispose(); }
            };
            timer.Start();
        }

        public static Form Open(string name)
        {
            // Returns null when no visible form has that Name, so callers can poll until the
            // dialog shows.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls as well. The indexer throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}

namespace Tests
{
    using CloudUploaderManager;

    /// <summary>
    /// An app folder with one connector installed (and its const.ini, if given), initialized
    /// through Entry, and jobs run through Entry as the host runs them.
    /// </summary>
    public abstract class ConnectorTests
    {
        protected readonly Entry Entry;
        protected readonly string AppDir;
        protected readonly string ConnectorId;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own app folder and
        /// Entry.
        /// </summary>
        protected ConnectorTests(string plugin, string connectorId, string constIni)
        {
            ConnectorId = connectorId;
            Entry = Host.Start(out AppDir, dir =>
            {
                Repo.InstallPlugin(dir, plugin);
                // When constIni is null, no const.ini is written.
                if (constIni != null)
                    File.WriteAllText(Path.Combine(dir, "plugins", plugin, "const.ini"), constIni);
                // The OLD job exists before Initialize, so tests can check that an existing job is
                // bound to the installed connector.
                Host.WriteJob(dir, "OLD", connectorId, new[] { "old.txt" });
            });
        }

        protected static string Encoded(string password)
        {
            // The encoded string is escaped because it goes into the text of a settings XML
            // element.
            return System.Security.SecurityElement.Escape(CloudUploaderBase.ServiceManager.GetSecurityService().EncodeString(password));
        }

        protected string LocalFile(string name, string text)
        {
            string path = Path.Combine(AppDir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The job is written after Initialize has run. CreateUploaderDialog comes before StartJob,
        /// and the wait uses WaitUntil's 30-second default.
        /// </summary>
        protected JobResultCode RunJob(string jobId, string settings, params string[] files)
        {
            Host.WriteJob(AppDir, jobId, ConnectorId, files, settings);
            Entry.CreateUploaderDialog();
            Entry.StartJob(jobId);
            Host.WaitUntil(() => !Entry.IsJobProcessing(jobId));
            return Entry.GetJobResultCode(jobId);
        }
    }
}

namespace Tests
{
    using System.Diagnostics;

    /// <summary>A stand-in service from stubs/ run on a free loopback port: EXE PORT DIR ARGS.</summary>
    public abstract class StandInService : IDisposable
    {
        /// <summary>
        /// Each instance gets its own new folder, which is passed to the program as its directory
        /// argument.
        /// </summary>
        public readonly string Dir = Fixtures.NewDir();
        public readonly string Url;
        readonly Process _process;

        protected StandInService(string exe, string args)
        {
            int port = Repo.FreePort();
            Url = "http://127.0.0.1:" + port;
            // Runs "mono EXE PORT DIR ARGS" with the executable and folder quoted. args is
            // appended as is.
            _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3}",
                Path.Combine(Repo.Root, "bin", "stubs", exe), port, Dir, args)) { UseShellExecute = false, RedirectStandardOutput = true });
            // The service prints one line once it listens.
            _process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The process is killed; Dir is left on disk.
            _process.Kill();
        }
    }
}

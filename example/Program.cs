/*
 * Makes APP_DIR/destinations, jobs and plugins, copies the connectors built beside the executable
 * into APP_DIR/plugins, and initializes Entry with those absolute folders, the product key
 * (args[1]) and the product catalog (args[2]). A hidden control gets its window handle on the main
 * thread, and Application.Run keeps that thread pumping messages. A background thread reads
 * standard input and passes each command to Perform through Control.Invoke, so Entry is only ever
 * called on the main thread. MakeJob writes a job folder that a later "start" command can name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CloudUploaderManager;

namespace ExampleHost
{
    /// <summary>
    /// Does the host program's part: lays out an app folder, initializes Entry and performs typed
    /// commands through it. The Windows Forms message loop runs on the main thread, and each
    /// command read from standard input is run there.
    /// </summary>
    public static class Program
    {
        static Entry _entry = new Entry();
        static string _appDir;
        static Control _ui;

        [STAThread]
        public static int Main(string[] args)
        {
            // With fewer than three arguments the program prints the usage line and exits with 2
            // before it creates any folder.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: ExampleHost.exe APP_DIR PRODUCT_KEY PRODUCT_CATALOG");
                return 2;
            }
            // The full path keeps every folder given to Entry absolute, whatever the working
            // directory is.
            _appDir = Path.GetFullPath(args[0]);
            string plugins = Path.Combine(_appDir, "plugins");
            foreach (string dir in new string[] { "destinations", "jobs", "plugins" })
                Directory.CreateDirectory(Path.Combine(_appDir, dir));
            // Each built connector sits in its own folder beside this program.
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins");
            // The copy overwrites files that are already there, so a rerun refreshes the plugins;
            // if nothing is built beside the program, the plugins folder keeps what it had.
            if (Directory.Exists(built))
                CopyTree(built, plugins);

            _entry.Initialize(_appDir, Path.Combine(_appDir, "destinations"), Path.Combine(_appDir, "jobs"), plugins, args[1], args[2]);
            Application.EnableVisualStyles();
            _ui = new Control();
            _ui.CreateControl();
            // Reading Handle makes sure the window handle exists on this thread; Invoke from the
            // reader thread needs that handle, and it runs the delegate on the thread that created
            // it.
            IntPtr handle = _ui.Handle;
            // The uploader dialog observes the jobs, so a host creates it before any job starts.
            _entry.CreateUploaderDialog();
            Thread reader = new Thread(ReadCommands);
            // As a background thread the reader does not keep the process alive after the message
            // loop has ended.
            reader.IsBackground = true;
            reader.Start();
            // Runs with no form until Application.ExitThread is called on this thread, which
            // ReadCommands requests on quit or at the end of input.
            Application.Run();
            return 0;
        }

        /// <summary>
        /// Recursive copy that overwrites existing files, for example plugins/BoxNet/a.dll becomes
        /// APP_DIR/plugins/BoxNet/a.dll.
        /// </summary>
        static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        static void ReadCommands()
        {
            Console.WriteLine("ready; type help for the commands");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Runs of spaces give no empty words, so "  start   J1 " gives ["start", "J1"].
                // There is no quoting, so a file path that holds a space cannot be passed.
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // "quit" is handled here on the reader thread and never reaches Perform.
                if (words[0] == "quit")
                    break;
                // Invoke blocks until Perform returns on the main thread, so commands run one at a
                // time and in the order they were typed.
                string output = (string)_ui.Invoke(new Func<string[], string>(Perform), new object[] { words });
                Console.WriteLine(output);
            }
            // BeginInvoke leaves the reader free to finish. ExitThread then runs on the main
            // thread, so Application.Run returns and Main returns 0.
            _ui.BeginInvoke(new MethodInvoker(Application.ExitThread));
        }

        static string Perform(string[] w)
        {
            try
            {
                // A command with too few words throws IndexOutOfRangeException, and the catch
                // below turns it into "error: ...". A bare "start" is one such case.
                switch (w[0])
                {
                    case "types":
                        StringBuilder sb = new StringBuilder();
                        foreach (ConnectorTpype type in _entry.GetConnectorTypes())
                            sb.AppendLine(string.Format("{0}  {1}  {2}", type.ID, type.Name, type.Description));
                        return sb.ToString().TrimEnd();
                    case "lang":
                        _entry.SetLanguage(w[1]);
                        return "ok";
                    case "destinations":
                        // Every word after the first is taken as a name, so a bare "destinations"
                        // registers an empty list.
                        _entry.RegisterExistingDestination(new List<string>(w).GetRange(1, w.Length - 1));
                        return "ok";
                    case "create":
                        _entry.CreateUploaderDialog();
                        return "ok";
                    case "show":
                        _entry.ShowUploaderDialog();
                        return "ok";
                    case "hide":
                        _entry.HideUploaderDialog();
                        return "ok";
                    case "destination":
                        return _entry.ShowDestinationDialog(w[1], w[2], IntPtr.Zero) ? "saved" : "cancelled";
                    case "job":
                        // Files start at the fourth word, so "job J1 D1" writes a job that has no
                        // items.
                        MakeJob(w[1], w[2], new List<string>(w).GetRange(3, w.Length - 3));
                        return "ok";
                    case "start":
                        _entry.StartJob(w[1]);
                        return "ok";
                    case "stop":
                        _entry.StopJob(w[1]);
                        return "ok";
                    case "status":
                        return string.Format("processing={0} status={1} result={2}", _entry.IsJobProcessing(w[1]),
                            _entry.GetJobStatusString(w[1]), _entry.GetJobResultCode(w[1]));
                    // Any word not matched above, "help" included, gets the list of commands.
                    default:
                        return "commands: types | lang CODE | destinations NAME... | create | show | hide"
                            + " | destination CONNECTOR_ID DESTINATION_ID | job JOB_ID DESTINATION_ID FILE..."
                            + " | start JOB_ID | stop JOB_ID | status JOB_ID | quit";
                }
            }
            catch (Exception e)
            {
                return "error: " + e.Message;
            }
        }

        /// <summary>
        /// Writes jobs/JOB_ID with workitems.xml listing the files and the destination's settings.
        /// </summary>
        static void MakeJob(string jobId, string destinationId, List<string> files)
        {
            string dir = Path.Combine(Path.Combine(_appDir, "jobs"), jobId);
            Directory.CreateDirectory(dir);
            // Throws if destinations/DESTINATION_ID/settings.xml is missing, which Perform reports
            // as an error. The job folder has already been created by then.
            File.Copy(Path.Combine(Path.Combine(Path.Combine(_appDir, "destinations"), destinationId), "settings.xml"),
                Path.Combine(dir, "settings.xml"), true);
            StringBuilder sb = new StringBuilder();
            // Uses the local time. Each item starts with status 0 and an empty error, and paths
            // are made absolute against the host's working directory and XML-escaped.
            sb.AppendFormat("<workitems><general><creation_time>{0:yyyy-MM-dd HH:mm:ss}</creation_time>", DateTime.Now);
            sb.AppendFormat("<creation_user>{0}</creation_user><lasterror></lasterror></general><items>", Environment.UserName);
            foreach (string file in files)
                sb.AppendFormat("<item path=\"{0}\"><status>0</status><error></error></item>",
                    System.Security.SecurityElement.Escape(Path.GetFullPath(file)));
            sb.Append("</items></workitems>");
            File.WriteAllText(Path.Combine(dir, "workitems.xml"), sb.ToString());
        }
    }
}

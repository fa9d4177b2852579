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
        public readonly List<string> Calls = new List<string>();
        public JobProcessResult LastResult;
        void Add(string s) { lock (Calls) Calls.Add(s); }
        public void OnAddJob(string id) { Add("add " + id); }
        public void OnNewJob(string id) { Add("new " + id); }
        public void OnRemoveJob(string id) { Add("remove " + id); }
        public void OnBeginProcessJob(string id) { Add("begin " + id); }
        public void OnBeginLogOn(string id) { Add("logon " + id); }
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
            string dir = Path.Combine(Path.GetTempPath(), "cu-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a workitems.xml listing the files, each with the given status.</summary>
        public static string WriteWorkItems(string dir, string[] files, StatusCode status)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<workitems><general><creation_time>2024-05-06 07:08:09</creation_time>");
            sb.Append("<creation_user>tester</creation_user><lasterror></lasterror></general><items>");
            foreach (string f in files)
                sb.AppendFormat("<item path=\"{0}\"><status>{1}</status><error></error></item>", f, (int)status);
            sb.Append("</items></workitems>");
            string path = Path.Combine(dir, "workitems.xml");
            File.WriteAllText(path, sb.ToString());
            return path;
        }
    }
}

/*
 * Keeps the per-file upload state of one job, stored as an XML file, together with small result,
 * tree and text-lookup types around it. WorkItems.Load reads the general fields and each item's
 * path, status code and error into an in-memory dictionary, and records the file path.
 * UpdateLastError and UpdateStatus then reload that same file, edit one node and save it back, so
 * Load must succeed before either is useful. ResourceBase turns string IDs into text through a
 * registered fetcher, and ConnectorResult maps a connector outcome onto a job result.
 */
using System;
using System.Collections.Generic;
using System.Text;
 
namespace CloudUploaderBase {
    /// <summary>
    /// Looks up text through whichever IResoureceFetcher was last registered; with none registered,
    /// each lookup just returns the ID.
    /// </summary>
    public class ResourceBase
    {
        private IResoureceFetcher _fetcher;
        /// <summary>
        /// Static, so one value is shared by every instance; nothing in this class reads it.
        /// </summary>
        private static string _language;
        public static string Language
        {
            set
            {
                _language = value;
            }
            get
            {
                return _language;
            }
        }
        public void Register(IResoureceFetcher rcFecther)
        {
            _fetcher = rcFecther;
        }
        /// <summary>
        /// Asks the fetcher for a ResourceManager on every call and falls back to the ID itself
        /// when any step yields nothing: no fetcher, a null manager, a null or empty string, or an
        /// exception, which is swallowed. For example, GetString("X") with no entry for X returns
        /// "X".
        /// </summary>
        public string GetString(string ID)
        {
            try
            {
                if (_fetcher != null)
                {
                    System.Resources.ResourceManager resourceManager = _fetcher.FindResource();
                    if (resourceManager != null)
                    {
                        string Msg = resourceManager.GetString(ID);
                        if (string.IsNullOrEmpty(Msg))
                        {
                            return ID;
                        }
                        return Msg;
                    }
                }
            }
            catch
            {
            }
            return ID;
        }
    }

    public class ConnectorResult : System.EventArgs {
        private ConnectorResultCode _result;
        private string _description;

        /// <summary>
        /// A new result starts as Failed with an empty description, so a connector that never sets
        /// Result reports failure.
        /// </summary>
        public ConnectorResult()  {
            this.Result = ConnectorResultCode.Failed;
            this.Description = "";
        }

        public ConnectorResultCode Result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }

        public string Description {
            get {
                return _description;
            }
            set {
                _description = value;
            }
        }

        /// <summary>
        /// Maps the three connector codes one to one, with Failed becoming Fail, and copies
        /// Description. Any other Result value leaves Code as the new JobProcessResult set it.
        /// </summary>
        public JobProcessResult ConvertToJobResult() {

            JobProcessResult ret = new JobProcessResult();

            switch (this.Result) {
                case ConnectorResultCode.Success:
                    ret.Code = JobProcessResultCode.Success;
                    break;
                case ConnectorResultCode.Abort:
                    ret.Code = JobProcessResultCode.Abort;
                    break;
                case ConnectorResultCode.Failed:
                    ret.Code = JobProcessResultCode.Fail;
                    break;
            }

            ret.Description = this.Description;

            return ret;
        }
    }

    /// <summary>
    /// Node of a directory tree: each entry holds its own name and a list of children, which is
    /// empty at creation.
    /// </summary>
    public class ApplicationDirectory {
        public string Name;
        public List<ApplicationDirectory> SubDirectories;

        public ApplicationDirectory() {
            Name = "";
            SubDirectories = new List<ApplicationDirectory>();
        }
    }

    public class FileStatus {
        StatusCode _code;
        string _error;

        public StatusCode Code {
            get { 
                return _code; 
            }
            set {
                 _code = value; 
            }
        }

        public string Error {
            get { 
                return _error; 
            }
            set {
                 _error = value;
            }
        }
    }

    /// <summary>
    /// In-memory copy of one job file; _file links it to that file once Load has succeeded.
    /// </summary>
    public class WorkItems {
        private DateTime     _creationTime;
        private DateTime     _completionTime;
        private string       _creationUser;
        private string       _lastError;
        Dictionary<string, FileStatus> _items;

        public DateTime CreationTime {
            get {
                return _creationTime;
            }
            set {
                _creationTime = value;
            }
        }

        public DateTime CompletionTime {
            get {
                return _completionTime;
            }
            set {
                _completionTime = value;
            }
        }

        public string CreationUser {
            get {
                return _creationUser;
            }
            set {
                 _creationUser = value;
            }
        }

        public Dictionary<string, FileStatus> Items {
			get {
                return _items;
            }
            set {
                 _items = value;
            }
        }

        public string LastError {
            get {
                return _lastError;
            }
            set {
                 _lastError = value;
            }
        }

        /// <summary>
        /// Both times start at DateTime.MinValue. Items compares keys ignoring case, so "A.txt" and
        /// "a.txt" map to one entry.
        /// </summary>
        public WorkItems() {
            CreationTime  = new DateTime();
            CompletionTime  = new DateTime();
            Items = new Dictionary<string, FileStatus>(StringComparer.OrdinalIgnoreCase);
        }

		string _file;

        /// <summary>
        /// A missing node, a badly formatted date, a non-numeric status or a duplicate path throws
        /// inside the try, is logged, and makes Load return false. Items added before the throw
        /// stay in Items, and _file keeps its old value.
        /// </summary>
        public bool Load(string file) {
            try {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
				doc.Load(file);
                
				System.Xml.XmlNode node_creation_time = doc.SelectSingleNode("workitems/general/creation_time");
				// A null provider means the current culture is used; the text must match the
				// pattern exactly, with a 24-hour clock.
				CreationTime = DateTime.ParseExact(node_creation_time.InnerText, 
                    "yyyy-MM-dd HH:mm:ss", null);

                System.Xml.XmlNode node_creation_user = doc.SelectSingleNode("workitems/general/creation_user");
                CreationUser = node_creation_user.InnerText;

                System.Xml.XmlNode node_last_error = doc.SelectSingleNode("workitems/general/lasterror");
                LastError = node_last_error.InnerText;

				System.Xml.XmlNodeList nodes = doc.SelectNodes("workitems/items/item");

				// Items is not cleared first, so loading into an instance that already holds
				// entries adds to them.
				foreach (System.Xml.XmlNode node in nodes) {
                    string path = node.Attributes["path"].InnerText;
                    FileStatus file_status = new FileStatus();
                    file_status.Code = (StatusCode)int.Parse(node.SelectSingleNode("status").InnerText);
                    file_status.Error = node.SelectSingleNode("error").InnerText;
                    // Keys keep the path as written; Items ignores case in its lookups.
                    Items.Add(path, file_status);
				}

				// Set only after everything has parsed, so the Update methods write to the last
				// file that loaded fully.
				_file = file;
				return true;
			} catch (System.Exception ex) {
                ServiceManager.GetLogger().WriteMessage(string.Format("Failed to Load Job Data.({0}), Message{1} ", file, ex.Message));
				return false;
			}
        }

        /// <summary>
        /// Counts the entries whose status is Upload_Succed, recomputed on every read.
        /// </summary>
        public int CompleteCount {
            get {
                int count = 0;
                foreach (KeyValuePair<string, FileStatus> pair in Items) {
                    if (pair.Value.Code == StatusCode.Upload_Succed) {
                        count++;
                    }
                }
                return count;
            }
        }

        public int TotalCount {
            get {
                return Items.Count;
            }
        }

        public string UploadStatus {
            get {
                // An empty Items counts as success, since 0 equals 0. With 3 items of which 2
                // succeeded, the failure text is returned with LastError appended directly, with
                // no separator.
                if (CompleteCount == Items.Count) {
                    return Resources.CloudUploaderBaseResource.GetString("STR_UPLOADSUCCEED");
                } else {
                    return Resources.CloudUploaderBaseResource.GetString("STR_UPLOADFAILED") + this.LastError;
                }
            }
        }

        /// <summary>
        /// Reloads the file from disk instead of writing the in-memory state, so only the lasterror
        /// node changes. LastError is set before the save, so after a failed save the property
        /// already holds err while the file does not.
        /// </summary>
        public bool UpdateLastError(string err) {
            try {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                // _file is null until Load succeeds; in that case this throws and the method
                // returns false.
                doc.Load(_file);

                System.Xml.XmlNode node_lasterror = doc.SelectSingleNode("workitems/general/lasterror");
                node_lasterror.InnerText = err;

                this.LastError = err;

                doc.Save(_file);
                return true;
            } catch (System.Exception ex) {
                ServiceManager.GetLogger().WriteMessage(string.Format("Failed to update Job Last Error.({0}), Message{1} ", _file, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Edits only the first item node whose path matches, then saves at once. The Items
        /// dictionary keeps its old status, so CompleteCount reflects the change only after another
        /// Load.
        /// </summary>
        public bool UpdateStatus(string filePath, FileStatus status) {
            try {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(_file);

                System.Xml.XmlNodeList nodes = doc.SelectNodes("workitems/items/item");

                foreach (System.Xml.XmlNode node in nodes) {
                    string path = node.Attributes["path"].InnerText;
                    // Lower-casing both sides makes the path match case-insensitive.
                    if (string.Compare(filePath.ToLower(), path.ToLower()) == 0) {
                        node.SelectSingleNode("status").InnerText = ((int)status.Code).ToString();
                        node.SelectSingleNode("error").InnerText = status.Error;
                        doc.Save(_file);
                        return true;
                    }
                }

                // Reached when no item has the path; the file is not saved.
                ServiceManager.GetLogger().WriteMessage(string.Format("Could not find record from update Job Data.({0}) ", filePath));
                return false;
            } catch (System.Exception ex) {
                ServiceManager.GetLogger().WriteMessage(string.Format("Failed to update Job Data.({0}), Message{1} ", filePath, ex.Message));
                return false;
            }
        }
    }
}

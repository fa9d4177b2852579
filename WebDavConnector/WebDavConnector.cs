/*
 * Plugs WebDAV uploads into the host uploader. Initialize fills in identity, icon and limits from
 * resources, then lets an optional const.ini next to the assembly override the per-upload limit
 * and the connect timeout. Both dialog methods open the same form, in job mode or destination
 * mode, and point it at a settings.xml under the job or destination directory taken from
 * ServiceManager's configuration. StartJob loads that job's settings and builds an operation that
 * refers back to this connector. It hands the operation to the one worker this instance owns,
 * which StopJob also uses.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudUploaderBase;
using WebDav;

namespace WebDavConnector
{
    public class WebDavConnector : IConnector
    {
        #region IConnector Members

        /// <summary>
        /// Initialize copies this into Id. As a static field, it is the same for every instance.
        /// </summary>
        public static string ConnectorID = "0A4690A9-8080-446a-8A59-5B7B22EA4AF4";
        private string _id;
        private string _name;
        private string _description;
        private bool _generic;
        private Icon _icon;
        private long _limitationPerUpload;
        private int _connectTimeout;

        /// <summary>
        /// Created once per connector and shared by StartJob and StopJob. Each StartJob call
        /// assigns it a new Operation.
        /// </summary>
        private ConnectorWorker _worker;

        public WebDavConnector()
        {
            _worker = new ConnectorWorker();
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public bool Generic
        {
            get
            {
                return _generic;
            }
            set
            {
                _generic = value;
            }
        }

        public Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }

        public long LimitationPerUpload
        {
            get
            {
                return _limitationPerUpload;
            }
            set
            {
                _limitationPerUpload = value;
            }
        }

        public int ConnectTimeout
        {
            get
            {
                return _connectTimeout;
            }
            set
            {
                _connectTimeout = value;
            }
        }
        
        public bool Initialize()
        {
            Id = ConnectorID;
            Name = Resources.WebDavResource.GetString("STR_WEBDAV_TITLE");
            Description = Resources.WebDavResource.GetString("STR_WEBDAV_DES");
            Generic = true;
            Icon = Resources.Resources.icon;
            
            // These defaults stay when const.ini is missing or a key can't be read. 26214400 is 25
            // × 1024 × 1024.
            _limitationPerUpload = 26214400;
            _connectTimeout = -1;

            // Looks beside the executing assembly, not in the process's working directory.
            string fileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "const.ini");
            ScriptIO script = new ScriptIO();
            if (script.Load(fileName))
            {
                script.SetDefaultSection("general");
                // Each key has its own try block, so a failed LimitationPerUpload read still lets
                // ConnectTimeout load. A read that throws leaves the default in place.
                try
                {
                    _limitationPerUpload = script.GetInt64Value("LimitationPerUpload");
                }
                catch
                {}

                try
                {
                    _connectTimeout = script.GetIntValue("ConnectTimeout");
                }
                catch
                { }
            }

            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }
        #endregion

        public bool ShowJobConfigDialog(string jobId)
        {
            STR_WEBDAV_TITLE dialog = new STR_WEBDAV_TITLE();
            dialog.Mode = FormMode.JobConfigure;
            dialog.JobID = jobId;
            // This resolves to JobsDir/<jobId>/settings.xml, the same file StartJob loads.
            dialog.SettingFilePath = Path.Combine(Path.Combine(ServiceManager.GetConfiguration().JobsDir, jobId), "settings.xml");
            dialog.ShowDialog();
            dialog.Dispose();
            
            // Returns false whatever the dialog result was; the result of ShowDialog is not
            // checked.
            return false;
        }

        public ConnectorResultCode StartJob(ref JobInfo info)
        {
            WebDavOperation operation = new WebDavOperation();
            WebDavSetting setting = new WebDavSetting();
            // Settings are reloaded from disk on every start, so edits saved through the job
            // dialog apply to the next run.
            setting.Load(Path.Combine(Path.Combine(ServiceManager.GetConfiguration().JobsDir, info.ID), "settings.xml"));
            operation.Setting = setting;
            operation.Connector = this;
            _worker.Operation = operation;
            // The loaded setting's Directory is passed to the worker as the upload target.
            return _worker.PerformUploadJob(ref info, setting.Directory);
        }

        public bool StopJob(string jobId)
        {
            // Stops the shared worker whatever jobId is passed, and always reports false.
            _worker.Stop();
            return false;
        }

        public bool ShowSettingDialog(string settingId)
        {
            STR_WEBDAV_TITLE dialog = new STR_WEBDAV_TITLE();
            dialog.Mode = FormMode.DestinationConfigure;
            dialog.DestinationID = settingId;
            dialog.SettingFilePath = Path.Combine(Path.Combine(ServiceManager.GetConfiguration().DestinationDir, settingId), "settings.xml");
            dialog.DestinationFilePath = Path.Combine(Path.Combine(ServiceManager.GetConfiguration().DestinationDir, settingId), "destination.info");
            // Shown modally, owned by the host's ParentWnd. It counts as saved only when the form
            // closes with DialogResult.OK.
            bool saved = DialogResult.OK == dialog.ShowDialog(ServiceManager.GetConfiguration().ParentWnd);
            dialog.Dispose();
            return saved;
        }

        public IConnector Clone()
        {
            // The constructor gives the clone its own worker. Initialize is not run, so only the
            // values copied below carry over.
            WebDavConnector clone = new WebDavConnector();
            clone.Id = Id;
            clone.Name = Name;
            clone.Description = Description;
            clone.Generic = Generic;
            // Makes a separate Icon of the same size. Icon must already be set, for example by
            // Initialize; a null Icon throws here.
            clone.Icon = new Icon(Icon, Icon.Width, Icon.Height);
            clone.LimitationPerUpload = LimitationPerUpload;
            clone.ConnectTimeout= ConnectTimeout;
            return clone;
        }

        #endregion
    }
}

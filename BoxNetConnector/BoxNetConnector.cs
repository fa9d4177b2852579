/*
 * Builds the connector the manager loads. Initialize fills its display fields and reads two
 * overrides from const.ini: the per-upload size limit and the service address. The two dialog
 * methods open STR_BOXNET_TITLE on a job's or a destination's settings.xml. StartJob reloads that
 * same job settings.xml into a BoxNetSetting, wraps it in a BoxNetOperation and runs it on this
 * instance's ConnectorWorker. ServiceUrl is static, so the value read by any instance's Initialize
 * is the one every BoxNetOperation request uses.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudUploaderBase;
using BoxNetConnector.Resources;

namespace BoxNetConnector
{
    /// <summary>
    /// The Box connector that the manager loads: its dialogs make the settings, and jobs run
    /// through a ConnectorWorker over a BoxNetOperation.
    /// </summary>
    public class BoxNetConnector : IConnector
    {
        /// <summary>
        /// Static, so every instance shares it; Initialize copies it into Id.
        /// </summary>
        public static string ConnectorID = "5C3E8D52-6B0A-4F7E-9C41-2D8A7B1E0F36";

        /// <summary>
        /// The Box service's address, from const.ini beside this assembly (section general,
        /// ServiceUrl).
        /// </summary>
        public static string ServiceUrl = "https://www.box.net/api";

        /// <summary>
        /// Each connector instance has one worker. StartJob replaces its Operation on every call,
        /// and StopJob stops whatever it is running.
        /// </summary>
        private ConnectorWorker _worker = new ConnectorWorker();

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Generic { get; set; }
        public Icon Icon { get; set; }
        public long LimitationPerUpload { get; set; }

        public bool Initialize()
        {
            Id = ConnectorID;
            Name = BoxNetResource.GetString("STR_BOXNET_TITLE");
            Description = BoxNetResource.GetString("STR_BOXNET_DES");
            Generic = false;
            Icon = Properties.Resources.icon;
            // 25 MB unless const.ini says otherwise.
            LimitationPerUpload = 26214400;

            ScriptIO script = new ScriptIO();
            // When const.ini is missing or fails to load, both the size limit and the service
            // address keep their defaults.
            if (script.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "const.ini")))
            {
                script.SetDefaultSection("general");
                try
                {
                    // A missing or unparsable value throws here, and the empty catch keeps the
                    // 26214400-byte default (25 × 1048576).
                    LimitationPerUpload = script.GetInt64Value("LimitationPerUpload");
                }
                catch
                { }
                // An empty ServiceUrl entry leaves the built-in address in place.
                if (script.GetStringValue("ServiceUrl") != "")
                    ServiceUrl = script.GetStringValue("ServiceUrl");
            }
            // Always reports success, even when const.ini could not be read.
            return true;
        }

        public void Dispose()
        {
        }

        public bool ShowJobConfigDialog(string jobId)
        {
            STR_BOXNET_TITLE dialog = new STR_BOXNET_TITLE();
            dialog.Mode = FormMode.JobConfigure;
            dialog.JobID = jobId;
            // Job settings live at JobsDir\<jobId>\settings.xml, the same path StartJob loads.
            dialog.SettingFilePath = Path.Combine(Path.Combine(ServiceManager.GetConfiguration().JobsDir, jobId), "settings.xml");
            dialog.ShowDialog();
            dialog.Dispose();
            // Returns false whichever button closed the dialog.
            return false;
        }

        public ConnectorResultCode StartJob(ref JobInfo info)
        {
            BoxNetSetting setting = new BoxNetSetting();
            setting.Load(Path.Combine(Path.Combine(ServiceManager.GetConfiguration().JobsDir, info.ID), "settings.xml"));
            BoxNetOperation operation = new BoxNetOperation();
            operation.Setting = setting;
            // Connector lets the operation check file sizes against this instance's
            // LimitationPerUpload.
            operation.Connector = this;
            _worker.Operation = operation;
            // The UploadID saved by the settings dialog's folder browser is passed to the worker
            // together with the job.
            return _worker.PerformUploadJob(ref info, setting.UploadID);
        }

        public bool StopJob(string jobId)
        {
            _worker.Stop();
            return false;
        }

        public bool ShowSettingDialog(string settingId)
        {
            string dir = Path.Combine(ServiceManager.GetConfiguration().DestinationDir, settingId);
            STR_BOXNET_TITLE dialog = new STR_BOXNET_TITLE();
            dialog.Mode = FormMode.DestinationConfigure;
            dialog.DestinationID = settingId;
            dialog.SettingFilePath = Path.Combine(dir, "settings.xml");
            dialog.DestinationFilePath = Path.Combine(dir, "destination.info");
            // Only an OK result counts as saved, and the dialog is owned by the configured parent
            // window.
            bool saved = DialogResult.OK == dialog.ShowDialog(ServiceManager.GetConfiguration().ParentWnd);
            dialog.Dispose();
            return saved;
        }

        /// <summary>
        /// The clone has its own worker, so stopping one job leaves the others running.
        /// </summary>
        public IConnector Clone()
        {
            // The clone skips Initialize, so it does not reread const.ini; it copies the values
            // already read.
            BoxNetConnector clone = new BoxNetConnector();
            clone.Id = Id;
            clone.Name = Name;
            clone.Description = Description;
            clone.Generic = Generic;
            // Builds a new Icon object of the same size, so the clone does not hold this
            // instance's icon.
            clone.Icon = new Icon(Icon, Icon.Width, Icon.Height);
            clone.LimitationPerUpload = LimitationPerUpload;
            return clone;
        }
    }
}

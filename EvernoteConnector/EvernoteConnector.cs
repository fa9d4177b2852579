/*
 * Connects the uploader host to Evernote through IConnector. Initialize fills the identity fields
 * and reads the per-upload size limit from const.ini beside the assembly. The dialogs edit
 * settings.xml files under the host's job or destination directories. StartJob loads a job's
 * settings.xml, builds an EvernoteOperation that points back to this connector, and hands it to
 * the shared ConnectorWorker, which uploads into the setting's Directory. Initialize should run
 * before StartJob, because the operation's size check reads LimitationPerUpload and that field is
 * 0 until Initialize sets it.
 */
using System;
using System.Text;
using System.Drawing;
using CloudUploaderBase;

namespace EvernoteConnector
{
    public class EvernoteConnector : IConnector
    {
        /// <summary>
        /// Public, static and writable; Initialize copies its current value into Id, so a change
        /// made before Initialize shows up in every later connector.
        /// </summary>
        public static string ConnectorID = "B2D116E1-42B5-466e-B97C-B523D0A27153";
        private string _id;
        private string _name;
        private string _description;
        private bool _generic;
        private Icon _icon;
        private long _limitationPerUpload;
        /// <summary>
        /// Created once per connector in the constructor and reused by every StartJob, so StopJob
        /// stops whichever job this same worker is running; Clone gives each copy its own worker.
        /// </summary>
        ConnectorWorker _worker;
        public EvernoteConnector()
        {
            _worker = new ConnectorWorker();
        }

        #region IConnector Members

        public string Id
        {
            get { return _id; }
            set {_id = value; }
        }

        public string Name
        {
            get { return _name; }
            set {_name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool Generic
        {
            get { return _generic; }
            set { _generic = value; }
        }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public long LimitationPerUpload
        {
            get { return _limitationPerUpload; }
            set { _limitationPerUpload = value; }
        }

        //-------------------------------------------------------------------
        public bool Initialize()
        {
            Id = ConnectorID;
            Name = "Evernote";
            Description = Resources.EvernoteResource.GetString("STR_EVERNOTE_DES");
            Generic = false;
            Icon = Resources.Resources.icon;
            // Default of 1024 * 1024 * 10 = 10,485,760 bytes, kept only when const.ini cannot be
            // loaded.
            _limitationPerUpload = 1024 * 1024 * 10;

            // const.ini is looked up in the folder of the executing assembly, not in the current
            // working directory.
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "const.ini");
            ScriptIO scriptio = new ScriptIO();
            // When Load fails the 10 MB default stays; when it succeeds, the LimitationPerUpload
            // key of the "general" section replaces it.
            if (scriptio.Load(path))
            {
                scriptio.SetDefaultSection("general");
                _limitationPerUpload = scriptio.GetInt64Value("LimitationPerUpload");
            }

            return true;
        }
        //-------------------------------------------------------------------
        public void Dispose()
        {
        }

        //-------------------------------------------------------------------
        public bool ShowJobConfigDialog(string jobId)
        {
            STR_EVERNOTE_TITLE dialog = new STR_EVERNOTE_TITLE();
            dialog.Mode = FormMode.JobConfigure;
            dialog.JobID = jobId;
            // Same settings.xml path that StartJob later loads, so the job dialog and the upload
            // share one file per job id.
            dialog.SettingFilePath = System.IO.Path.Combine(System.IO.Path.Combine(ServiceManager.GetConfiguration().JobsDir, jobId), "settings.xml");
            // Shown without the host's parent window, and its result is ignored.
            dialog.ShowDialog();
            dialog.Dispose();

            //no need to save data structure
            return false;
        }
        //------------------------------------------------------------------
        public ConnectorResultCode StartJob(ref JobInfo info)
        {
            EvernoteOperation connIns = new EvernoteOperation();
            EvernoteSetting setIns = new EvernoteSetting();
            // Reads the file written by ShowJobConfigDialog for this job id.
            setIns.Load(System.IO.Path.Combine(System.IO.Path.Combine(ServiceManager.GetConfiguration().JobsDir, info.ID), "settings.xml"));

            connIns.Setting = setIns;
            // Back-reference that lets EvernoteOperation.CheckLocalFiles read this connector's
            // LimitationPerUpload.
            connIns.Connector = this;
            _worker.Operation = connIns;

            // The worker drives the operation's steps and may update info by reference; its result
            // code is returned unchanged.
            return _worker.PerformUploadJob(ref info, setIns.Directory);

        }
        //------------------------------------------------------------------
        public bool StopJob(string jobId)
        {
            //if task on progress
            _worker.Stop();

            //no need to save data structure
            return false;
        }
        //------------------------------------------------------------------
        public bool ShowSettingDialog(string settingId)
        {
            STR_EVERNOTE_TITLE dialog = new STR_EVERNOTE_TITLE();
            dialog.Mode = FormMode.DestinationConfigure;
            dialog.DestinationID = settingId;
            dialog.SettingFilePath = System.IO.Path.Combine(System.IO.Path.Combine(ServiceManager.GetConfiguration().DestinationDir, settingId), "settings.xml");
            // Each destination keeps two files in its own folder under DestinationDir:
            // settings.xml and destination.info.
            dialog.DestinationFilePath = System.IO.Path.Combine(System.IO.Path.Combine(ServiceManager.GetConfiguration().DestinationDir, settingId), "destination.info");
            // Modal over the host's parent window; only an OK close counts as saved and returns
            // true.
            bool saved = (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog(ServiceManager.GetConfiguration().ParentWnd));
            dialog.Dispose();
            return saved;
        }

        //------------------------------------------------------------------
        #endregion

        #region ICloneable Members

        //------------------------------------------------------------------
        public IConnector Clone()
        {
            EvernoteConnector newClone = new EvernoteConnector();
            newClone.Id = Id;
            newClone.Name = Name;
            newClone.Description = Description;
            // Copies the icon at its current size; Icon must be set (for example by Initialize),
            // or reading Icon.Width throws.
            newClone.Icon = new Icon(Icon, Icon.Width, Icon.Height);
            newClone.LimitationPerUpload = LimitationPerUpload;
            return newClone;
        }
        //------------------------------------------------------------------
        #endregion
    }
}

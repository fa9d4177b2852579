/*
 * Exposes the uploader to a host through one entry object. Initialize must run first: it builds
 * the shared configuration and registers it with ServiceManager, then the log and security
 * services, then loads connectors and jobs from their folders. Later calls list connector types,
 * open settings dialogs, and start, stop and poll jobs by id through JobManager. A single MainForm
 * is created on demand and then shown and hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CloudUploaderBase;

namespace CloudUploaderManager
{
    public class Entry
    {
        /// <summary>
        /// Created by whichever of the three dialog methods runs first, then reused for the
        /// object's lifetime.
        /// </summary>
        private MainForm _mainForm;

        private ExternalWindow _parenWnd;

        public void Initialize(string appDir, string destinationDir, string jobDir, string pluginDir, string productKey, string productCat)
        {
            Configuration config = new Configuration();

            config.AppDir = appDir;

            config.DestinationDir = destinationDir;

            config.JobsDir = jobDir;

            config.PluginsDir = pluginDir;

            config.ProductKey = productKey.ToUpper();

            config.ProductCatalog = productCat.ToUpper();

            _parenWnd = new ExternalWindow(IntPtr.Zero);

            config.ParentWnd = _parenWnd;

            // Configuration is registered before SecurityHelper is built, because its constructor
            // reads ProductKey from it to derive the cipher key.
            ServiceManager.RegisterConfiguration(config);

            ServiceManager.RegisterLogService(new Logger());

            ServiceManager.RegisterSecurityService(new SecurityHelper());

            // Connectors are loaded before jobs because Job.Create resolves its connector through
            // ConnectorManager and fails on an id that is not yet known.
            ConnectorManager.FindConnectors(pluginDir);

            JobManager.FindJobs(config.JobsDir);
        }

        public IList<ConnectorTpype> GetConnectorTypes()
        {
            IList<ConnectorTpype> connectorIds = new List<ConnectorTpype>();

            foreach (IConnector connector in ConnectorManager.AvailableConnectors)
            {
                // Each entry gets a new Icon copied at the connector icon's own size, so the
                // caller holds objects separate from the connector's icon.
                connectorIds.Add(new ConnectorTpype(connector.Id, connector.Name, connector.Description, connector.Generic, new Icon(connector.Icon, connector.Icon.Width, connector.Icon.Height)));
            }

            return connectorIds;
        }

        public void CreateUploaderDialog()
        {
            // Show followed by Hide creates the form's window while it stays minimized and out of
            // the taskbar, leaving a hidden form ready for ShowUploaderDialog.
            _mainForm = new MainForm();

            _mainForm.WindowState = FormWindowState.Minimized;

            _mainForm.ShowInTaskbar = false;

            // Show(null) is what Windows does for the zero handle; Mono would throw on it.
            _mainForm.Show(_parenWnd.Handle == IntPtr.Zero ? null : _parenWnd);

            _mainForm.ShowInTaskbar = true;

            _mainForm.Hide();
        }

        public void ShowUploaderDialog()
        {
            if (_mainForm == null)
            {
                _mainForm = new MainForm();

                _mainForm.WindowState = FormWindowState.Minimized;

                _mainForm.ShowInTaskbar = false;

                _mainForm.Show();

                _mainForm.ShowInTaskbar = true;

                // Hidden as CreateUploaderDialog leaves it, so the lines below restore it.
                _mainForm.Hide();
            }

            // A hidden form is made visible, restored from Minimized to Normal and brought
            // forward; a form that is already visible is left as it is.
            if (!_mainForm.Visible)
            {
                _mainForm.Visible = true;

                _mainForm.WindowState = FormWindowState.Normal;

                _mainForm.BringToFront();
            }
        }

        public void HideUploaderDialog()
        {
            if (_mainForm == null)
            {
                _mainForm = new MainForm();

                _mainForm.WindowState = FormWindowState.Minimized;

                _mainForm.ShowInTaskbar = false;

                _mainForm.Show();

                _mainForm.ShowInTaskbar = true;
            }

            if (_mainForm.Visible)
            {
                _mainForm.Hide(); 
            }
        }
        public void RegisterExistingDestination(List<string> lstNames)
        {
            // Replaces the whole list, so an empty argument leaves no destinations; ids are stored
            // upper-cased, and duplicates are kept.
            ServiceManager.GetConfiguration().AvailableDestinations.Clear();
            foreach (string id in lstNames)
            {
                ServiceManager.GetConfiguration().AvailableDestinations.Add(id.ToUpper());
            } 
        }

        public bool ShowDestinationDialog(string connectorId, string destinationId, IntPtr parentWnd)
        {
            IConnector connector = ConnectorManager.GetConnectorById(connectorId);

            if (connector == null)
                return false;

            ServiceManager.GetLogger().WriteMessage(String.Format("ShowDestinationDialog for {0}", destinationId)); 

            // The new parent stays in the shared configuration until something replaces it again;
            // the _parenWnd field itself is not changed.
            ServiceManager.GetConfiguration().ParentWnd = new ExternalWindow(parentWnd);

            return connector.ShowSettingDialog(destinationId);
        }

        public void StartJob(string jobId)
        {
            // NewJob must have registered the id, because if FindJob returns null then job.Start
            // throws NullReferenceException; the other job methods below throw the same way for
            // unknown ids.
            JobManager.NewJob(jobId);

            Job job = JobManager.FindJob(jobId);  

            ServiceManager.GetLogger().WriteMessage(String.Format("Start Job for {0}", jobId));
            
            job.Start();
        }

        public void StopJob(string jobId)
        {
            Job job = JobManager.FindJob(jobId);   
 
            ServiceManager.GetLogger().WriteMessage(String.Format("Stop Job for {0}", jobId));
            
            job.Stop();
        }

        public bool IsJobProcessing(string jobId)
        {
            Job job = JobManager.FindJob(jobId);

            // Start sets Processing before its thread runs, so a poll right after StartJob already
            // returns true; it turns false once JobProcess resets the status to Idle.
            return job.JobStatus == JobStatusCode.Processing;
        }

        public string GetJobStatusString(string jobId)
        {
            Job job = JobManager.FindJob(jobId);

            return job.JobStatusString;
        }
    
        public JobResultCode GetJobResultCode(string jobId)
        {
            Job job = JobManager.FindJob(jobId);

            return job.Result;
        }

        public void SetLanguage(string lang)
        {
            ResourceBase.Language = lang.ToUpper();
        }

        /// <summary>
        /// Wraps a raw window handle so it can be passed where WinForms expects an IWin32Window;
        /// the handle cannot change after construction.
        /// </summary>
        private class ExternalWindow : IWin32Window
        {
            private IntPtr _handle;

            public ExternalWindow(IntPtr handle)
            {
                Handle = handle;
            }

            #region IWin32Window internal implementation

            public IntPtr Handle
            {
                get { return _handle; }
                private set { _handle = value; }
            }

            #endregion
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}

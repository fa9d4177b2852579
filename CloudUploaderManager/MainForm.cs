/*
 * A dialog that lists upload jobs, one row per job, and keeps each row current as jobs run. The
 * constructor builds the controls, registers the form as job observer with ServiceManager, then
 * draws a row for every job already known. Each observer call first sets the job's JobStatusString
 * on the calling thread and then hands the row update to OnFormThread. Rows are keyed by job ID in
 * the item Name, and both menus find their job through that key. A user close only hides the form,
 * and each time it is shown again every text is read anew.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderManager.Resources;

namespace CloudUploaderManager
{
    /// <summary>
    /// The uploader dialog. It lists every job of JobManager and, as the job observer, follows
    /// each job's progress. Observer calls come from the worker threads, so the rows are updated
    /// on the form's thread; the status string the host reads is set at once.
    /// </summary>
    public class MainForm : Form, IJobObserver
    {
        /// <summary>
        /// Each row's Name is its job ID, and its four subitems follow the column order: user,
        /// description, progress, creation time.
        /// </summary>
        private ListView _listView;
        private MenuStrip _menu;
        private ToolStripMenuItem _menuClear;
        private ToolStripMenuItem _menuExit;
        private ContextMenuStrip _jobMenu;
        private ToolStripMenuItem _menuRestart;
        private ToolStripMenuItem _menuRemove;
        private ToolStripMenuItem _menuSetup;
        private ColumnHeader _columnApp;
        private ColumnHeader _columnDes;
        private ColumnHeader _columnProc;
        private ColumnHeader _columnTime;

        public MainForm()
        {
            InitializeComponent();
            Icon = Properties.Resources.device;
            ApplyTexts();
            // UpdateRow finds an existing row by key, so a job that reaches both the observer and
            // the loop below still gets only one row.
            ServiceManager.RegisterJobObserver(this);
            // The loop walks an array taken from AllJobs, so jobs added or removed during it don't
            // disturb it.
            foreach (Job job in JobManager.AllJobs.ToArray())
            {
                UpdateRow(job);
            }
        }

        /// <summary>
        /// The list, for the host's and tests' view of what the dialog shows.
        /// </summary>
        public ListView JobList
        {
            get { return _listView; }
        }

        /// <summary>
        /// Reads every text again from the string tables, so a language set since is shown.
        /// </summary>
        public void ApplyTexts()
        {
            Text = GetString("MainForm");
            _columnApp.Text = GetString("STR_CU_LV_APP");
            _columnDes.Text = GetString("STR_CU_LV_DES");
            _columnProc.Text = GetString("STR_CU_LV_PROC");
            _columnTime.Text = GetString("STR_CU_LV_TIME");
            _menuClear.Text = GetString("STR_CU_MN_CLEAR");
            _menuExit.Text = GetString("STR_CU_MU_EXIT");
            _menuRestart.Text = GetString("STR_CU_SUBMU_RESTART");
            _menuRemove.Text = GetString("STR_CU_SUBMU_REMOVE");
            _menuSetup.Text = GetString("STR_CU_SUBMU_SETUP");
            // A row whose job is no longer found keeps its old texts.
            foreach (ListViewItem item in _listView.Items)
            {
                Job job = JobManager.FindJob(item.Name);
                if (job != null)
                {
                    UpdateRow(job);
                }
            }
        }

        private static string GetString(string id)
        {
            return CloudUploaderManagerResource.GetString(id);
        }

        #region rows

        /// <summary>
        /// Describes a job that no observer call has described yet.
        /// </summary>
        private static string Describe(Job job)
        {
            // The checks run in a set order: a missing Connector gives the start error, then a
            // status string set by an observer call wins. With 3 of 5 items sent and no LastError,
            // the ready-to-logon text is shown; otherwise UploadStatus is shown.
            if (job.Connector == null)
                return GetString("STR_CU_DES_STARTERROR");
            if (!string.IsNullOrEmpty(job.JobStatusString))
                return job.JobStatusString;
            WorkItems items = job.Info.UploadedItems;
            if (items.CompleteCount < items.TotalCount && string.IsNullOrEmpty(items.LastError))
                return GetString("STR_CU_DES_READYLOGON");
            return items.UploadStatus;
        }

        private void UpdateRow(Job job)
        {
            UpdateRow(job, Describe(job), null);
        }

        private void UpdateRow(Job job, string description, string currentFile)
        {
            WorkItems items = job.Info.UploadedItems;
            // The same formatted time goes into both the column and the tooltip.
            string time = items.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Items[key] returns null when no row has this Name, so the first call for a job adds
            // its row and later calls overwrite its texts in place.
            ListViewItem item = _listView.Items[job.Info.ID];
            if (item == null)
            {
                // Four empty subitems are made up front so that SubItems[0] to [3] exist before
                // they are written.
                item = new ListViewItem(new string[] { "", "", "", "" });
                item.Name = job.Info.ID;
                _listView.Items.Add(item);
            }
            item.SubItems[0].Text = items.CreationUser;
            item.SubItems[1].Text = description;
            // Shows progress as complete over total, e.g. "3/5".
            item.SubItems[2].Text = string.Format("{0}/{1}", items.CompleteCount, items.TotalCount);
            item.SubItems[3].Text = time;
            // The tooltip shows the current file path while one is being processed, and the total
            // item count otherwise.
            item.ToolTipText = GetString("STR_CU_TIP_APP") + items.CreationUser + "\n"
                + GetString("STR_CU_TIP_FILE") + (currentFile ?? items.TotalCount.ToString()) + "\n"
                + GetString("STR_CU_TIP_TIME") + time;
        }

        /// <summary>
        /// Sets the job's status string now and shows it in the job's row on the form's thread.
        /// </summary>
        private void Report(string sJobId, string description, string currentFile)
        {
            Job job = JobManager.FindJob(sJobId);
            if (job == null)
                return;
            // The status string is set right away on the caller's thread, so the host reads the
            // latest text even before the row is redrawn.
            job.JobStatusString = description;
            OnFormThread(delegate { UpdateRow(job, description, currentFile); });
        }

        private void OnFormThread(MethodInvoker action)
        {
            // BeginInvoke needs a window handle, so before the handle exists the action runs
            // directly on the caller's thread; it also runs directly when already on the form's
            // thread.
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private static string WithError(string id, JobProcessResult result)
        {
            // A null result gives the text for the id alone.
            return GetString(id) + (result == null ? "" : result.Description);
        }

        private static string UploadOutcome(JobProcessResult result)
        {
            // Reads result.Code, so result must not be null.
            return result.Code == JobProcessResultCode.Success ? GetString("STR_DES_UPLOADSUCCEED") : WithError("STR_DES_UPLOADFAILED", result);
        }

        #endregion rows

        #region IJobObserver

        public void OnAddJob(string sJobId)
        {
            // Adding a job is handled the same way as a new job.
            OnNewJob(sJobId);
        }

        public void OnNewJob(string sJobId)
        {
            Job job = JobManager.FindJob(sJobId);
            if (job == null)
                return;
            // A job without a connector gets the start-error status string, which the host can
            // read.
            if (job.Connector == null)
                job.JobStatusString = GetString("STR_DES_STARTERROR");
            OnFormThread(delegate { UpdateRow(job); });
        }

        public void OnRemoveJob(string sJobId)
        {
            // RemoveByKey does nothing if no row has this key.
            OnFormThread(delegate { _listView.Items.RemoveByKey(sJobId); });
        }

        public void OnBeginProcessJob(string sJobId)
        {
            Report(sJobId, GetString("STR_DES_READYUPLOAD"), null);
        }

        public void OnBeginLogOn(string sJobId)
        {
            Report(sJobId, GetString("STR_DES_READYLOGON"), null);
        }

        public void OnEndLogOn(string sJobId, JobProcessResult result)
        {
            // result.Code is read directly, so a null result is not allowed here.
            if (result.Code == JobProcessResultCode.Success)
                Report(sJobId, GetString("STR_DES_LOGONSUCCEED"), null);
            else
                Report(sJobId, WithError("STR_DES_LOGONERROR", result), null);
        }

        public void OnBeginProcessFile(string sJobId, int index, string filePath)
        {
            // The description shows only the file name; the full path goes to the tooltip.
            Report(sJobId, GetString("STR_DES_UPLOADING") + Path.GetFileName(filePath), filePath);
        }

        public void OnEndProcessFile(string sJobId, int index, string filePath, JobProcessResult result)
        {
            Report(sJobId, UploadOutcome(result), filePath);
        }

        public void OnEndProcessJob(string sJobId, JobProcessResult result)
        {
            Report(sJobId, UploadOutcome(result), null);
        }

        #endregion IJobObserver

        #region menus

        private Job SelectedJob()
        {
            // MultiSelect is off, so at most one row can be selected.
            if (_listView.SelectedItems.Count == 0)
                return null;
            // Returns null if the row's job has been removed since the row was drawn.
            return JobManager.FindJob(_listView.SelectedItems[0].Name);
        }

        private void OnJobMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Job job = SelectedJob();
            if (job == null)
            {
                // Cancelling keeps the menu closed when there is nothing to act on.
                e.Cancel = true;
                return;
            }
            // Only an idle job can be changed; restart and setup also need a connector.
            bool idle = job.JobStatus == JobStatusCode.Idle;
            _menuRestart.Enabled = idle && job.Connector != null;
            _menuRemove.Enabled = idle;
            _menuSetup.Enabled = idle && job.Connector != null;
        }

        /// <summary>
        /// Starts an idle job again; files already sent are skipped by the worker.
        /// </summary>
        public void RestartJob(string sJobId)
        {
            Job job = JobManager.FindJob(sJobId);
            // RestartJob is public, so it checks again the same conditions the context menu uses.
            if (job != null && job.JobStatus == JobStatusCode.Idle && job.Connector != null)
                job.Start();
        }

        /// <summary>
        /// Removes every idle job whose files have all been sent.
        /// </summary>
        public void ClearFinishedJobs()
        {
            // The IDs are gathered first and removed afterwards, so AllJobs is not changed while
            // it is being walked.
            List<string> finished = new List<string>();
            foreach (Job job in JobManager.AllJobs.ToArray())
            {
                WorkItems items = job.Info.UploadedItems;
                // For example, an idle job at 5/5 is removed, and so is one at 0/0; a running job
                // at 5/5 is kept.
                if (job.JobStatus == JobStatusCode.Idle && items.CompleteCount == items.TotalCount)
                    finished.Add(job.Info.ID);
            }
            foreach (string id in finished)
            {
                JobManager.RemoveJob(id);
            }
        }

        private void OnRestart(object sender, EventArgs e)
        {
            Job job = SelectedJob();
            if (job != null)
                RestartJob(job.Info.ID);
        }

        private void OnRemove(object sender, EventArgs e)
        {
            Job job = SelectedJob();
            if (job != null)
                JobManager.RemoveJob(job.Info.ID);
        }

        private void OnSetup(object sender, EventArgs e)
        {
            Job job = SelectedJob();
            if (job != null)
                job.ShowConfiguration();
        }

        private void OnClear(object sender, EventArgs e)
        {
            // Finished jobs are removed only after the user answers Yes.
            if (MessageBox.Show(this, GetString("MSG_CU_CLEAR"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                ClearFinishedJobs();
        }

        private void OnExit(object sender, EventArgs e)
        {
            // Exit only hides the form; the form and its observer registration stay in place.
            Hide();
        }

        #endregion menus

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The texts are read again on each show, so a language changed while the form was
            // hidden takes effect.
            if (Visible)
                ApplyTexts();
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Entry keeps the form for the whole session, so the user's close only hides it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close is cancelled; other close reasons, such as the application
            // exiting, go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The menu items are created without text; the constructor calls ApplyTexts after this
        /// method, so that order must be kept for the labels to appear.
        /// </summary>
        private void InitializeComponent()
        {
            _columnApp = new ColumnHeader();
            _columnDes = new ColumnHeader();
            _columnProc = new ColumnHeader();
            _columnTime = new ColumnHeader();
            _columnApp.Width = 120;
            _columnDes.Width = 260;
            _columnProc.Width = 70;
            _columnTime.Width = 130;

            _menuRestart = new ToolStripMenuItem(null, null, OnRestart);
            _menuRemove = new ToolStripMenuItem(null, null, OnRemove);
            _menuSetup = new ToolStripMenuItem(null, null, OnSetup);
            _jobMenu = new ContextMenuStrip();
            _jobMenu.Items.AddRange(new ToolStripItem[] { _menuRestart, _menuRemove, _menuSetup });
            _jobMenu.Opening += OnJobMenuOpening;

            _listView = new ListView();
            _listView.Dock = DockStyle.Fill;
            _listView.View = View.Details;
            _listView.FullRowSelect = true;
            _listView.MultiSelect = false;
            _listView.HideSelection = false;
            _listView.ShowItemToolTips = true;
            _listView.Columns.AddRange(new ColumnHeader[] { _columnApp, _columnDes, _columnProc, _columnTime });
            _listView.ContextMenuStrip = _jobMenu;

            _menuClear = new ToolStripMenuItem(null, null, OnClear);
            _menuExit = new ToolStripMenuItem(null, null, OnExit);
            _menu = new MenuStrip();
            _menu.Items.AddRange(new ToolStripItem[] { _menuClear, _menuExit });

            SuspendLayout();
            ClientSize = new Size(600, 300);
            Controls.Add(_listView);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Shows a modal dialog that fetches a directory tree in the background and lets the user pick one
 * name from it. On load it copies Setting into the operation object, subscribes handlers to the
 * service's logon and retain-directory events, disables OK, and starts the worker, which fills
 * _directory through PerformRetainDirectory. When retrieval ends, the handler either shows an
 * error box or adds one tree node per top-level subdirectory and enables OK, and in both cases it
 * enables Cancel. OK stores the selected node's text in CurrentSelectedFolder. Closing the form
 * removes the handlers and aborts the worker if it is still running.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CloudUploaderBase;
using EvernoteConnector.Resources;
using System.Drawing;
namespace EvernoteConnector
{
    public class STR_EVERNOTE_FOLDER_TITLE : FormBase {
        private IContainer components;
        private Button STR_EVERNOTE_FOLDER_CANCEL;
        private Button STR_EVERNOTE_FOLDER_OK;
        private TreeView CollectionView;
        private ToolTip ERROR_DETAIL;
        private Label STR_EVERNOTE_FOLDER_SELECT;
        /// <summary>
        /// Read only in FolderForm_Load, so callers assign it before showing the dialog.
        /// </summary>
        public EvernoteSetting Setting;
                
        /// <summary>
        /// Keeps directory retrieval off the UI thread. FormClosing aborts it if it is still busy.
        /// </summary>
        private AbortableBackgroundWorker _worker = new AbortableBackgroundWorker();
        private ConnectorWorker _service = new ConnectorWorker();
        private EvernoteOperation _operation = new EvernoteOperation();
        /// <summary>
        /// Filled through the out parameter on the worker thread and read by
        /// ShowApplicationDirectory once retrieval succeeds.
        /// </summary>
        private ApplicationDirectory _directory;
        private ImageList _imgList = new ImageList();
        /// <summary>
        /// Holds the dialog's result: the selected node's text after OK, or an empty string when no
        /// node is selected.
        /// </summary>
        public string CurrentSelectedFolder;

        #region delegate
        public delegate void EnableCancelButtonHandler();
        public delegate void EnableOKButtonHandler();
        public delegate void ShowStatusHandler(string result, string detail);
        public delegate void ShowTreeNodeHandler();
        #endregion

        #region event handler
        /// <summary>
        /// The handlers are kept in fields so that UnregisterEvent removes the same delegate
        /// instances RegisterEvent added.
        /// </summary>
        private EventHandler<ConnectorResult> _onBeginLog;
        private EventHandler<ConnectorResult> _onEndLog;
        private EventHandler<ConnectorResult> _onBeginRetainDirectory;
        private EventHandler<ConnectorResult> _onEndRetainDirectory;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.STR_EVERNOTE_FOLDER_CANCEL = new System.Windows.Forms.Button();
            this.STR_EVERNOTE_FOLDER_OK = new System.Windows.Forms.Button();
            this.CollectionView = new System.Windows.Forms.TreeView();
            this.ERROR_DETAIL = new System.Windows.Forms.ToolTip(this.components);
            this.STR_EVERNOTE_FOLDER_SELECT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // STR_EVERNOTE_FOLDER_CANCEL
            // 
            this.STR_EVERNOTE_FOLDER_CANCEL.Location = new System.Drawing.Point(216, 314);
            this.STR_EVERNOTE_FOLDER_CANCEL.Name = "STR_EVERNOTE_FOLDER_CANCEL";
            this.STR_EVERNOTE_FOLDER_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.STR_EVERNOTE_FOLDER_CANCEL.TabIndex = 6;
            this.STR_EVERNOTE_FOLDER_CANCEL.Text = "Cancel";
            this.STR_EVERNOTE_FOLDER_CANCEL.UseVisualStyleBackColor = true;
            this.STR_EVERNOTE_FOLDER_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // STR_EVERNOTE_FOLDER_OK
            // 
            this.STR_EVERNOTE_FOLDER_OK.Location = new System.Drawing.Point(110, 314);
            this.STR_EVERNOTE_FOLDER_OK.Name = "STR_EVERNOTE_FOLDER_OK";
            this.STR_EVERNOTE_FOLDER_OK.Size = new System.Drawing.Size(100, 25);
            this.STR_EVERNOTE_FOLDER_OK.TabIndex = 5;
            this.STR_EVERNOTE_FOLDER_OK.Text = "OK";
            this.STR_EVERNOTE_FOLDER_OK.UseVisualStyleBackColor = true;
            this.STR_EVERNOTE_FOLDER_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // CollectionView
            // 
            this.CollectionView.Location = new System.Drawing.Point(12, 44);
            this.CollectionView.Name = "CollectionView";
            this.CollectionView.Size = new System.Drawing.Size(304, 250);
            this.CollectionView.TabIndex = 4;
            // 
            // ERROR_DETAIL
            // 
            this.ERROR_DETAIL.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            // 
            // STR_EVERNOTE_FOLDER_SELECT
            // 
            this.STR_EVERNOTE_FOLDER_SELECT.AutoSize = true;
            this.STR_EVERNOTE_FOLDER_SELECT.Location = new System.Drawing.Point(13, 13);
            this.STR_EVERNOTE_FOLDER_SELECT.Name = "STR_EVERNOTE_FOLDER_SELECT";
            this.STR_EVERNOTE_FOLDER_SELECT.Size = new System.Drawing.Size(85, 13);
            this.STR_EVERNOTE_FOLDER_SELECT.TabIndex = 9;
            this.STR_EVERNOTE_FOLDER_SELECT.Text = "Select notebook";
            // 
            // STR_EVERNOTE_FOLDER_TITLE
            // 
            this.AcceptButton = this.STR_EVERNOTE_FOLDER_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 348);
            this.Controls.Add(this.STR_EVERNOTE_FOLDER_SELECT);
            this.Controls.Add(this.STR_EVERNOTE_FOLDER_CANCEL);
            this.Controls.Add(this.STR_EVERNOTE_FOLDER_OK);
            this.Controls.Add(this.CollectionView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STR_EVERNOTE_FOLDER_TITLE";
            this.ShowIcon = false;
            this.Text = "Evernote Notebooks";
            this.Load += new System.EventHandler(this.FolderForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOLDERFORM_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public STR_EVERNOTE_FOLDER_TITLE() {
            InitializeComponent();
            SetResource(EvernoteResource.ResourceBase);

            // Connects the operation to the service here, although the operation's Setting is
            // assigned only later, in Load.
            this._service.Operation = _operation;
        }

        private void EnableCancelButton() {
            // When called from a non-UI thread, it re-invokes itself through the control and
            // returns, so the assignment below runs only on the form's thread.
            if (STR_EVERNOTE_FOLDER_OK.InvokeRequired) {
                //this is for the thread have nor rights to operate the UI thread
                EnableCancelButtonHandler enablebutton = new EnableCancelButtonHandler(EnableCancelButton);
                STR_EVERNOTE_FOLDER_CANCEL.Invoke(enablebutton);
                return;
            }
            this.STR_EVERNOTE_FOLDER_CANCEL.Enabled = true;
        }

        private void EnableOKButton() {
            if (STR_EVERNOTE_FOLDER_OK.InvokeRequired) {
                //this is for the thread have nor rights to operate the UI thread
                EnableOKButtonHandler enablebutton = new EnableOKButtonHandler(EnableOKButton);
                STR_EVERNOTE_FOLDER_OK.Invoke(enablebutton);
                return;
            }

            this.STR_EVERNOTE_FOLDER_OK.Enabled = true;
        }

        /// <summary>
        /// Adds one root node per direct subdirectory, so deeper levels of _directory are not shown
        /// by this method.
        /// </summary>
        private void ShowApplicationDirectory() {
            if (CollectionView.InvokeRequired) {
                ShowTreeNodeHandler showfolder = new ShowTreeNodeHandler(ShowApplicationDirectory);
                CollectionView.Invoke(showfolder);
                return;
            }

            TreeNode node;
            foreach (ApplicationDirectory dir in _directory.SubDirectories) {
                node = new TreeNode(dir.Name);
                CollectionView.Nodes.Add(node);
            }
            CollectionView.ExpandAll();
            
        }
        

        /// <summary>
        /// Recursive: the node for dir is built with its whole subtree attached before it is added
        /// to parentNode.
        /// </summary>
        private void AddDirectoryToNode(TreeNode parentNode, ApplicationDirectory dir) {
            TreeNode currentNode = new TreeNode(dir.Name);
            foreach (ApplicationDirectory nodedir in dir.SubDirectories) {
                AddDirectoryToNode(currentNode, nodedir);
            }
            parentNode.Nodes.Add(currentNode);
        }

        private void BTN_OK_Click(object sender, EventArgs e) {
            try {
                // SelectedNode is null when nothing is selected, and the catch turns the resulting
                // exception into an empty string.
                CurrentSelectedFolder = CollectionView.SelectedNode.Text;
            } catch {
                CurrentSelectedFolder = "";
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FolderForm_Load(object sender, EventArgs e) {
            // The only image in the list sits at index 0, which the TreeView uses as the default
            // image for every node.
            _imgList.Images.Add(Resources.Resources.folder);
            CollectionView.ImageList = _imgList;

            this._operation.Setting = this.Setting;
            this.CenterToParent();
            RegisterEvent();
            // OK stays disabled until the directory list has been shown, so the user cannot accept
            // an empty tree.
            STR_EVERNOTE_FOLDER_OK.Enabled = false;
            
            _worker.DoWork += (s, ee) => {
                this._service.PerformRetainDirectory(out this._directory);
            };
            _worker.RunWorkerAsync();

        }

        private void BTN_CANCEL_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FOLDERFORM_FormClosing(object sender, FormClosingEventArgs e) {
            // The handlers are removed first, so events raised while the form closes no longer
            // reach it.
            this.UnregisterEvent();
            if (_worker.IsBusy) {
                this._worker.Abort();
                this._worker.Dispose();
            }
        }

        private void RegisterEvent() {
            this._onBeginLog = delegate(object s, ConnectorResult args) {
            };
            this._onEndLog = (object s, ConnectorResult args) => {
                // On a failed logon, only Cancel is enabled so the user can leave, and OK stays
                // disabled.
                if (args.Result == ConnectorResultCode.Failed) {
                    // Raised on the worker thread, so the message box is shown on the form's thread.
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, EvernoteResource.GetString("STR_EVERNOTE_FOLDER_ERR1"),
                        CloudUploaderBase.Resources.CloudUploaderBaseResource.GetString("ErrorTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error); });
                    this.EnableCancelButton();
                }
            };
            this._onBeginRetainDirectory = delegate(object s, ConnectorResult args){

            };
            // Success fills the tree and enables OK, failure shows an error message, and either
            // way Cancel is enabled.
            this._onEndRetainDirectory = (object s, ConnectorResult args) => {
                if (args.Result == ConnectorResultCode.Failed) {
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, EvernoteResource.GetString("STR_EVERNOTE_FOLDER_ERR2"),
                        CloudUploaderBase.Resources.CloudUploaderBaseResource.GetString("ErrorTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error); });
                } else {
                    ShowApplicationDirectory();
                    EnableOKButton();
                }
                this.EnableCancelButton();
            };
            this._service.OnBeginLogon += this._onBeginLog;
            this._service.OnEndLogon += this._onEndLog;
            this._service.OnBeginRetainDirectory += this._onBeginRetainDirectory;
            this._service.OnEndRetainDirectory += this._onEndRetainDirectory;

        }

        private void UnregisterEvent() {
            this._service.OnBeginLogon -= this._onBeginLog;
            this._service.OnEndLogon -= this._onEndLog;
            this._service.OnBeginRetainDirectory -= this._onBeginRetainDirectory;
            this._service.OnEndRetainDirectory -= this._onEndRetainDirectory;
        }
    }
}

/*
 * Lets the user pick a folder on a WebDAV site from a tree view. OnLoad starts a background
 * worker. The worker saves Setting.Directory into CurrentSelectedFolder, clears it, and has the
 * connector fetch the directory tree into _directory. The service's end-of-logon and
 * end-of-retrieval events then fill the tree and enable the buttons, switching onto the form's
 * thread where needed. OK replaces CurrentSelectedFolder with the chosen node's path, and closing
 * always writes CurrentSelectedFolder back to Setting.Directory, so Cancel after loading restores
 * the original value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using CloudUploaderBase;
using CloudUploaderBase.Resources;
using WebDav;
using WebDavConnector.Resources;

namespace WebDavConnector
{
    public partial class  STR_WEBDAV_FOLDER_TITLE : CloudUploaderBase.FormBase
    {
        private CloudUploaderBase.AbortableBackgroundWorker _worker = new CloudUploaderBase.AbortableBackgroundWorker();
        private CloudUploaderBase.ConnectorWorker _service = new CloudUploaderBase.ConnectorWorker();
        /// <summary>
        /// Shared with _service by the constructor; it receives Setting in OnLoad before the worker
        /// starts, so retrieval uses the caller's settings.
        /// </summary>
        private WebDavOperation _operation = new WebDavOperation();

        /// <summary>
        /// Must be assigned by the caller before the form is shown, because OnLoad, the worker and
        /// FormClosing all dereference it.
        /// </summary>
        public WebDavSetting Setting;
        /// <summary>
        /// Written by PerformRetainDirectory on the worker thread and read by
        /// ShowApplicationDirectory only after retrieval reports success.
        /// </summary>
        private ApplicationDirectory _directory;
        public string CurrentSelectedFolder;
        ImageList _imgList = new ImageList();
        public STR_WEBDAV_FOLDER_TITLE()
        {
            InitializeComponent();
            this.SetResource(WebDavResource.ResourceBase);
            _service.Operation = _operation;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            _imgList.Images.Add(Resources.Resources.folder);
            this.CollectionView.ImageList = _imgList;
            _operation.Setting = Setting;
            this.CenterToParent();
            _service.OnBeginLogon += (s, args) => ShowStatus("Logging on to cloud site");
            _service.OnEndLogon += (s, args) =>
            {
                if (args.Result == ConnectorResultCode.Failed)
                {
                    ShowStatus("Failed to log on");
                    // Raised on the worker thread, so the message box is shown on the form's thread.
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, WebDavResource.GetString("STR_WEBDAV_FOLDER_ERR1"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error); });
                    // On logon failure only Cancel is re-enabled; OK stays disabled, so the user
                    // can only back out.
                    EnableCancelButton();
                    return;
                }
                else
                {
                    ShowStatus("Succeed to log on");
                }
            };
            _service.OnBeginRetainDirectory += (s, args) => ShowStatus("Retaining  Folders");
            _service.OnEndRetainDirectory += (s, args) =>
            {
                if (args.Result == ConnectorResultCode.Failed)
                {
                    ShowStatus("Failed to retain Folders");
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, WebDavResource.GetString("STR_WEBDAV_FOLDER_ERR2"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error); });
                }
                else
                {
                    ShowStatus("succeed to retain Folders");
                   ShowApplicationDirectory();
                    EnableOKButton();
                }
                EnableCancelButton();
            };
            // OK stays disabled until the folder tree has been loaded, so no selection can be
            // confirmed from an empty view.
            STR_WEBDAV_FOLDER_OK.Enabled = false;
            _worker.DoWork += (s, ee) =>
            {
                // The current folder is kept here so FormClosing can write it back; retrieval then
                // runs with an empty Directory.
                CurrentSelectedFolder = Setting.Directory;
                Setting.Directory = "";
               _service.PerformRetainDirectory(out _directory);
            };
            _worker.RunWorkerAsync();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // FullPath joins node texts with the tree's path separator, and the unnamed root
                // contributes an empty first segment. For example, root > docs > reports gives
                // "\docs\reports", which becomes "/docs/reports", while selecting the root gives
                // "". With no selection, SelectedNode is null and the catch stores "".
                CurrentSelectedFolder = CollectionView.SelectedNode.FullPath.Replace('\\', '/');
            }
            catch
            {
                CurrentSelectedFolder = "";
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void BTN_CANCEL_Click_1(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        public delegate void EnableCancelButtonHandler();
        private void EnableCancelButton()
        {
            // Both buttons belong to the form's thread, so checking OK's InvokeRequired also
            // answers for Cancel.
            if (STR_WEBDAV_FOLDER_OK.InvokeRequired)
            {
                EnableCancelButtonHandler handler = new EnableCancelButtonHandler(EnableCancelButton);
                STR_WEBDAV_FOLDER_CANCEL.Invoke(handler);
                return;
            }
            STR_WEBDAV_FOLDER_CANCEL.Enabled = true;
        }

        public delegate void EnableOKButtonHandler();
        private void EnableOKButton()
        {
            if (STR_WEBDAV_FOLDER_OK.InvokeRequired)
            {
                EnableOKButtonHandler handler = new EnableOKButtonHandler(EnableOKButton);
                STR_WEBDAV_FOLDER_OK.Invoke(handler);
                return;
            }
            STR_WEBDAV_FOLDER_OK.Enabled = true;
        }

        private void FOLDERFORM_FormClosing(object sender, FormClosingEventArgs e)
        {
            Setting.Directory = CurrentSelectedFolder;
            // If the form closes while retrieval is still running, the worker is aborted so it
            // cannot later touch a closed form.
            if (_worker.IsBusy)
            {
                _worker.Abort();
                _worker.Dispose();
            }
        }

        public delegate void ShowStatusHandler(string result);
        private void ShowStatus(string result)
        {
        }

        public delegate void ShowApplicationDirectoryHandler();
        private void ShowApplicationDirectory()
        {
            if (this.CollectionView.InvokeRequired)
            {
                ShowApplicationDirectoryHandler handler = new ShowApplicationDirectoryHandler(ShowApplicationDirectory);
                CollectionView.Invoke(handler);
                return;
            }

            // A blank root groups the top-level folders; its empty text is why selected paths
            // begin with a separator.
            TreeNode root = new TreeNode("");

            foreach (ApplicationDirectory dir in this._directory.SubDirectories)
            {
                AddDirectoryToNode(root, dir);
            }
            this.CollectionView.Nodes.Add(root);
        }
        
        /// <summary>
        /// Builds each subtree depth-first and attaches the finished node to its parent only after
        /// all its descendants are added.
        /// </summary>
        private void AddDirectoryToNode(TreeNode parentNode, ApplicationDirectory dir)
        {
            TreeNode dirNode = new TreeNode(dir.Name);
            foreach (ApplicationDirectory subDir in dir.SubDirectories)
            {
                AddDirectoryToNode(dirNode, subDir);
            }
            parentNode.Nodes.Add(dirNode);
        }
    }
}

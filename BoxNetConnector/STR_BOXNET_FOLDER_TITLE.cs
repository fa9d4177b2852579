using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using CloudUploaderBase;

using BoxNetConnector.Resources;
using CloudUploaderBase.Resources;

namespace BoxNetConnector
{
    public partial class STR_BOXNET_FOLDER_TITLE : FormBase
    {
        private const int TEXTMAXSIZE = 55;
        // Background Worker for Communication with BoxNet
        private AbortableBackgroundWorker _worker = new AbortableBackgroundWorker();
        // Connector Service for Communication with BoxNet
        private ConnectorWorker _service = new ConnectorWorker();

        private ImageList _imgList = new ImageList();
        // The Setting of BoxNet User
        public BoxNetSetting Setting;

        // A Map that uses for memorize Tree Node Item and BoxNet Folder Item
        private Dictionary<TreeNode, BoxNetFolder> _folderMap = new Dictionary<TreeNode, BoxNetFolder>();
        // Selected BoxNet Folder
        private BoxNetFolder _selectedFolder;
        // An instance of BoxNet Operation
        private BoxNetOperation _operation = new BoxNetOperation();
        // An instance of Application Directory
        private ApplicationDirectory _directory;
        // Create the Delegate to Sync with UI
        public delegate void EnableCancelButtonHandler();
        public delegate void EnableOKButtonHandler();
        public delegate void ShowStatusHandler(string result);
        public delegate void ShowTreeNodeHandler(string tree);

        // The Current Selected Folder
        public string CurrentSelectedFolder;

        /// <summary>
        /// Constructor
        /// </summary>
        public STR_BOXNET_FOLDER_TITLE()
        {
            InitializeComponent();
            // Set Resource
            SetResource(BoxNetResource.ResourceBase);

            // The service and this dialog share one operation object, so the Setting assigned in
            // OnLoad reaches the service.
            _service.Operation = _operation;
        }

        /// <summary>
        /// The Load event of the SelectFolderForm Control
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnLoad(object sender, EventArgs e)
        {
            // Image index 0 is the folder icon used for folder nodes.
            _imgList.Images.Add(Properties.Resources.folder);
            CollectionView.ImageList = _imgList;

            CenterToParent();

            // Setting must be assigned before the dialog is shown, because it is passed to the
            // operation only here.
            _operation.Setting = Setting;
            _service.OnBeginLogon += (s, args) =>
            {
                ShowStatus("Logging on BoxNet");
            };
            _service.OnEndLogon += (s, args) =>
            {
                if (args.Result == ConnectorResultCode.Failed)
                {
                    ShowStatus("Failed to log on to Box");
                    // Raised on the worker thread, so the message box is shown on the form's thread.
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, BoxNetResource.GetString("STR_BOXNET_FOLDER_ERR1"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error); });
                    // After a logon failure, Cancel is the only way out because OK is never
                    // enabled.
                    EnableCancelButton();
                }
                else
                {
                    ShowStatus("Succeed to log on BoxNet");
                }
            };

            _service.OnBeginRetainDirectory += (s, args) =>
            {
                ShowStatus("retaining BoxNet Folder");
            };
            _service.OnEndRetainDirectory += (s, args) =>
            {
                if (args.Result == ConnectorResultCode.Failed)
                {
                    ShowStatus(args.Description);
                    Invoke((MethodInvoker)delegate { MessageBox.Show(this, BoxNetResource.GetString("STR_BOXNET_FOLDER_ERR2"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error); });
                }
                else
                {
                    ShowStatus("succeed to BoxNet Folder");
                    ShowApplicationDirectory(args.Description);
                    EnableOKButton();
                }
                // Cancel is re-enabled whether retrieval failed or succeeded.
                EnableCancelButton();
            };

            // OK stays disabled until the folder tree has loaded successfully, and EnableOKButton
            // is called only on that path.
            STR_BOXNET_FOLDER_OK.Enabled = false;
            //
            // Background Worker
            //
            _worker.DoWork += delegate { _service.PerformRetainDirectory(out _directory); };
            // Retrieval runs off the UI thread. Any UI work from its events must go through the
            // Invoke helpers below.
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Thread Safely Method
        /// </summary>
        private void EnableCancelButton()
        {
            // Both buttons belong to the same form thread, so testing one button and invoking on
            // the other reaches the same thread.
            if (STR_BOXNET_FOLDER_OK.InvokeRequired)
            {
                EnableCancelButtonHandler d = new EnableCancelButtonHandler(EnableCancelButton);
                STR_BOXNET_FOLDER_CANCEL.Invoke(d);
            }
            else
            {
                STR_BOXNET_FOLDER_CANCEL.Enabled = true;
            }
        }

        private void EnableOKButton()
        {
            if (STR_BOXNET_FOLDER_OK.InvokeRequired)
            {
                EnableOKButtonHandler d = new EnableOKButtonHandler(EnableOKButton);
                STR_BOXNET_FOLDER_OK.Invoke(d);
            }
            else
            {
                STR_BOXNET_FOLDER_OK.Enabled = true;
            }
        }
        /// <summary>
        /// Shows a status message.
        /// </summary>
        /// <param name="result">
        /// The String of New Status Message.
        /// </param>
        private void ShowStatus(string result)
        {
        }

        /// <summary>
        /// Thread-safe method for invoking ShowApplicationDirectory()
        /// </summary>
        /// <param name="tree">
        /// The string array that takes the XML data of an application dirctory.
        /// </param>
        private void ShowApplicationDirectory(string tree)
        {
            // Re-enters this method on the UI thread with the same XML string.
            if (this.CollectionView.InvokeRequired)
            {
                ShowTreeNodeHandler d = new ShowTreeNodeHandler(ShowApplicationDirectory);
                this.CollectionView.Invoke(d, new object[] { tree });
            }
            else if (!DrawRootNode(tree))
            {
                // Folder data that cannot be drawn is reported as a failed retrieval.
                MessageBox.Show(this, BoxNetResource.GetString("STR_BOXNET_FOLDER_ERR2"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draw Root Node
        /// </summary>
        /// <param name="xmldata">XML String</param>
        /// <returns>true if method success , false otherwise.</returns>
        private bool DrawRootNode(string xmldata)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the parser fetches no external DTD or entity while loading the
                // folder XML.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xmldata);

                // Takes the second top-level node as the root element, so the XML must have
                // exactly one node, such as a declaration, ahead of the root. With fewer than two
                // nodes the indexer gives null, nothing is drawn, and the method still returns
                // true.
                XmlNode root = xmldoc.ChildNodes[1];
                if (root != null)
                {
                    BoxNetFolder tempFolder = new BoxNetFolder();
                    BoxNetFolder rootFolder = BoxNetFolder.ConstructFoldersTree(root, ref tempFolder);
                    // A null parent on the root ends the path walk in GetSelectFolder.
                    rootFolder.ParentFolder = null;
                    TreeNode node = this.CollectionView.Nodes.Add(rootFolder.Text);
                    // Add the node and its linked BoxNetFolder Object into Dictionary
                    this._folderMap.Add(node, rootFolder);

                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    if (rootFolder.ChildrenFolders.Count > 0)
                    {
                        // Placeholder child so the node shows an expand glyph before its real
                        // children are drawn. DrawChildNode removes it on the first select or
                        // expand.
                        TreeNode virtualNode = node.Nodes.Add("virtual node");
                        rootFolder.VirtualNode = virtualNode;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Click event for OK Button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // The map indexer throws for an unmapped node. That case, no selection and a
                // non-folder item all end in the same "no folder selected" message, and the dialog
                // stays open.
                if (this.CollectionView.SelectedNode == null || this._folderMap[this.CollectionView.SelectedNode] == null || this._folderMap[this.CollectionView.SelectedNode].IsFolder == false)
                {
                    throw new Exception();
                }
                this._selectedFolder = this._folderMap[this.CollectionView.SelectedNode];

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorInvalidFolder), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Click event for Cancel Button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void BTN_CANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Get Selected Folder
        /// </summary>
        /// <param name="folderpath">the string of currently path folder</param>
        /// <param name="folderid">the string of folder id</param>
        /// <returns>TRUE / FALSE depend on oparation success.</returns>
        public bool GetSelectFolder(ref string folderpath, ref string folderid)
        {
            // Returns false until OK has accepted a folder. A selected item that is not a folder
            // returns true and leaves both ref arguments unchanged.
            if (_selectedFolder == null)
            {
                return false;
            }

            // Only Folder Then Process Otherwise ignore
            if (this._selectedFolder.IsFolder == true)
            {
                folderpath = this._selectedFolder.Text;
                BoxNetFolder tempFolder = this._selectedFolder;

                // Walks up to the root, whose ParentFolder is null, joining names with
                // backslashes. For example, root "All Files", parent "Docs" and selection
                // "Reports" give "All Files\Docs\Reports".
                while ((tempFolder = tempFolder.ParentFolder) != null)
                {
                    folderpath = tempFolder.Text + "\\" + folderpath;
                }

                folderid = this._selectedFolder.Id;
            }

            return true;
        }

        /// <summary>
        /// Draw the Child Nodes when the Tree Node is Selected or Clicked
        /// </summary>
        /// <param name="sender">Source of Event</param>
        /// <param name="e">Event Data</param>
        private void CollectionView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                this.DrawChildNode(e.Node);
            }
        }

        /// <summary>
        /// Draw the Child nodes by a given Parent Node
        /// </summary>
        /// <param name="ParrentNode">Parent Node</param>
        private void DrawChildNode(TreeNode ParrentNode)
        {
            try
            {
                // Throws for a node missing from the map, and the catch below swallows it, so such
                // a node simply shows no children.
                BoxNetFolder folder = this._folderMap[ParrentNode];

                // Remove Virtual node
                ParrentNode.Nodes.Remove(folder.VirtualNode);

                // Draw Children Node
                foreach (BoxNetFolder childFolder in folder.ChildrenFolders)
                {
                    // This handler runs on both AfterSelect and AfterExpand, so the IsDrawing flag
                    // keeps a child from being added to the tree and the map a second time.
                    if (childFolder.IsDrawing == false)
                    {
                        TreeNode newChild = ParrentNode.Nodes.Add(childFolder.Text); ;
                        this._folderMap[newChild] = childFolder;
                        childFolder.IsDrawing = true;

                        if (childFolder.IsFolder == true)
                        {
                            newChild.ImageIndex = 0;
                            newChild.SelectedImageIndex = 0;

                            if (childFolder.ChildrenFolders.Count > 0)
                            {
                                TreeNode virtualNode = newChild.Nodes.Add("virtual node");
                                childFolder.VirtualNode = virtualNode;
                            }
                        }
                        else
                        {
                            newChild.ImageIndex = 1;
                            newChild.SelectedImageIndex = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // For Safety
            }
        }

        /// <summary>
        /// Calls when the form is closed
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event data</param>
        private void FOLDERFORM_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops a fetch that is still running when the dialog closes, so its events do not
            // touch a closed form.
            if (_worker.IsBusy)
            {
                _worker.Abort();
                _worker.Dispose();
            }
            e.Cancel = false;
        }
    }
}

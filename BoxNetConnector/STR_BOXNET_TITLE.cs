/*
 * Implements the Box settings dialog on ConnectorFormBase, which supplies _Settings, Mode,
 * ApplySettings and CancelSettings. The Load handler fills the boxes from the settings, and OK and
 * Cancel hand over to the base class's ApplySettings and CancelSettings. Besides user, password
 * and folder path, the dialog keeps the Box folder id in BoxNetSetting.UploadID. Only the folder
 * browser sets that id, and any change to the folder text clears it, so a hand-typed path leaves
 * no id. Browse is enabled only while both credential boxes hold text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CloudUploaderBase;
using BoxNetConnector.Resources;

namespace BoxNetConnector
{
    /// <summary>
    /// BoxNetConnector creates a new one for each job or destination dialog and disposes it when
    /// ShowDialog returns.
    /// </summary>
    public class STR_BOXNET_TITLE : CloudUploaderBase.ConnectorFormBase
    {
        /// <summary>
        /// Always null here, since InitializeComponent never creates it; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button STR_BOXNET_OK;
        private TextBox TXT_COLLECTION;
        private Button BTN_PROXY;
        private Label STR_BOXNET_DSTNAME;
        private Button STR_BOXNET_BROSWE;
        private GroupBox STR_BOXNET_SETTING;
        private Label STR_BOXNET_FOLDER;
        private Label STR_BOXNET_PASSWORD;
        private TextBox TXT_PASSWORD;
        private Label STR_BOXNET_USRNAME;
        private TextBox TXT_USERNAME;
        private TextBox TXT_DSTNAME;
        private Button STR_BOXNET_CANCEL;


        public STR_BOXNET_TITLE()
        {
            InitializeComponent();

            // Set the resource.
            SetResource(BoxNetResource.ResourceBase);

            // Create a new instance of the settings.
            _Settings = new BoxNetSetting();
        }


        /// <summary>
        /// Put all settings from UI to settings.
        /// </summary>
        protected override void UI2Settings()
        {
            // Basic settings
            _Settings.Account.User = TXT_USERNAME.Text.Trim();
            // The password is stored untrimmed, while the user name and folder are trimmed.
            _Settings.Account.Password = TXT_PASSWORD.Text;

            _Settings.Directory = TXT_COLLECTION.Text.Trim();
        }

        /// <summary>
        /// This function get setting from settings
        /// and sets it to the UI. 
        /// </summary>
        protected override void Settings2UI()
        {
            TXT_USERNAME.Text = _Settings.Account.User;
            TXT_PASSWORD.Text = _Settings.Account.Password;
            // The folder box's TextChanged handler clears UploadID, so the saved one is kept across it.
            string uploadId = ((BoxNetSetting)_Settings).UploadID;
            TXT_COLLECTION.Text = _Settings.Directory;
            ((BoxNetSetting)_Settings).UploadID = uploadId;
        }

        /// <summary>
        /// This function checks the settings prior applying them.
        /// </summary>
        /// <returns>True on valid settings.</returns>
        protected override bool VerifySettings()
        {
            // The password is trimmed only for this check, so a password of spaces alone is
            // rejected, but a padded one is saved as typed.
            if (String.IsNullOrEmpty(TXT_USERNAME.Text.Trim()) || String.IsNullOrEmpty(TXT_PASSWORD.Text.Trim()))
            {
                string strError = BoxNetResource.GetString(("STR_BOXNET_EMPTYSETTINGS"));
                // Each <%RETURN%> placeholder becomes a blank line.
                strError = strError.Replace("<%RETURN%>", "\r\n\r\n");
                MessageBox.Show(this, strError, CloudUploaderBase.Resources.CloudUploaderBaseResource.GetString(("ErrorTitle")), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void BTN_PROXY_Click(object sender, EventArgs e)
        {
            // The current text goes into _Settings first because ProxyForm edits that same object;
            // the Proxy button starts hidden in the designer.
            UI2Settings();
            ProxyForm frmProxy = new ProxyForm();
            frmProxy.Setting = _Settings;
            frmProxy.ShowDialog();
            frmProxy.Dispose();
        }

        private void BTN_FOLDER_Click(object sender, EventArgs e)
        {
            // Copies the typed credentials into _Settings, so the folder dialog receives them
            // through its Setting.
            UI2Settings();

            STR_BOXNET_FOLDER_TITLE frmFolder = new STR_BOXNET_FOLDER_TITLE();
            frmFolder.Setting = (BoxNetSetting)_Settings;
            if (System.Windows.Forms.DialogResult.OK == frmFolder.ShowDialog())
            {
                string folderPath = "";
                String uploadid = "";
                // When no folder was chosen, both the path and the id stay as they were.
                if (frmFolder.GetSelectFolder(ref folderPath, ref uploadid))
                {
                    // The text is set before UploadID because this assignment fires
                    // TXT_COLLECTION_TextChanged, which clears the id.
                    TXT_COLLECTION.Text = folderPath;
                    ((BoxNetSetting)_Settings).UploadID = uploadid;
                }
            }
            frmFolder.Dispose();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Adjust settings.
            _UIDestinationName = TXT_DSTNAME.Text.Trim();
            // A false result keeps the dialog open without checking LastUIError; the switch below
            // runs only after ApplySettings returns true.
            if (!ApplySettings())
            {
                return;
            }
            switch (LastUIError)
            {
                case UIError.DestinationNameError:
                    TXT_DSTNAME.Focus();
                    return;
                case UIError.MissingSettings:
                    TXT_USERNAME.Focus();
                    return;
                case UIError.SavingSettingError:
                    // Closes with Cancel, so ShowSettingDialog reports that nothing was saved.
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
            }

            // Close UI.
            this.Close();
        }


        private void BTN_CANCEL_Click(object sender, EventArgs e)
        {
            if (!CancelSettings())
            {
                return;
            }
            // Close UI.
            this.Close();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Initialize();

            // Disable
            STR_BOXNET_BROSWE.Enabled = false;
            // Filling the boxes fires their TextChanged handlers, so Browse is enabled again when
            // both saved credentials are non-empty.
            Settings2UI();

            // Hide control eIf Edit Mode.
            STR_BOXNET_DSTNAME.Visible = false;
            TXT_DSTNAME.Visible = false;
            // Only destination setup shows the name row, which is then prefilled from
            // _Destination.
            if (Mode == CloudUploaderBase.FormMode.DestinationConfigure)
            {
                STR_BOXNET_DSTNAME.Visible = true;
                TXT_DSTNAME.Visible = true;
                TXT_DSTNAME.Text = _Destination.Name;
            }

            // Set form location at the center of parent form
            this.CenterToParent();
        }

        private void TXT_USERNAME_TextChanged(object sender, EventArgs e)
        {
            // Checks the raw text, so whitespace alone counts as filled here, even though
            // VerifySettings rejects it.
            if ((TXT_USERNAME.Text != "") && (TXT_PASSWORD.Text != ""))
            {
                STR_BOXNET_BROSWE.Enabled = true;
            }
            else
            {
                STR_BOXNET_BROSWE.Enabled = false;
            }
        }

        private void TXT_PASSWORD_TextChanged(object sender, EventArgs e)
        {
            if ((TXT_USERNAME.Text != "") && (TXT_PASSWORD.Text != ""))
            {
                STR_BOXNET_BROSWE.Enabled = true;
            }
            else
            {
                STR_BOXNET_BROSWE.Enabled = false;
            }
        }

        /// <summary>
        /// Any edit of the folder path, typed or set in code, leaves UploadID empty.
        /// </summary>
        private void TXT_COLLECTION_TextChanged(object sender, EventArgs e)
        {
            ((BoxNetSetting)_Settings).UploadID = "";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.STR_BOXNET_OK = new System.Windows.Forms.Button();
            this.TXT_COLLECTION = new System.Windows.Forms.TextBox();
            this.BTN_PROXY = new System.Windows.Forms.Button();
            this.STR_BOXNET_DSTNAME = new System.Windows.Forms.Label();
            this.STR_BOXNET_BROSWE = new System.Windows.Forms.Button();
            this.STR_BOXNET_SETTING = new System.Windows.Forms.GroupBox();
            this.STR_BOXNET_FOLDER = new System.Windows.Forms.Label();
            this.STR_BOXNET_PASSWORD = new System.Windows.Forms.Label();
            this.TXT_PASSWORD = new System.Windows.Forms.TextBox();
            this.STR_BOXNET_USRNAME = new System.Windows.Forms.Label();
            this.TXT_USERNAME = new System.Windows.Forms.TextBox();
            this.TXT_DSTNAME = new System.Windows.Forms.TextBox();
            this.STR_BOXNET_CANCEL = new System.Windows.Forms.Button();
            this.STR_BOXNET_SETTING.SuspendLayout();
            this.SuspendLayout();
            // 
            // STR_BOXNET_OK
            // 
            this.STR_BOXNET_OK.Location = new System.Drawing.Point(275, 151);
            this.STR_BOXNET_OK.Name = "STR_BOXNET_OK";
            this.STR_BOXNET_OK.Size = new System.Drawing.Size(100, 25);
            this.STR_BOXNET_OK.TabIndex = 13;
            this.STR_BOXNET_OK.Text = "OK";
            this.STR_BOXNET_OK.UseVisualStyleBackColor = true;
            this.STR_BOXNET_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // TXT_COLLECTION
            // 
            this.TXT_COLLECTION.Location = new System.Drawing.Point(158, 72);
            this.TXT_COLLECTION.Name = "TXT_COLLECTION";
            this.TXT_COLLECTION.Size = new System.Drawing.Size(200, 20);
            this.TXT_COLLECTION.TabIndex = 4;
            this.TXT_COLLECTION.TextChanged += new System.EventHandler(this.TXT_COLLECTION_TextChanged);
            // 
            // BTN_PROXY
            // 
            this.BTN_PROXY.Location = new System.Drawing.Point(364, 15);
            this.BTN_PROXY.Name = "BTN_PROXY";
            this.BTN_PROXY.Size = new System.Drawing.Size(100, 25);
            this.BTN_PROXY.TabIndex = 12;
            this.BTN_PROXY.Text = "Proxy...";
            this.BTN_PROXY.UseVisualStyleBackColor = true;
            this.BTN_PROXY.Visible = false;
            this.BTN_PROXY.Click += new System.EventHandler(this.BTN_PROXY_Click);
            // 
            // STR_BOXNET_DSTNAME
            // 
            this.STR_BOXNET_DSTNAME.AutoSize = true;
            this.STR_BOXNET_DSTNAME.Location = new System.Drawing.Point(8, 14);
            this.STR_BOXNET_DSTNAME.Name = "STR_BOXNET_DSTNAME";
            this.STR_BOXNET_DSTNAME.Size = new System.Drawing.Size(92, 13);
            this.STR_BOXNET_DSTNAME.TabIndex = 9;
            this.STR_BOXNET_DSTNAME.Text = "Destination name:";
            // 
            // STR_BOXNET_BROSWE
            // 
            this.STR_BOXNET_BROSWE.Location = new System.Drawing.Point(364, 69);
            this.STR_BOXNET_BROSWE.Name = "STR_BOXNET_BROSWE";
            this.STR_BOXNET_BROSWE.Size = new System.Drawing.Size(100, 25);
            this.STR_BOXNET_BROSWE.TabIndex = 5;
            this.STR_BOXNET_BROSWE.Text = "Browse...";
            this.STR_BOXNET_BROSWE.UseVisualStyleBackColor = true;
            this.STR_BOXNET_BROSWE.Click += new System.EventHandler(this.BTN_FOLDER_Click);
            // 
            // STR_BOXNET_SETTING
            // 
            this.STR_BOXNET_SETTING.Controls.Add(this.STR_BOXNET_BROSWE);
            this.STR_BOXNET_SETTING.Controls.Add(this.BTN_PROXY);
            this.STR_BOXNET_SETTING.Controls.Add(this.TXT_COLLECTION);
            this.STR_BOXNET_SETTING.Controls.Add(this.STR_BOXNET_FOLDER);
            this.STR_BOXNET_SETTING.Controls.Add(this.STR_BOXNET_PASSWORD);
            this.STR_BOXNET_SETTING.Controls.Add(this.TXT_PASSWORD);
            this.STR_BOXNET_SETTING.Controls.Add(this.STR_BOXNET_USRNAME);
            this.STR_BOXNET_SETTING.Controls.Add(this.TXT_USERNAME);
            this.STR_BOXNET_SETTING.Location = new System.Drawing.Point(5, 37);
            this.STR_BOXNET_SETTING.Name = "STR_BOXNET_SETTING";
            this.STR_BOXNET_SETTING.Size = new System.Drawing.Size(474, 104);
            this.STR_BOXNET_SETTING.TabIndex = 11;
            this.STR_BOXNET_SETTING.TabStop = false;
            this.STR_BOXNET_SETTING.Text = "Settings";
            // 
            // STR_BOXNET_FOLDER
            // 
            this.STR_BOXNET_FOLDER.AutoSize = true;
            this.STR_BOXNET_FOLDER.Location = new System.Drawing.Point(46, 75);
            this.STR_BOXNET_FOLDER.Name = "STR_BOXNET_FOLDER";
            this.STR_BOXNET_FOLDER.Size = new System.Drawing.Size(39, 13);
            this.STR_BOXNET_FOLDER.TabIndex = 6;
            this.STR_BOXNET_FOLDER.Text = "Folder:";
            // 
            // STR_BOXNET_PASSWORD
            // 
            this.STR_BOXNET_PASSWORD.AutoSize = true;
            this.STR_BOXNET_PASSWORD.Location = new System.Drawing.Point(46, 48);
            this.STR_BOXNET_PASSWORD.Name = "STR_BOXNET_PASSWORD";
            this.STR_BOXNET_PASSWORD.Size = new System.Drawing.Size(56, 13);
            this.STR_BOXNET_PASSWORD.TabIndex = 4;
            this.STR_BOXNET_PASSWORD.Text = "Password:";
            // 
            // TXT_PASSWORD
            // 
            this.TXT_PASSWORD.Location = new System.Drawing.Point(158, 44);
            this.TXT_PASSWORD.Name = "TXT_PASSWORD";
            this.TXT_PASSWORD.PasswordChar = '*';
            this.TXT_PASSWORD.Size = new System.Drawing.Size(200, 20);
            this.TXT_PASSWORD.TabIndex = 3;
            this.TXT_PASSWORD.TextChanged += new System.EventHandler(this.TXT_PASSWORD_TextChanged);
            // 
            // STR_BOXNET_USRNAME
            // 
            this.STR_BOXNET_USRNAME.AutoSize = true;
            this.STR_BOXNET_USRNAME.Location = new System.Drawing.Point(46, 21);
            this.STR_BOXNET_USRNAME.Name = "STR_BOXNET_USRNAME";
            this.STR_BOXNET_USRNAME.Size = new System.Drawing.Size(58, 13);
            this.STR_BOXNET_USRNAME.TabIndex = 2;
            this.STR_BOXNET_USRNAME.Text = "Username:";
            // 
            // TXT_USERNAME
            // 
            this.TXT_USERNAME.Location = new System.Drawing.Point(158, 18);
            this.TXT_USERNAME.Name = "TXT_USERNAME";
            this.TXT_USERNAME.Size = new System.Drawing.Size(200, 20);
            this.TXT_USERNAME.TabIndex = 2;
            this.TXT_USERNAME.TextChanged += new System.EventHandler(this.TXT_USERNAME_TextChanged);
            // 
            // TXT_DSTNAME
            // 
            this.TXT_DSTNAME.Location = new System.Drawing.Point(161, 11);
            this.TXT_DSTNAME.MaxLength = 170;
            this.TXT_DSTNAME.Name = "TXT_DSTNAME";
            this.TXT_DSTNAME.Size = new System.Drawing.Size(318, 20);
            this.TXT_DSTNAME.TabIndex = 10;
            // 
            // STR_BOXNET_CANCEL
            // 
            this.STR_BOXNET_CANCEL.Location = new System.Drawing.Point(380, 151);
            this.STR_BOXNET_CANCEL.Name = "STR_BOXNET_CANCEL";
            this.STR_BOXNET_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.STR_BOXNET_CANCEL.TabIndex = 14;
            this.STR_BOXNET_CANCEL.Text = "Cancel";
            this.STR_BOXNET_CANCEL.UseVisualStyleBackColor = true;
            this.STR_BOXNET_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // STR_BOXNET_TITLE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 185);
            this.Controls.Add(this.STR_BOXNET_OK);
            this.Controls.Add(this.STR_BOXNET_DSTNAME);
            this.Controls.Add(this.STR_BOXNET_SETTING);
            this.Controls.Add(this.TXT_DSTNAME);
            this.Controls.Add(this.STR_BOXNET_CANCEL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STR_BOXNET_TITLE";
            this.Text = "Box Connector";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.STR_BOXNET_SETTING.ResumeLayout(false);
            this.STR_BOXNET_SETTING.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

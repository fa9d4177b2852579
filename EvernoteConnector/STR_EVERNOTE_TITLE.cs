/*
 * Implements the Evernote settings dialog on ConnectorFormBase. It keeps the chosen notebook only
 * as text in _Settings.Directory, with no separate id. On Load it fills the boxes from _Settings,
 * shows the destination name row only during destination setup, and sets the Browse button from
 * the credential boxes. Proxy and Browse copy the boxes into _Settings before opening their own
 * dialogs on that object. OK stores the trimmed destination name, lets ApplySettings decide, and
 * then closes or refocuses according to LastUIError.
 */
using CloudUploaderBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace EvernoteConnector
{
    /// <summary>
    /// Settings dialog for the connector, with credentials, notebook and, for a new destination,
    /// its name.
    /// </summary>
    public class STR_EVERNOTE_TITLE : ConnectorFormBase
    {
        /// <summary>
        /// Controls created in InitializeComponent. BTN_PROXY starts hidden, and after Load,
        /// DetermineFolderBtnStatus alone decides whether STR_EVERNOTE_BROSWE is enabled.
        /// </summary>
        private System.Windows.Forms.Button STR_EVERNOTE_OK;
        private System.Windows.Forms.TextBox TXT_COLLECTION;
        private System.Windows.Forms.Button BTN_PROXY;
        private System.Windows.Forms.Label STR_EVERNOTE_DSTNAME;
        private System.Windows.Forms.Button STR_EVERNOTE_BROSWE;
        private System.Windows.Forms.GroupBox STR_EVERNOTE_SETTING;
        private System.Windows.Forms.Label STR_EVERNOTE_FOLDER;
        private System.Windows.Forms.Label STR_EVERNOTE_PASSWORD;
        private System.Windows.Forms.TextBox TXT_PASSWORD;
        private System.Windows.Forms.Label STR_EVERNOTE_USRNAME;
        private System.Windows.Forms.TextBox TXT_USERNAME;
        private System.Windows.Forms.TextBox TXT_DSTNAME;
        private System.Windows.Forms.Button STR_EVERNOTE_CANCEL;

        /// <summary>
        /// Nothing is ever added to this container, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.STR_EVERNOTE_OK = new System.Windows.Forms.Button();
            this.TXT_COLLECTION = new System.Windows.Forms.TextBox();
            this.BTN_PROXY = new System.Windows.Forms.Button();
            this.STR_EVERNOTE_DSTNAME = new System.Windows.Forms.Label();
            this.STR_EVERNOTE_BROSWE = new System.Windows.Forms.Button();
            this.STR_EVERNOTE_SETTING = new System.Windows.Forms.GroupBox();
            this.STR_EVERNOTE_FOLDER = new System.Windows.Forms.Label();
            this.STR_EVERNOTE_PASSWORD = new System.Windows.Forms.Label();
            this.TXT_PASSWORD = new System.Windows.Forms.TextBox();
            this.STR_EVERNOTE_USRNAME = new System.Windows.Forms.Label();
            this.TXT_USERNAME = new System.Windows.Forms.TextBox();
            this.TXT_DSTNAME = new System.Windows.Forms.TextBox();
            this.STR_EVERNOTE_CANCEL = new System.Windows.Forms.Button();
            this.STR_EVERNOTE_SETTING.SuspendLayout();
            this.SuspendLayout();
            // 
            // STR_EVERNOTE_OK
            // 
            this.STR_EVERNOTE_OK.Location = new System.Drawing.Point(275, 151);
            this.STR_EVERNOTE_OK.Name = "STR_EVERNOTE_OK";
            this.STR_EVERNOTE_OK.Size = new System.Drawing.Size(100, 25);
            this.STR_EVERNOTE_OK.TabIndex = 13;
            this.STR_EVERNOTE_OK.Text = "OK";
            this.STR_EVERNOTE_OK.UseVisualStyleBackColor = true;
            this.STR_EVERNOTE_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // TXT_COLLECTION
            // 
            this.TXT_COLLECTION.Location = new System.Drawing.Point(158, 72);
            this.TXT_COLLECTION.Name = "TXT_COLLECTION";
            this.TXT_COLLECTION.Size = new System.Drawing.Size(200, 20);
            this.TXT_COLLECTION.TabIndex = 4;
            // 
            // BTN_PROXY
            // 
            this.BTN_PROXY.Location = new System.Drawing.Point(364, 19);
            this.BTN_PROXY.Name = "BTN_PROXY";
            this.BTN_PROXY.Size = new System.Drawing.Size(100, 25);
            this.BTN_PROXY.TabIndex = 12;
            this.BTN_PROXY.Text = "Proxy...";
            this.BTN_PROXY.UseVisualStyleBackColor = true;
            this.BTN_PROXY.Visible = false;
            this.BTN_PROXY.Click += new System.EventHandler(this.BTN_PROXY_Click);
            // 
            // STR_EVERNOTE_DSTNAME
            // 
            this.STR_EVERNOTE_DSTNAME.AutoSize = true;
            this.STR_EVERNOTE_DSTNAME.Location = new System.Drawing.Point(8, 14);
            this.STR_EVERNOTE_DSTNAME.Name = "STR_EVERNOTE_DSTNAME";
            this.STR_EVERNOTE_DSTNAME.Size = new System.Drawing.Size(92, 13);
            this.STR_EVERNOTE_DSTNAME.TabIndex = 9;
            this.STR_EVERNOTE_DSTNAME.Text = "Destination name:";
            // 
            // STR_EVERNOTE_BROSWE
            // 
            this.STR_EVERNOTE_BROSWE.Location = new System.Drawing.Point(364, 69);
            this.STR_EVERNOTE_BROSWE.Name = "STR_EVERNOTE_BROSWE";
            this.STR_EVERNOTE_BROSWE.Size = new System.Drawing.Size(100, 25);
            this.STR_EVERNOTE_BROSWE.TabIndex = 5;
            this.STR_EVERNOTE_BROSWE.Text = "Browse...";
            this.STR_EVERNOTE_BROSWE.UseVisualStyleBackColor = true;
            this.STR_EVERNOTE_BROSWE.Click += new System.EventHandler(this.BTN_FOLDER_Click);
            // 
            // STR_EVERNOTE_SETTING
            // 
            this.STR_EVERNOTE_SETTING.Controls.Add(this.STR_EVERNOTE_BROSWE);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.BTN_PROXY);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.TXT_COLLECTION);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.STR_EVERNOTE_FOLDER);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.STR_EVERNOTE_PASSWORD);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.TXT_PASSWORD);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.STR_EVERNOTE_USRNAME);
            this.STR_EVERNOTE_SETTING.Controls.Add(this.TXT_USERNAME);
            this.STR_EVERNOTE_SETTING.Location = new System.Drawing.Point(5, 37);
            this.STR_EVERNOTE_SETTING.Name = "STR_EVERNOTE_SETTING";
            this.STR_EVERNOTE_SETTING.Size = new System.Drawing.Size(474, 104);
            this.STR_EVERNOTE_SETTING.TabIndex = 11;
            this.STR_EVERNOTE_SETTING.TabStop = false;
            this.STR_EVERNOTE_SETTING.Text = "Settings";
            // 
            // STR_EVERNOTE_FOLDER
            // 
            this.STR_EVERNOTE_FOLDER.AutoSize = true;
            this.STR_EVERNOTE_FOLDER.Location = new System.Drawing.Point(46, 75);
            this.STR_EVERNOTE_FOLDER.Name = "STR_EVERNOTE_FOLDER";
            this.STR_EVERNOTE_FOLDER.Size = new System.Drawing.Size(57, 13);
            this.STR_EVERNOTE_FOLDER.TabIndex = 6;
            this.STR_EVERNOTE_FOLDER.Text = "Notebook:";
            // 
            // STR_EVERNOTE_PASSWORD
            // 
            this.STR_EVERNOTE_PASSWORD.AutoSize = true;
            this.STR_EVERNOTE_PASSWORD.Location = new System.Drawing.Point(46, 48);
            this.STR_EVERNOTE_PASSWORD.Name = "STR_EVERNOTE_PASSWORD";
            this.STR_EVERNOTE_PASSWORD.Size = new System.Drawing.Size(56, 13);
            this.STR_EVERNOTE_PASSWORD.TabIndex = 4;
            this.STR_EVERNOTE_PASSWORD.Text = "Password:";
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
            // STR_EVERNOTE_USRNAME
            // 
            this.STR_EVERNOTE_USRNAME.AutoSize = true;
            this.STR_EVERNOTE_USRNAME.Location = new System.Drawing.Point(46, 21);
            this.STR_EVERNOTE_USRNAME.Name = "STR_EVERNOTE_USRNAME";
            this.STR_EVERNOTE_USRNAME.Size = new System.Drawing.Size(58, 13);
            this.STR_EVERNOTE_USRNAME.TabIndex = 2;
            this.STR_EVERNOTE_USRNAME.Text = "Username:";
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
            // STR_EVERNOTE_CANCEL
            // 
            this.STR_EVERNOTE_CANCEL.Location = new System.Drawing.Point(380, 151);
            this.STR_EVERNOTE_CANCEL.Name = "STR_EVERNOTE_CANCEL";
            this.STR_EVERNOTE_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.STR_EVERNOTE_CANCEL.TabIndex = 14;
            this.STR_EVERNOTE_CANCEL.Text = "Cancel";
            this.STR_EVERNOTE_CANCEL.UseVisualStyleBackColor = true;
            this.STR_EVERNOTE_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // STR_EVERNOTE_TITLE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 185);
            this.Controls.Add(this.STR_EVERNOTE_OK);
            this.Controls.Add(this.STR_EVERNOTE_DSTNAME);
            this.Controls.Add(this.STR_EVERNOTE_SETTING);
            this.Controls.Add(this.TXT_DSTNAME);
            this.Controls.Add(this.STR_EVERNOTE_CANCEL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STR_EVERNOTE_TITLE";
            this.Text = "Evernote Connector";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.STR_EVERNOTE_SETTING.ResumeLayout(false);
            this.STR_EVERNOTE_SETTING.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public STR_EVERNOTE_TITLE()
        {
            // Controls are built before SetResource runs. _Settings is then replaced with an
            // EvernoteSetting, which the cast in BTN_FOLDER_Click relies on.
            InitializeComponent();
            SetResource(Resources.EvernoteResource.ResourceBase);
            _Settings = new EvernoteSetting();
        }

        protected override void UI2Settings()
        {
            _Settings.Account.User = TXT_USERNAME.Text.Trim();
            // The password is kept as typed, untrimmed, unlike the user name and the notebook.
            _Settings.Account.Password = TXT_PASSWORD.Text;
            _Settings.Directory = TXT_COLLECTION.Text.Trim();
        }

        protected override void Settings2UI()
        {
            // one-way navigation from _Settings to UI setting
            TXT_USERNAME.Text = _Settings.Account.User;
            TXT_PASSWORD.Text = _Settings.Account.Password;
            // No handler reacts to this box's text, so nothing else in _Settings changes when it
            // is set.
            TXT_COLLECTION.Text = _Settings.Directory;
            return;
        }

        /// <summary>
        /// Only the username and password are required, both after trimming. The notebook may be
        /// empty.
        /// </summary>
        protected override bool VerifySettings()
        {
            string strUser = TXT_USERNAME.Text.Trim();
            // Trimmed only for this check; UI2Settings still stores the password untrimmed.
            string strPasswd = TXT_PASSWORD.Text.Trim();

            if (string.IsNullOrEmpty(strUser) || string.IsNullOrEmpty(strPasswd))
            {
                string strMessage = Resources.EvernoteResource.GetString("STR_EVERNOTE_EMPTYSETTINGS");
                // Each placeholder in the message becomes a blank line.
                strMessage = strMessage.Replace("<%RETURN%>", "\r\n\r\n");
                MessageBox.Show(this,
                    strMessage,
                    CloudUploaderBase.Resources.CloudUploaderBaseResource.GetString("ErrorTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #region Event Handler
        private void BTN_PROXY_Click(object sender, EventArgs e)
        {
            // The current text is copied into _Settings first, because the proxy dialog receives
            // that same settings object.
            UI2Settings();
            ProxyForm proxyForm = new ProxyForm();
            proxyForm.Setting = _Settings;
            proxyForm.ShowDialog();
            proxyForm.Dispose();
        }

        private void BTN_FOLDER_Click(object sender, EventArgs e)
        {
            // The current credentials are copied into _Settings first, because the folder dialog
            // receives that same settings object.
            UI2Settings();
            STR_EVERNOTE_FOLDER_TITLE fileFolderForm = new STR_EVERNOTE_FOLDER_TITLE();
            fileFolderForm.Setting = (EvernoteSetting)_Settings;
            if (System.Windows.Forms.DialogResult.OK == fileFolderForm.ShowDialog())
            {
                // Only an OK result changes the text. Directory is also set at once, so _Settings
                // matches the box even before OK is pressed.
                TXT_COLLECTION.Text = fileFolderForm.CurrentSelectedFolder;
                _Settings.Directory = TXT_COLLECTION.Text;
            }
            fileFolderForm.Dispose();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // The trimmed destination name is stored before ApplySettings runs.
            _UIDestinationName = TXT_DSTNAME.Text.Trim();
            // The switch runs only when applying fails, so a successful apply closes the dialog
            // straight away.
            if (!ApplySettings())
            {
                // Name and connection errors keep the dialog open with focus on the field to
                // correct. Any other error closes it.
                switch (LastUIError)
                {
                    case UIError.DestinationNameError:
                        TXT_DSTNAME.Focus();
                        break;
                    case UIError.MissingSettings:
                        TXT_USERNAME.Focus();
                        break;
                    case UIError.SavingSettingError:
                        // A duplicated destination name closes the dialog with a Cancel result
                        // rather than returning the user to the name box.
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Close();
                        break;
                    // Any other error closes the dialog without moving focus.
                    default:
                        this.Close();
                        break;
                }
            }
            else
            {
                this.Close();
            }
        }

        private void BTN_CANCEL_Click(object sender, EventArgs e)
        {
            // When CancelSettings returns false, the dialog stays open.
            if (!CancelSettings())
            {
                return;
            }

            this.Close();
        }
        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            Initialize();

            // Filling the boxes fires the credential TextChanged handlers, but only for a box
            // whose text actually changes.
            Settings2UI();

            // The destination name row is hidden unless a new destination is being created, and
            // only then is it prefilled from _Destination.
            STR_EVERNOTE_DSTNAME.Visible = false;
            TXT_DSTNAME.Visible = false;
            if (FormMode.DestinationConfigure == Mode)
            {
                STR_EVERNOTE_DSTNAME.Visible = true;
                TXT_DSTNAME.Visible = true;
                TXT_DSTNAME.Text = _Destination.Name;
            }

            // Needed because assigning a box the text it already holds raises no TextChanged. With
            // empty saved credentials the handlers never run, and Browse, enabled in the designer,
            // would stay on.
            DetermineFolderBtnStatus();

            CenterToParent();
        }

        /// <summary>
        /// Both credential boxes share one rule for the Browse button.
        /// </summary>
        private void TXT_USERNAME_TextChanged(object sender, EventArgs e)
        {
            DetermineFolderBtnStatus();
        }

        private void TXT_PASSWORD_TextChanged(object sender, EventArgs e)
        {
            DetermineFolderBtnStatus();
        }

        private void DetermineFolderBtnStatus()
        {
            // Browse is enabled on the raw text, so whitespace-only entries still enable it, while
            // VerifySettings trims and rejects them.
            if ((TXT_USERNAME.Text != "") && (TXT_PASSWORD.Text != ""))
            {
                STR_EVERNOTE_BROSWE.Enabled = true;
            }
            else
            {
                STR_EVERNOTE_BROSWE.Enabled = false;
            }
        }
    }
}

/*
 * Dialog for editing a WebDAV destination. UI2Settings copies the username, password, folder and
 * server boxes into the shared _Settings object, and Settings2UI copies them back. On load the
 * controls are filled from settings, and the destination name field is shown only when configuring
 * a destination. The Proxy and Browse dialogs call UI2Settings first so they see what is currently
 * typed. OK stores the trimmed destination name, then uses the ApplySettings result and
 * LastUIError to decide which field to focus or whether to close.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CloudUploaderBase;
using CloudUploaderBase.Resources;

using WebDavConnector.Resources;

namespace WebDavConnector
{
    public partial class STR_WEBDAV_TITLE : ConnectorFormBase
    {

        public STR_WEBDAV_TITLE()
        {
            InitializeComponent();

            SetResource( WebDavResource.ResourceBase );

            // The server code casts _Settings to WebDavSetting, so it must keep that type.
            _Settings = new WebDavSetting();

        }

        protected override void UI2Settings()
        {
            _Settings.Account.User  = TXT_USERNAME.Text.Trim();
            // The password is kept as typed, since spaces may belong to it.
            _Settings.Account.Password  = TXT_PASSWORD.Text;
            _Settings.Directory             = TXT_COLLECTION.Text.Trim();
            ((WebDavSetting )_Settings).Server = TXT_SERVER.Text.Trim();
        }

        protected override void Settings2UI()
        {
            TXT_USERNAME.Text = _Settings.Account.User;
            TXT_PASSWORD.Text = _Settings.Account.Password;
            TXT_COLLECTION.Text = _Settings.Directory;
            TXT_SERVER.Text = ((WebDavSetting)_Settings).Server;
        }

        protected override bool VerifySettings()
        {
            // Only the server is required. It is read from the text box rather than from
            // _Settings, so no UI2Settings call is needed before this check.
            string strServer = TXT_SERVER.Text.Trim();

            if( string.IsNullOrEmpty( strServer ) )
            {
                string strMessage = WebDavResource.GetString( "STR_WEBDAV_EMPTYSETTINGS" );
                // The placeholder becomes two line breaks, which leaves a blank line in the
                // message.
                strMessage = strMessage.Replace("<%RETURN%>", Environment.NewLine + Environment.NewLine);

                MessageBox.Show(this,
                    strMessage,
                    CloudUploaderBaseResource.GetString("ErrorTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            return true;
        }

        private void BTN_PROXY_Click(object sender, EventArgs e)
        {
            UI2Settings();
            ProxyForm formProxy  = new ProxyForm();
            formProxy.Setting    = _Settings;
            formProxy.ShowDialog();
            formProxy.Dispose();
        }

        // Browse For Folder
        private void BTN_FOLDER_Click( object sender, EventArgs e )
        {
            UI2Settings();
            STR_WEBDAV_FOLDER_TITLE dlgFolder = new STR_WEBDAV_FOLDER_TITLE();
            dlgFolder.Setting = ( WebDavSetting )_Settings;
            if (DialogResult.OK == dlgFolder.ShowDialog())
            {
                // The first character of the returned path is dropped. For example, "/docs"
                // becomes "docs", while a one-character result such as "/" is kept as is.
                if (dlgFolder.CurrentSelectedFolder.Length > 1)
                {
                    TXT_COLLECTION.Text = dlgFolder.CurrentSelectedFolder.Substring(1);
                }
                else
                {
                    TXT_COLLECTION.Text = dlgFolder.CurrentSelectedFolder;
                }
                // Writing Directory straight away lets a later Proxy or Browse call see the chosen
                // folder before OK is pressed.
                _Settings.Directory = TXT_COLLECTION.Text;
            }
            dlgFolder.Dispose();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            _UIDestinationName = TXT_DSTNAME.Text.Trim();


            // Apply the settings and validate the UI
            if( false == ApplySettings() )
            {
                // Any other error value falls out of the switch and reaches Close below.
                switch( LastUIError )
                {
                    case UIError.DestinationNameError :
                        TXT_DSTNAME.Focus();
                        return;
                    case UIError.MissingSettings :
                        TXT_SERVER.Focus();
                        return;
                    case UIError.SavingSettingError :
                        // If saving fails, the form closes with a Cancel result instead of staying
                        // open.
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                }
            }

            this.Close();
        }

        private void BTN_CANCEL_Click(object sender, EventArgs e)
        {
            // When CancelSettings returns false, the form stays open.
            if( false == CancelSettings()  )
                return;

            this.Close();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            //Initialize the form and show the UI.
            Initialize();
            Settings2UI();

            // Hide the destination name control during the settings mode.
            STR_WEBDAV_DSTNAME.Visible = false;
            TXT_DSTNAME.Visible = false;

            // if its in Editing mode, show the destination name.
            if( Mode == FormMode.DestinationConfigure )
            {
                STR_WEBDAV_DSTNAME.Visible = true;
                TXT_DSTNAME.Visible = true;
                TXT_DSTNAME.Text = _Destination.Name;
            }

            // Settings2UI only raises TextChanged if the server text actually changes. With an
            // empty server it does not, so this call is what sets the initial state of the Browse
            // button.
            DetermineFolderBtnStatus();

            // Finally center the form to screen and return
            CenterToParent();
        }

        private void TXT_USERNAME_TextChanged(object sender, EventArgs e)
        {

        }

        private void TXT_PASSWORD_TextChanged(object sender, EventArgs e)
        {

        }

        private void TXT_SERVER_TextChanged(object sender, EventArgs e)
        {
            DetermineFolderBtnStatus();
        }

        private void DetermineFolderBtnStatus()
        {
            // The test uses untrimmed text, so a server of only spaces enables Browse even though
            // VerifySettings rejects it.
            if (TXT_SERVER.Text != "")
            {
                STR_WEBDAV_BROSWE.Enabled = true;
            }
            else
            {
                STR_WEBDAV_BROSWE.Enabled = false;
            }
        }
    }
}

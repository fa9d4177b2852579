namespace WebDavConnector
{
    partial class STR_WEBDAV_TITLE
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.STR_WEBDAV_OK = new System.Windows.Forms.Button();
            this.TXT_COLLECTION = new System.Windows.Forms.TextBox();
            this.BTN_PROXY = new System.Windows.Forms.Button();
            this.STR_WEBDAV_DSTNAME = new System.Windows.Forms.Label();
            this.STR_WEBDAV_BROSWE = new System.Windows.Forms.Button();
            this.STR_WEBDAV_SETTING = new System.Windows.Forms.GroupBox();
            this.STR_WEBDAV_SERVER = new System.Windows.Forms.Label();
            this.TXT_SERVER = new System.Windows.Forms.TextBox();
            this.STR_WEBDAV_FOLDER = new System.Windows.Forms.Label();
            this.STR_WEBDAV_PASSWORD = new System.Windows.Forms.Label();
            this.TXT_PASSWORD = new System.Windows.Forms.TextBox();
            this.STR_WEBDAV_USRNAME = new System.Windows.Forms.Label();
            this.TXT_USERNAME = new System.Windows.Forms.TextBox();
            this.TXT_DSTNAME = new System.Windows.Forms.TextBox();
            this.STR_WEBDAV_CANCEL = new System.Windows.Forms.Button();
            this.STR_WEBDAV_SETTING.SuspendLayout();
            this.SuspendLayout();
            // 
            // STR_WEBDAV_OK
            // 
            this.STR_WEBDAV_OK.Location = new System.Drawing.Point(280, 178);
            this.STR_WEBDAV_OK.Name = "STR_WEBDAV_OK";
            this.STR_WEBDAV_OK.Size = new System.Drawing.Size(100, 25);
            this.STR_WEBDAV_OK.TabIndex = 12;
            this.STR_WEBDAV_OK.Text = "OK";
            this.STR_WEBDAV_OK.UseVisualStyleBackColor = true;
            this.STR_WEBDAV_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // TXT_COLLECTION
            // 
            this.TXT_COLLECTION.Location = new System.Drawing.Point(156, 96);
            this.TXT_COLLECTION.Name = "TXT_COLLECTION";
            this.TXT_COLLECTION.Size = new System.Drawing.Size(200, 20);
            this.TXT_COLLECTION.TabIndex = 9;
            // 
            // BTN_PROXY
            // 
            this.BTN_PROXY.Location = new System.Drawing.Point(362, 15);
            this.BTN_PROXY.Name = "BTN_PROXY";
            this.BTN_PROXY.Size = new System.Drawing.Size(100, 25);
            this.BTN_PROXY.TabIndex = 11;
            this.BTN_PROXY.Text = "Proxy...";
            this.BTN_PROXY.UseVisualStyleBackColor = true;
            this.BTN_PROXY.Visible = false;
            this.BTN_PROXY.Click += new System.EventHandler(this.BTN_PROXY_Click);
            // 
            // STR_WEBDAV_DSTNAME
            // 
            this.STR_WEBDAV_DSTNAME.AutoSize = true;
            this.STR_WEBDAV_DSTNAME.Location = new System.Drawing.Point(12, 16);
            this.STR_WEBDAV_DSTNAME.Name = "STR_WEBDAV_DSTNAME";
            this.STR_WEBDAV_DSTNAME.Size = new System.Drawing.Size(92, 13);
            this.STR_WEBDAV_DSTNAME.TabIndex = 11;
            this.STR_WEBDAV_DSTNAME.Text = "Destination name:";
            // 
            // STR_WEBDAV_BROSWE
            // 
            this.STR_WEBDAV_BROSWE.Location = new System.Drawing.Point(362, 94);
            this.STR_WEBDAV_BROSWE.Name = "STR_WEBDAV_BROSWE";
            this.STR_WEBDAV_BROSWE.Size = new System.Drawing.Size(100, 25);
            this.STR_WEBDAV_BROSWE.TabIndex = 10;
            this.STR_WEBDAV_BROSWE.Text = "Browse...";
            this.STR_WEBDAV_BROSWE.UseVisualStyleBackColor = true;
            this.STR_WEBDAV_BROSWE.Click += new System.EventHandler(this.BTN_FOLDER_Click);
            // 
            // STR_WEBDAV_SETTING
            // 
            this.STR_WEBDAV_SETTING.Controls.Add(this.STR_WEBDAV_SERVER);
            this.STR_WEBDAV_SETTING.Controls.Add(this.BTN_PROXY);
            this.STR_WEBDAV_SETTING.Controls.Add(this.STR_WEBDAV_BROSWE);
            this.STR_WEBDAV_SETTING.Controls.Add(this.TXT_SERVER);
            this.STR_WEBDAV_SETTING.Controls.Add(this.TXT_COLLECTION);
            this.STR_WEBDAV_SETTING.Controls.Add(this.STR_WEBDAV_FOLDER);
            this.STR_WEBDAV_SETTING.Controls.Add(this.STR_WEBDAV_PASSWORD);
            this.STR_WEBDAV_SETTING.Controls.Add(this.TXT_PASSWORD);
            this.STR_WEBDAV_SETTING.Controls.Add(this.STR_WEBDAV_USRNAME);
            this.STR_WEBDAV_SETTING.Controls.Add(this.TXT_USERNAME);
            this.STR_WEBDAV_SETTING.Location = new System.Drawing.Point(9, 39);
            this.STR_WEBDAV_SETTING.Name = "STR_WEBDAV_SETTING";
            this.STR_WEBDAV_SETTING.Size = new System.Drawing.Size(474, 128);
            this.STR_WEBDAV_SETTING.TabIndex = 10;
            this.STR_WEBDAV_SETTING.TabStop = false;
            this.STR_WEBDAV_SETTING.Text = "Settings";
            // 
            // STR_WEBDAV_SERVER
            // 
            this.STR_WEBDAV_SERVER.AutoSize = true;
            this.STR_WEBDAV_SERVER.Location = new System.Drawing.Point(44, 73);
            this.STR_WEBDAV_SERVER.Name = "STR_WEBDAV_SERVER";
            this.STR_WEBDAV_SERVER.Size = new System.Drawing.Size(41, 13);
            this.STR_WEBDAV_SERVER.TabIndex = 14;
            this.STR_WEBDAV_SERVER.Text = "Server:";
            // 
            // TXT_SERVER
            // 
            this.TXT_SERVER.Location = new System.Drawing.Point(156, 70);
            this.TXT_SERVER.Name = "TXT_SERVER";
            this.TXT_SERVER.Size = new System.Drawing.Size(200, 20);
            this.TXT_SERVER.TabIndex = 8;
            this.TXT_SERVER.TextChanged += new System.EventHandler(this.TXT_SERVER_TextChanged);
            // 
            // STR_WEBDAV_FOLDER
            // 
            this.STR_WEBDAV_FOLDER.AutoSize = true;
            this.STR_WEBDAV_FOLDER.Location = new System.Drawing.Point(44, 99);
            this.STR_WEBDAV_FOLDER.Name = "STR_WEBDAV_FOLDER";
            this.STR_WEBDAV_FOLDER.Size = new System.Drawing.Size(39, 13);
            this.STR_WEBDAV_FOLDER.TabIndex = 15;
            this.STR_WEBDAV_FOLDER.Text = "Folder:";
            // 
            // STR_WEBDAV_PASSWORD
            // 
            this.STR_WEBDAV_PASSWORD.AutoSize = true;
            this.STR_WEBDAV_PASSWORD.Location = new System.Drawing.Point(44, 47);
            this.STR_WEBDAV_PASSWORD.Name = "STR_WEBDAV_PASSWORD";
            this.STR_WEBDAV_PASSWORD.Size = new System.Drawing.Size(56, 13);
            this.STR_WEBDAV_PASSWORD.TabIndex = 13;
            this.STR_WEBDAV_PASSWORD.Text = "Password:";
            // 
            // TXT_PASSWORD
            // 
            this.TXT_PASSWORD.Location = new System.Drawing.Point(156, 44);
            this.TXT_PASSWORD.Name = "TXT_PASSWORD";
            this.TXT_PASSWORD.PasswordChar = '*';
            this.TXT_PASSWORD.Size = new System.Drawing.Size(200, 20);
            this.TXT_PASSWORD.TabIndex = 7;
            this.TXT_PASSWORD.TextChanged += new System.EventHandler(this.TXT_PASSWORD_TextChanged);
            // 
            // STR_WEBDAV_USRNAME
            // 
            this.STR_WEBDAV_USRNAME.AutoSize = true;
            this.STR_WEBDAV_USRNAME.Location = new System.Drawing.Point(44, 21);
            this.STR_WEBDAV_USRNAME.Name = "STR_WEBDAV_USRNAME";
            this.STR_WEBDAV_USRNAME.Size = new System.Drawing.Size(58, 13);
            this.STR_WEBDAV_USRNAME.TabIndex = 12;
            this.STR_WEBDAV_USRNAME.Text = "Username:";
            // 
            // TXT_USERNAME
            // 
            this.TXT_USERNAME.Location = new System.Drawing.Point(156, 18);
            this.TXT_USERNAME.Name = "TXT_USERNAME";
            this.TXT_USERNAME.Size = new System.Drawing.Size(200, 20);
            this.TXT_USERNAME.TabIndex = 6;
            this.TXT_USERNAME.TextChanged += new System.EventHandler(this.TXT_USERNAME_TextChanged);
            // 
            // TXT_DSTNAME
            // 
            this.TXT_DSTNAME.Location = new System.Drawing.Point(165, 13);
            this.TXT_DSTNAME.MaxLength = 170;
            this.TXT_DSTNAME.Name = "TXT_DSTNAME";
            this.TXT_DSTNAME.Size = new System.Drawing.Size(318, 20);
            this.TXT_DSTNAME.TabIndex = 4;
            // 
            // STR_WEBDAV_CANCEL
            // 
            this.STR_WEBDAV_CANCEL.Location = new System.Drawing.Point(385, 178);
            this.STR_WEBDAV_CANCEL.Name = "STR_WEBDAV_CANCEL";
            this.STR_WEBDAV_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.STR_WEBDAV_CANCEL.TabIndex = 13;
            this.STR_WEBDAV_CANCEL.Text = "Cancel";
            this.STR_WEBDAV_CANCEL.UseVisualStyleBackColor = true;
            this.STR_WEBDAV_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // STR_WEBDAV_TITLE
            // 
            this.AcceptButton = this.STR_WEBDAV_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 212);
            this.Controls.Add(this.STR_WEBDAV_OK);
            this.Controls.Add(this.STR_WEBDAV_DSTNAME);
            this.Controls.Add(this.STR_WEBDAV_SETTING);
            this.Controls.Add(this.TXT_DSTNAME);
            this.Controls.Add(this.STR_WEBDAV_CANCEL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STR_WEBDAV_TITLE";
            this.Text = "Custom Cloud Connector";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.STR_WEBDAV_SETTING.ResumeLayout(false);
            this.STR_WEBDAV_SETTING.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        private System.Windows.Forms.Button STR_WEBDAV_OK;
        private System.Windows.Forms.TextBox TXT_COLLECTION;
        private System.Windows.Forms.Button BTN_PROXY;
        private System.Windows.Forms.Label STR_WEBDAV_DSTNAME;
        private System.Windows.Forms.Button STR_WEBDAV_BROSWE;
        private System.Windows.Forms.GroupBox STR_WEBDAV_SETTING;
        private System.Windows.Forms.Label STR_WEBDAV_FOLDER;
        private System.Windows.Forms.Label STR_WEBDAV_PASSWORD;
        private System.Windows.Forms.TextBox TXT_PASSWORD;
        private System.Windows.Forms.Label STR_WEBDAV_USRNAME;
        private System.Windows.Forms.TextBox TXT_USERNAME;
        private System.Windows.Forms.TextBox TXT_DSTNAME;
        private System.Windows.Forms.Button STR_WEBDAV_CANCEL;
        private System.Windows.Forms.Label STR_WEBDAV_SERVER;
        private System.Windows.Forms.TextBox TXT_SERVER;
    }
}

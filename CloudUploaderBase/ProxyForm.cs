/*
 * Edits the proxy part of a caller-supplied SettingBase through a small dialog. On load, the
 * stored server, port, user and password fill the text boxes. Checking the radio button that
 * matches the stored type runs its handler, which records the type in _proxyType and sets whether
 * the manual fields can be used. Later radio changes go through the same handlers. OK copies the
 * boxes and _proxyType back into Setting.Proxy and closes, while Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CloudUploaderBase;

namespace CloudUploaderBase
{
	public class ProxyForm : ConnectorFormBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ProxyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Setting is written before Close, so a caller reading it after the dialog returns sees
		/// the new values. Because this button is the form's AcceptButton, pressing Enter takes
		/// this same path.
		/// </summary>
		private void BTN_OK_Click(object sender, EventArgs e)
		{
            UI2Settings();
			Close();
		}

		/// <summary>
		/// Store the setting
		/// </summary>
		private void UI2Settings()
		{
            // The manual fields are saved even when another type is chosen, so they reappear next
            // time. Every value but the password is trimmed.
            Setting.Proxy.Server = this.TXT_PROXYSERVER.Text.Trim();
            Setting.Proxy.Port = this.TXT_PROXYPORT.Text.Trim();
            Setting.Proxy.User = this.TXT_PROXYUSERNAME.Text.Trim();
            Setting.Proxy.Password = this.TXT_PROXYPASSWORD.Text;
            Setting.Proxy.Type = _proxyType;
		}

		private void OnLoad(object sender, EventArgs e)
		{
            // The values load before any radio button is checked, so fields that are greyed out
            // later still show what was stored.
            this.TXT_PROXYSERVER.Text = Setting.Proxy.Server;
            this.TXT_PROXYPORT.Text = Setting.Proxy.Port;
            // A blank or whitespace-only port shows as "80".
            if (string.IsNullOrEmpty(this.TXT_PROXYPORT.Text.Trim()))
            {
                this.TXT_PROXYPORT.Text = "80";
            }
            this.TXT_PROXYUSERNAME.Text = Setting.Proxy.User;
            this.TXT_PROXYPASSWORD.Text = Setting.Proxy.Password;

			CenterToParent();
			// Setting Checked raises that button's CheckedChanged handler, which sets _proxyType
			// from the stored type. Any type other than the two tested falls to manual, and the
			// manual fields stay enabled as the designer left them.
			if (Setting.Proxy.Type == ProxyType.NoProxy)
			{
                RBTN_NOPROXY.Checked = true;
				EnableManulProxy(false);
			}
            else if (Setting.Proxy.Type == ProxyType.DefaultsProxy)
			{
                RBTN_DEFAULTSPROXY.Checked = true;
				EnableManulProxy(false);
			}
			else
			{
                // A stored ManualProxy lands here as well, and it is RBTN_MANUALPROXY's handler
                // that enables the fields.
                RBTN_MANUALPROXY.Checked = true;
			}
		}

		private void BTN_CANCEL_Click(object sender, EventArgs e)
		{
			// Closes without calling UI2Settings, so Setting is left unchanged.
			Close();
		}

		/// <summary>
		/// Passing true enables the manual-proxy labels and boxes, and false greys them out.
		/// </summary>
		private void EnableManulProxy(bool bEnable)
		{
			// Each label is switched along with its box, so a greyed field also shows a greyed
			// caption.
			this.LBL_PROXYSERVER.Enabled = bEnable;
			this.TXT_PROXYSERVER.Enabled = bEnable;
			this.LBL_PROXYPORT.Enabled = bEnable;
			this.TXT_PROXYPORT.Enabled = bEnable;
			this.LBL_PROXYUSRNAME.Enabled = bEnable;
			this.TXT_PROXYUSERNAME.Enabled = bEnable;
			this.LBL_PROXYPASSWORD.Enabled = bEnable;
			this.TXT_PROXYPASSWORD.Enabled = bEnable;
		}

		/// <summary>
		/// None of the three handlers tests Checked, so each also runs when its button loses the
		/// check, rewriting _proxyType and the field state.
		/// </summary>
		private void RBTN_NOPROXY_CheckedChanged(object sender, EventArgs e)
		{
            _proxyType = ProxyType.NoProxy;
			EnableManulProxy(false);
		}

		private void RBTN_DEFAULTSPROXY_CheckedChanged(object sender, EventArgs e)
		{
            _proxyType = ProxyType.DefaultsProxy;
			EnableManulProxy(false);
		}

		private void RBTN_MANUALPROXY_CheckedChanged(object sender, EventArgs e)
		{
            _proxyType = ProxyType.ManualProxy;
			EnableManulProxy(true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose (disposing true) and
			// only when it exists, and the base Form then frees its own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.TXT_PROXYPASSWORD = new System.Windows.Forms.TextBox();
            this.LBL_PROXYPASSWORD = new System.Windows.Forms.Label();
            this.TXT_PROXYUSERNAME = new System.Windows.Forms.TextBox();
            this.LBL_PROXYUSRNAME = new System.Windows.Forms.Label();
            this.TXT_PROXYPORT = new CloudUploaderBase.NumericTextBox();
            this.LBL_PROXYPORT = new System.Windows.Forms.Label();
            this.TXT_PROXYSERVER = new System.Windows.Forms.TextBox();
            this.LBL_PROXYSERVER = new System.Windows.Forms.Label();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_CANCEL = new System.Windows.Forms.Button();
            this.RBTN_NOPROXY = new System.Windows.Forms.RadioButton();
            this.RBTN_DEFAULTSPROXY = new System.Windows.Forms.RadioButton();
            this.RBTN_MANUALPROXY = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // TXT_PROXYPASSWORD
            // 
            this.TXT_PROXYPASSWORD.Location = new System.Drawing.Point(100, 151);
            this.TXT_PROXYPASSWORD.Name = "TXT_PROXYPASSWORD";
            this.TXT_PROXYPASSWORD.PasswordChar = '*';
            this.TXT_PROXYPASSWORD.Size = new System.Drawing.Size(220, 20);
            this.TXT_PROXYPASSWORD.TabIndex = 28;
            // 
            // LBL_PROXYPASSWORD
            // 
            this.LBL_PROXYPASSWORD.AutoSize = true;
            this.LBL_PROXYPASSWORD.Location = new System.Drawing.Point(40, 155);
            this.LBL_PROXYPASSWORD.Name = "LBL_PROXYPASSWORD";
            this.LBL_PROXYPASSWORD.Size = new System.Drawing.Size(56, 13);
            this.LBL_PROXYPASSWORD.TabIndex = 27;
            this.LBL_PROXYPASSWORD.Text = "Password:";
            // 
            // TXT_PROXYUSERNAME
            // 
            this.TXT_PROXYUSERNAME.Location = new System.Drawing.Point(100, 125);
            this.TXT_PROXYUSERNAME.Name = "TXT_PROXYUSERNAME";
            this.TXT_PROXYUSERNAME.Size = new System.Drawing.Size(220, 20);
            this.TXT_PROXYUSERNAME.TabIndex = 26;
            // 
            // LBL_PROXYUSRNAME
            // 
            this.LBL_PROXYUSRNAME.AutoSize = true;
            this.LBL_PROXYUSRNAME.Location = new System.Drawing.Point(38, 129);
            this.LBL_PROXYUSRNAME.Name = "LBL_PROXYUSRNAME";
            this.LBL_PROXYUSRNAME.Size = new System.Drawing.Size(58, 13);
            this.LBL_PROXYUSRNAME.TabIndex = 25;
            this.LBL_PROXYUSRNAME.Text = "Username:";
            // 
            // TXT_PROXYPORT
            // 
            this.TXT_PROXYPORT.Location = new System.Drawing.Point(100, 99);
            this.TXT_PROXYPORT.Name = "TXT_PROXYPORT";
            this.TXT_PROXYPORT.Size = new System.Drawing.Size(30, 20);
            this.TXT_PROXYPORT.TabIndex = 24;
            // 
            // LBL_PROXYPORT
            // 
            this.LBL_PROXYPORT.AutoSize = true;
            this.LBL_PROXYPORT.Location = new System.Drawing.Point(67, 103);
            this.LBL_PROXYPORT.Name = "LBL_PROXYPORT";
            this.LBL_PROXYPORT.Size = new System.Drawing.Size(29, 13);
            this.LBL_PROXYPORT.TabIndex = 23;
            this.LBL_PROXYPORT.Text = "Port:";
            // 
            // TXT_PROXYSERVER
            // 
            this.TXT_PROXYSERVER.Location = new System.Drawing.Point(100, 73);
            this.TXT_PROXYSERVER.Name = "TXT_PROXYSERVER";
            this.TXT_PROXYSERVER.Size = new System.Drawing.Size(220, 20);
            this.TXT_PROXYSERVER.TabIndex = 22;
            // 
            // LBL_PROXYSERVER
            // 
            this.LBL_PROXYSERVER.AutoSize = true;
            this.LBL_PROXYSERVER.Location = new System.Drawing.Point(26, 77);
            this.LBL_PROXYSERVER.Name = "LBL_PROXYSERVER";
            this.LBL_PROXYSERVER.Size = new System.Drawing.Size(70, 13);
            this.LBL_PROXYSERVER.TabIndex = 21;
            this.LBL_PROXYSERVER.Text = "Proxy Server:";
            // 
            // BTN_OK
            // 
            this.BTN_OK.Location = new System.Drawing.Point(114, 182);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(100, 25);
            this.BTN_OK.TabIndex = 29;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_CANCEL
            // 
            this.BTN_CANCEL.Location = new System.Drawing.Point(220, 182);
            this.BTN_CANCEL.Name = "BTN_CANCEL";
            this.BTN_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.BTN_CANCEL.TabIndex = 30;
            this.BTN_CANCEL.Text = "Cancel";
            this.BTN_CANCEL.UseVisualStyleBackColor = true;
            this.BTN_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // RBTN_NOPROXY
            // 
            this.RBTN_NOPROXY.AutoSize = true;
            this.RBTN_NOPROXY.Location = new System.Drawing.Point(9, 6);
            this.RBTN_NOPROXY.Name = "RBTN_NOPROXY";
            this.RBTN_NOPROXY.Size = new System.Drawing.Size(67, 17);
            this.RBTN_NOPROXY.TabIndex = 31;
            this.RBTN_NOPROXY.TabStop = true;
            this.RBTN_NOPROXY.Text = "No proxy";
            this.RBTN_NOPROXY.UseVisualStyleBackColor = true;
            this.RBTN_NOPROXY.CheckedChanged += new System.EventHandler(this.RBTN_NOPROXY_CheckedChanged);
            // 
            // RBTN_DEFAULTSPROXY
            // 
            this.RBTN_DEFAULTSPROXY.AutoSize = true;
            this.RBTN_DEFAULTSPROXY.Location = new System.Drawing.Point(9, 29);
            this.RBTN_DEFAULTSPROXY.Name = "RBTN_DEFAULTSPROXY";
            this.RBTN_DEFAULTSPROXY.Size = new System.Drawing.Size(84, 17);
            this.RBTN_DEFAULTSPROXY.TabIndex = 32;
            this.RBTN_DEFAULTSPROXY.TabStop = true;
            this.RBTN_DEFAULTSPROXY.Text = "Use defaults";
            this.RBTN_DEFAULTSPROXY.UseVisualStyleBackColor = true;
            this.RBTN_DEFAULTSPROXY.CheckedChanged += new System.EventHandler(this.RBTN_DEFAULTSPROXY_CheckedChanged);
            // 
            // RBTN_MANUALPROXY
            // 
            this.RBTN_MANUALPROXY.AutoSize = true;
            this.RBTN_MANUALPROXY.Location = new System.Drawing.Point(9, 52);
            this.RBTN_MANUALPROXY.Name = "RBTN_MANUALPROXY";
            this.RBTN_MANUALPROXY.Size = new System.Drawing.Size(109, 17);
            this.RBTN_MANUALPROXY.TabIndex = 33;
            this.RBTN_MANUALPROXY.TabStop = true;
            this.RBTN_MANUALPROXY.Text = "Use manual proxy";
            this.RBTN_MANUALPROXY.UseVisualStyleBackColor = true;
            this.RBTN_MANUALPROXY.CheckedChanged += new System.EventHandler(this.RBTN_MANUALPROXY_CheckedChanged);
            // 
            // ProxyForm
            // 
            this.AcceptButton = this.BTN_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 214);
            this.Controls.Add(this.RBTN_MANUALPROXY);
            this.Controls.Add(this.RBTN_DEFAULTSPROXY);
            this.Controls.Add(this.RBTN_NOPROXY);
            this.Controls.Add(this.BTN_CANCEL);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.TXT_PROXYPASSWORD);
            this.Controls.Add(this.LBL_PROXYPASSWORD);
            this.Controls.Add(this.TXT_PROXYUSERNAME);
            this.Controls.Add(this.LBL_PROXYUSRNAME);
            this.Controls.Add(this.TXT_PROXYPORT);
            this.Controls.Add(this.LBL_PROXYPORT);
            this.Controls.Add(this.TXT_PROXYSERVER);
            this.Controls.Add(this.LBL_PROXYSERVER);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Proxy Settings";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Must be assigned before the form is shown. OnLoad and UI2Settings read it without a null
        /// check.
        /// </summary>
        public SettingBase Setting;
		/// <summary>
		/// Only the radio-button handlers set this, and it is copied to Setting.Proxy.Type on OK.
		/// </summary>
		private ProxyType _proxyType;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox TXT_PROXYPASSWORD;
        private System.Windows.Forms.Label LBL_PROXYPASSWORD;
        private System.Windows.Forms.TextBox TXT_PROXYUSERNAME;
        private System.Windows.Forms.Label LBL_PROXYUSRNAME;
        /// <summary>
        /// The port box is a NumericTextBox rather than a plain TextBox, so its input rules live in
        /// that class, and its value is still read and saved as text.
        /// </summary>
        private CloudUploaderBase.NumericTextBox TXT_PROXYPORT;
        private System.Windows.Forms.Label LBL_PROXYPORT;
        private System.Windows.Forms.TextBox TXT_PROXYSERVER;
        private System.Windows.Forms.Label LBL_PROXYSERVER;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_CANCEL;
        private System.Windows.Forms.RadioButton RBTN_NOPROXY;
        private System.Windows.Forms.RadioButton RBTN_DEFAULTSPROXY;
        private System.Windows.Forms.RadioButton RBTN_MANUALPROXY;
	}
}

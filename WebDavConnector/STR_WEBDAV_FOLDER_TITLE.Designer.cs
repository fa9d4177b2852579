namespace WebDavConnector
{
    partial class STR_WEBDAV_FOLDER_TITLE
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
            this.STR_WEBDAV_FOLDER_CANCEL = new System.Windows.Forms.Button();
            this.CollectionView = new System.Windows.Forms.TreeView();
            this.STR_WEBDAV_FOLDER_OK = new System.Windows.Forms.Button();
            this.STR_WEBDAV_FOLDER_SELECT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // STR_WEBDAV_FOLDER_CANCEL
            // 
            this.STR_WEBDAV_FOLDER_CANCEL.Location = new System.Drawing.Point(216, 314);
            this.STR_WEBDAV_FOLDER_CANCEL.Name = "STR_WEBDAV_FOLDER_CANCEL";
            this.STR_WEBDAV_FOLDER_CANCEL.Size = new System.Drawing.Size(100, 25);
            this.STR_WEBDAV_FOLDER_CANCEL.TabIndex = 33;
            this.STR_WEBDAV_FOLDER_CANCEL.Text = "Cancel";
            this.STR_WEBDAV_FOLDER_CANCEL.UseVisualStyleBackColor = true;
            this.STR_WEBDAV_FOLDER_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click_1);
            // 
            // CollectionView
            // 
            this.CollectionView.Location = new System.Drawing.Point(12, 44);
            this.CollectionView.Name = "CollectionView";
            this.CollectionView.Size = new System.Drawing.Size(304, 250);
            this.CollectionView.TabIndex = 31;
            // 
            // STR_WEBDAV_FOLDER_OK
            // 
            this.STR_WEBDAV_FOLDER_OK.Location = new System.Drawing.Point(110, 314);
            this.STR_WEBDAV_FOLDER_OK.Name = "STR_WEBDAV_FOLDER_OK";
            this.STR_WEBDAV_FOLDER_OK.Size = new System.Drawing.Size(100, 25);
            this.STR_WEBDAV_FOLDER_OK.TabIndex = 32;
            this.STR_WEBDAV_FOLDER_OK.Text = "OK";
            this.STR_WEBDAV_FOLDER_OK.UseVisualStyleBackColor = true;
            this.STR_WEBDAV_FOLDER_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // STR_WEBDAV_FOLDER_SELECT
            // 
            this.STR_WEBDAV_FOLDER_SELECT.AutoSize = true;
            this.STR_WEBDAV_FOLDER_SELECT.Location = new System.Drawing.Point(13, 13);
            this.STR_WEBDAV_FOLDER_SELECT.Name = "STR_WEBDAV_FOLDER_SELECT";
            this.STR_WEBDAV_FOLDER_SELECT.Size = new System.Drawing.Size(66, 13);
            this.STR_WEBDAV_FOLDER_SELECT.TabIndex = 12;
            this.STR_WEBDAV_FOLDER_SELECT.Text = "Select folder";
            // 
            // STR_WEBDAV_FOLDER_TITLE
            // 
            this.AcceptButton = this.STR_WEBDAV_FOLDER_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 348);
            this.Controls.Add(this.STR_WEBDAV_FOLDER_SELECT);
            this.Controls.Add(this.STR_WEBDAV_FOLDER_CANCEL);
            this.Controls.Add(this.CollectionView);
            this.Controls.Add(this.STR_WEBDAV_FOLDER_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STR_WEBDAV_FOLDER_TITLE";
            this.ShowIcon = false;
            this.Text = "Cloud Site Folders";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOLDERFORM_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 
        
        private System.Windows.Forms.Button STR_WEBDAV_FOLDER_CANCEL;
        private System.Windows.Forms.TreeView CollectionView;
        private System.Windows.Forms.Button STR_WEBDAV_FOLDER_OK;
        private System.Windows.Forms.Label STR_WEBDAV_FOLDER_SELECT;
        
    }
}

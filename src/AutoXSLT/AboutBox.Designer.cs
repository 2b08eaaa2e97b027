namespace welraRia.AutoXSLT
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.imgApplicationIcon = new System.Windows.Forms.PictureBox();
            this.lblAppTitle = new System.Windows.Forms.Label();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblAppCopyright = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgApplicationIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgApplicationIcon
            // 
            this.imgApplicationIcon.Image = ((System.Drawing.Image)(resources.GetObject("imgApplicationIcon.Image")));
            this.imgApplicationIcon.Location = new System.Drawing.Point(12, 12);
            this.imgApplicationIcon.Name = "imgApplicationIcon";
            this.imgApplicationIcon.Size = new System.Drawing.Size(48, 48);
            this.imgApplicationIcon.TabIndex = 0;
            this.imgApplicationIcon.TabStop = false;
            // 
            // lblAppTitle
            // 
            this.lblAppTitle.AutoSize = true;
            this.lblAppTitle.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblAppTitle.Location = new System.Drawing.Point(82, 12);
            this.lblAppTitle.Name = "lblAppTitle";
            this.lblAppTitle.Size = new System.Drawing.Size(78, 16);
            this.lblAppTitle.TabIndex = 1;
            this.lblAppTitle.Text = "AutoXSLT";
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.AutoSize = true;
            this.lblAppVersion.Location = new System.Drawing.Point(168, 16);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(48, 12);
            this.lblAppVersion.TabIndex = 2;
            this.lblAppVersion.Text = "version: ";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(175, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblAppCopyright
            // 
            this.lblAppCopyright.AutoSize = true;
            this.lblAppCopyright.Location = new System.Drawing.Point(83, 48);
            this.lblAppCopyright.Name = "lblAppCopyright";
            this.lblAppCopyright.Size = new System.Drawing.Size(54, 12);
            this.lblAppCopyright.TabIndex = 4;
            this.lblAppCopyright.TabStop = true;
            this.lblAppCopyright.Text = "Copyright";
            this.lblAppCopyright.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAppCopyright_LinkClicked);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 101);
            this.Controls.Add(this.lblAppCopyright);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAppVersion);
            this.Controls.Add(this.lblAppTitle);
            this.Controls.Add(this.imgApplicationIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.Shown += new System.EventHandler(this.AboutBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.imgApplicationIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox imgApplicationIcon;
        private System.Windows.Forms.Label lblAppTitle;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.LinkLabel lblAppCopyright;
    }
}

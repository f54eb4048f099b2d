namespace qualeTixUpdater
{
    partial class UpdateForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.panelForm = new System.Windows.Forms.Panel();
            this.buttonUpdate3 = new System.Windows.Forms.Button();
            this.buttonUpdate2 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.buttonUpdate1 = new System.Windows.Forms.Button();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelFormTitle = new System.Windows.Forms.Label();
            this.panelFormClose = new System.Windows.Forms.Panel();
            this.panelFormIcon = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelText = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelForm.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForm
            // 
            this.panelForm.BackColor = System.Drawing.Color.White;
            this.panelForm.Controls.Add(this.buttonUpdate3);
            this.panelForm.Controls.Add(this.buttonUpdate2);
            this.panelForm.Controls.Add(this.progressBar1);
            this.panelForm.Controls.Add(this.webBrowser1);
            this.panelForm.Controls.Add(this.buttonUpdate1);
            this.panelForm.Controls.Add(this.panelTitle);
            this.panelForm.Controls.Add(this.panelMain);
            this.panelForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForm.Location = new System.Drawing.Point(0, 0);
            this.panelForm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelForm.Name = "panelForm";
            this.panelForm.Size = new System.Drawing.Size(390, 168);
            this.panelForm.TabIndex = 32;
            this.panelForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.panelForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.panelForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // buttonUpdate3
            // 
            this.buttonUpdate3.Enabled = false;
            this.buttonUpdate3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonUpdate3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUpdate3.Location = new System.Drawing.Point(258, 126);
            this.buttonUpdate3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonUpdate3.Name = "buttonUpdate3";
            this.buttonUpdate3.Size = new System.Drawing.Size(114, 28);
            this.buttonUpdate3.TabIndex = 48;
            this.buttonUpdate3.Text = "立即更新";
            this.buttonUpdate3.UseVisualStyleBackColor = true;
            this.buttonUpdate3.Visible = false;
            this.buttonUpdate3.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonUpdate2
            // 
            this.buttonUpdate2.Enabled = false;
            this.buttonUpdate2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonUpdate2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUpdate2.Location = new System.Drawing.Point(139, 126);
            this.buttonUpdate2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonUpdate2.Name = "buttonUpdate2";
            this.buttonUpdate2.Size = new System.Drawing.Size(114, 28);
            this.buttonUpdate2.TabIndex = 47;
            this.buttonUpdate2.Text = "立即更新";
            this.buttonUpdate2.UseVisualStyleBackColor = true;
            this.buttonUpdate2.Visible = false;
            this.buttonUpdate2.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 96);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(366, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 46;
            this.progressBar1.Visible = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(420, 63);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(250, 250);
            this.webBrowser1.TabIndex = 45;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.webBrowser1_ProgressChanged);
            // 
            // buttonUpdate1
            // 
            this.buttonUpdate1.Enabled = false;
            this.buttonUpdate1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonUpdate1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUpdate1.Location = new System.Drawing.Point(20, 126);
            this.buttonUpdate1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonUpdate1.Name = "buttonUpdate1";
            this.buttonUpdate1.Size = new System.Drawing.Size(114, 28);
            this.buttonUpdate1.TabIndex = 34;
            this.buttonUpdate1.Text = "立即更新";
            this.buttonUpdate1.UseVisualStyleBackColor = true;
            this.buttonUpdate1.Visible = false;
            this.buttonUpdate1.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.labelFormTitle);
            this.panelTitle.Controls.Add(this.panelFormClose);
            this.panelTitle.Controls.Add(this.panelFormIcon);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(390, 34);
            this.panelTitle.TabIndex = 38;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.panelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.panelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // labelFormTitle
            // 
            this.labelFormTitle.AutoSize = true;
            this.labelFormTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFormTitle.ForeColor = System.Drawing.Color.White;
            this.labelFormTitle.Location = new System.Drawing.Point(42, 8);
            this.labelFormTitle.MaximumSize = new System.Drawing.Size(400, 0);
            this.labelFormTitle.MinimumSize = new System.Drawing.Size(89, 0);
            this.labelFormTitle.Name = "labelFormTitle";
            this.labelFormTitle.Size = new System.Drawing.Size(89, 20);
            this.labelFormTitle.TabIndex = 36;
            this.labelFormTitle.Text = "更新自动支援程式";
            this.labelFormTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelFormTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.labelFormTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.labelFormTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // panelFormClose
            // 
            this.panelFormClose.BackgroundImage = global::qualeTixUpdater.Properties.Resources.Close;
            this.panelFormClose.Location = new System.Drawing.Point(393, 4);
            this.panelFormClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelFormClose.Name = "panelFormClose";
            this.panelFormClose.Size = new System.Drawing.Size(34, 26);
            this.panelFormClose.TabIndex = 35;
            this.panelFormClose.Click += new System.EventHandler(this.panelFormClose_Click);
            this.panelFormClose.MouseEnter += new System.EventHandler(this.panelFormClose_MouseEnter);
            this.panelFormClose.MouseLeave += new System.EventHandler(this.panelFormClose_MouseLeave);
            // 
            // panelFormIcon
            // 
            this.panelFormIcon.BackgroundImage = global::qualeTixUpdater.Properties.Resources.icon;
            this.panelFormIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelFormIcon.Location = new System.Drawing.Point(12, 4);
            this.panelFormIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelFormIcon.Name = "panelFormIcon";
            this.panelFormIcon.Size = new System.Drawing.Size(24, 24);
            this.panelFormIcon.TabIndex = 34;
            this.panelFormIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.panelFormIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.panelFormIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelText);
            this.panelMain.Location = new System.Drawing.Point(20, 37);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(358, 56);
            this.panelMain.TabIndex = 36;
            // 
            // labelText
            // 
            this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelText.ForeColor = System.Drawing.Color.White;
            this.labelText.Location = new System.Drawing.Point(0, 0);
            this.labelText.Margin = new System.Windows.Forms.Padding(0);
            this.labelText.MaximumSize = new System.Drawing.Size(400, 0);
            this.labelText.MinimumSize = new System.Drawing.Size(350, 50);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(358, 56);
            this.labelText.TabIndex = 36;
            this.labelText.Text = "檢查中...";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 168);
            this.Controls.Add(this.panelForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新自动支援程式";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdateForm_FormClosed);
            this.panelForm.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelForm;
        private System.Windows.Forms.Button buttonUpdate1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label labelFormTitle;
        private System.Windows.Forms.Panel panelFormClose;
        private System.Windows.Forms.Panel panelFormIcon;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonUpdate3;
        private System.Windows.Forms.Button buttonUpdate2;
    }
}

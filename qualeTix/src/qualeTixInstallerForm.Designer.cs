namespace qualeTix
{
    partial class qualeTixInstallerForm
    {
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
            this.panelForm = new System.Windows.Forms.Panel();
            this.panelFormClose = new System.Windows.Forms.Panel();
            this.panelFormIcon = new System.Windows.Forms.Panel();
            this.labelFormTitle = new System.Windows.Forms.Label();
            this.panelFormMin = new System.Windows.Forms.Panel();
            this.panelDropSkin = new System.Windows.Forms.Panel();
            this.labelDropText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelD3D = new System.Windows.Forms.Panel();
            this.panelWeb = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelWebBrowserCover = new System.Windows.Forms.Panel();
            this.labelWebBrowserCoverText = new System.Windows.Forms.Label();
            this.buttonOpenBBS = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelTips = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonRunGame = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonMenu = new System.Windows.Forms.Button();
            this.buttonWeb = new System.Windows.Forms.Button();
            this.buttonManualAdd = new System.Windows.Forms.Button();
            this.buttonAD = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonPreviewD3D = new System.Windows.Forms.Button();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.buttonUnInstall = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSkinName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAuthor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChampion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInstallDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataSet1 = new System.Data.DataSet();
            this.timerD3DPreview = new System.Windows.Forms.Timer(this.components);
            this.timerTips = new System.Windows.Forms.Timer(this.components);
            this.timerWebBrowser = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OfficalSkinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddSkinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BackUPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForumSkinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupGamePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SkinsRepairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientZipstxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RepairClientZipsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewRepairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelptoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MovieHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.QAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateMemoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginAutoUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddQQGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LeagueCraftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckEnvironmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlipayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.panelForm.SuspendLayout();
            this.panelDropSkin.SuspendLayout();
            this.panelWeb.SuspendLayout();
            this.panelWebBrowserCover.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStripList.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForm
            // 
            this.panelForm.Controls.Add(this.buttonOpenBBS);
            this.panelForm.Controls.Add(this.panelFormMin);
            this.panelForm.Controls.Add(this.panelFormClose);
            this.panelForm.Controls.Add(this.labelFormTitle);
            this.panelForm.Controls.Add(this.panelFormIcon);
            this.panelForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelForm.Location = new System.Drawing.Point(0, 0);
            this.panelForm.Size = new System.Drawing.Size(960, 34);
            this.panelForm.AllowDrop = true;
            this.panelForm.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragEnter);
            this.panelForm.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragDrop);
            this.panelForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.panelForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.panelForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // panelFormIcon
            // 
            this.panelFormIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelFormIcon.Location = new System.Drawing.Point(6, 5);
            this.panelFormIcon.Size = new System.Drawing.Size(24, 24);
            // 
            // labelFormTitle
            // 
            this.labelFormTitle.AutoSize = true;
            this.labelFormTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.labelFormTitle.Location = new System.Drawing.Point(36, 7);
            this.labelFormTitle.Size = new System.Drawing.Size(89, 20);
            this.labelFormTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseDown);
            this.labelFormTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseMove);
            this.labelFormTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelForm_MouseUp);
            // 
            // buttonOpenBBS
            // 
            this.buttonOpenBBS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenBBS.Text = "皮肤推荐";
            this.buttonOpenBBS.Location = new System.Drawing.Point(790, 4);
            this.buttonOpenBBS.Size = new System.Drawing.Size(90, 26);
            this.buttonOpenBBS.Click += new System.EventHandler(this.ForumSkinToolStripMenuItem_Click);
            // 
            // panelFormMin
            // 
            this.panelFormMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFormMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelFormMin.Location = new System.Drawing.Point(888, 4);
            this.panelFormMin.Size = new System.Drawing.Size(30, 26);
            this.panelFormMin.Click += new System.EventHandler(this.panelFormMin_Click);
            this.panelFormMin.MouseEnter += new System.EventHandler(this.panelFormMin_MouseEnter);
            this.panelFormMin.MouseLeave += new System.EventHandler(this.panelFormMin_MouseLeave);
            // 
            // panelFormClose
            // 
            this.panelFormClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFormClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelFormClose.Location = new System.Drawing.Point(922, 4);
            this.panelFormClose.Size = new System.Drawing.Size(30, 26);
            this.panelFormClose.Click += new System.EventHandler(this.panelFormClose_Click);
            this.panelFormClose.MouseEnter += new System.EventHandler(this.panelFormClose_MouseEnter);
            this.panelFormClose.MouseLeave += new System.EventHandler(this.panelFormClose_MouseLeave);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.id,
            this.ColumnSkinName,
            this.ColumnAuthor,
            this.ColumnChampion,
            this.ColumnInstallDate,
            this.ColumnAddDate,
            this.Info});
            this.dataGridView1.MultiSelect = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Location = new System.Drawing.Point(10, 40);
            this.dataGridView1.Size = new System.Drawing.Size(640, 469);
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragEnter);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragDrop);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.DataPropertyName = "Icon";
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.Width = 30;
            this.ColumnIcon.ReadOnly = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "Id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.Width = 40;
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // ColumnSkinName
            // 
            this.ColumnSkinName.DataPropertyName = "SkinName";
            this.ColumnSkinName.HeaderText = "皮肤名称";
            this.ColumnSkinName.Name = "ColumnSkinName";
            this.ColumnSkinName.Width = 130;
            // 
            // ColumnAuthor
            // 
            this.ColumnAuthor.DataPropertyName = "Author";
            this.ColumnAuthor.HeaderText = "作者";
            this.ColumnAuthor.Name = "ColumnAuthor";
            this.ColumnAuthor.Width = 70;
            // 
            // ColumnChampion
            // 
            this.ColumnChampion.DataPropertyName = "Champion";
            this.ColumnChampion.HeaderText = "英雄";
            this.ColumnChampion.Name = "ColumnChampion";
            this.ColumnChampion.Width = 80;
            this.ColumnChampion.ReadOnly = true;
            // 
            // ColumnInstallDate
            // 
            this.ColumnInstallDate.DataPropertyName = "InstallDate";
            this.ColumnInstallDate.HeaderText = "挂载时间";
            this.ColumnInstallDate.Name = "ColumnInstallDate";
            this.ColumnInstallDate.Width = 130;
            this.ColumnInstallDate.ReadOnly = true;
            // 
            // ColumnAddDate
            // 
            this.ColumnAddDate.DataPropertyName = "AddDate";
            this.ColumnAddDate.HeaderText = "添加时间";
            this.ColumnAddDate.Name = "ColumnAddDate";
            this.ColumnAddDate.Width = 130;
            this.ColumnAddDate.ReadOnly = true;
            // 
            // Info
            // 
            this.Info.DataPropertyName = "Info";
            this.Info.HeaderText = "说明";
            this.Info.Name = "Info";
            this.Info.Width = 200;
            this.Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelTips});
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Location = new System.Drawing.Point(11, 508);
            this.statusStrip1.Size = new System.Drawing.Size(638, 22);
            // 
            // toolStripStatusLabelTips
            // 
            this.toolStripStatusLabelTips.Text = "";
            // 
            // panelD3D
            // 
            this.panelD3D.BackColor = System.Drawing.Color.Black;
            this.panelD3D.Location = new System.Drawing.Point(660, 40);
            this.panelD3D.Size = new System.Drawing.Size(290, 290);
            // 
            // panelDropSkin
            // 
            this.panelDropSkin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDropSkin.Controls.Add(this.labelDropText);
            this.panelDropSkin.Controls.Add(this.progressBar1);
            this.panelDropSkin.Location = new System.Drawing.Point(660, 338);
            this.panelDropSkin.Size = new System.Drawing.Size(290, 50);
            this.panelDropSkin.AllowDrop = true;
            this.panelDropSkin.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragEnter);
            this.panelDropSkin.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragDrop);
            // 
            // labelDropText
            // 
            this.labelDropText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDropText.Text = "请将皮肤压缩包拖拽到此（zip、rar格式）";
            this.labelDropText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDropText.AllowDrop = true;
            this.labelDropText.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragEnter);
            this.labelDropText.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDropSkin_DragDrop);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Size = new System.Drawing.Size(288, 8);
            this.progressBar1.Visible = false;
            // 
            // buttonRunGame
            // 
            this.buttonRunGame.Text = "启动游戏";
            this.buttonRunGame.Location = new System.Drawing.Point(660, 395);
            this.buttonRunGame.Size = new System.Drawing.Size(94, 30);
            this.buttonRunGame.Click += new System.EventHandler(this.buttonRunGame_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Text = "保存修改";
            this.buttonSave.Location = new System.Drawing.Point(758, 395);
            this.buttonSave.Size = new System.Drawing.Size(94, 30);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonMenu
            // 
            this.buttonMenu.Text = "菜单";
            this.buttonMenu.Location = new System.Drawing.Point(856, 395);
            this.buttonMenu.Size = new System.Drawing.Size(94, 30);
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            this.buttonMenu.MouseLeave += new System.EventHandler(this.buttonMenu_MouseLeave);
            // 
            // buttonWeb
            // 
            this.buttonWeb.Text = "皮肤下载";
            this.buttonWeb.Location = new System.Drawing.Point(660, 430);
            this.buttonWeb.Size = new System.Drawing.Size(94, 30);
            this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);
            // 
            // buttonManualAdd
            // 
            this.buttonManualAdd.Text = "手动添加";
            this.buttonManualAdd.Location = new System.Drawing.Point(758, 430);
            this.buttonManualAdd.Size = new System.Drawing.Size(94, 30);
            this.buttonManualAdd.Click += new System.EventHandler(this.AddManualToolStripMenuItem_Click);
            // 
            // buttonAD
            // 
            this.buttonAD.Text = "支持作者";
            this.buttonAD.Location = new System.Drawing.Point(856, 430);
            this.buttonAD.Size = new System.Drawing.Size(94, 30);
            this.buttonAD.Click += new System.EventHandler(this.buttonAD_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Text = "导出皮肤";
            this.buttonExport.Location = new System.Drawing.Point(660, 465);
            this.buttonExport.Size = new System.Drawing.Size(94, 30);
            this.buttonExport.Enabled = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonPreviewD3D
            // 
            this.buttonPreviewD3D.Text = "模型预览";
            this.buttonPreviewD3D.Location = new System.Drawing.Point(758, 465);
            this.buttonPreviewD3D.Size = new System.Drawing.Size(94, 30);
            this.buttonPreviewD3D.Enabled = false;
            this.buttonPreviewD3D.Click += new System.EventHandler(this.buttonPreviewD3D_Click);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Text = "挂载皮肤";
            this.buttonInstall.Location = new System.Drawing.Point(660, 500);
            this.buttonInstall.Size = new System.Drawing.Size(94, 30);
            this.buttonInstall.Enabled = false;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // buttonUnInstall
            // 
            this.buttonUnInstall.Text = "卸载皮肤";
            this.buttonUnInstall.Location = new System.Drawing.Point(758, 500);
            this.buttonUnInstall.Size = new System.Drawing.Size(94, 30);
            this.buttonUnInstall.Enabled = false;
            this.buttonUnInstall.Click += new System.EventHandler(this.buttonUnInstall_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Text = "删除皮肤";
            this.buttonDelete.Location = new System.Drawing.Point(856, 500);
            this.buttonDelete.Size = new System.Drawing.Size(94, 30);
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // panelWeb
            // 
            this.panelWeb.Controls.Add(this.panelWebBrowserCover);
            this.panelWeb.Controls.Add(this.webBrowser1);
            this.panelWeb.Location = new System.Drawing.Point(5, 1000);
            this.panelWeb.Size = new System.Drawing.Size(954, 530);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            // 
            // panelWebBrowserCover
            // 
            this.panelWebBrowserCover.Controls.Add(this.labelWebBrowserCoverText);
            this.panelWebBrowserCover.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // labelWebBrowserCoverText
            // 
            this.labelWebBrowserCoverText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWebBrowserCoverText.Text = "正在加载论坛，请稍候...";
            this.labelWebBrowserCoverText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWorkNew);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "qualeTixDataSet";
            // 
            // timerD3DPreview
            // 
            this.timerD3DPreview.Interval = 100;
            this.timerD3DPreview.Tick += new System.EventHandler(this.timerD3DPreview_Tick);
            // 
            // timerTips
            // 
            this.timerTips.Interval = 5000;
            this.timerTips.Enabled = true;
            this.timerTips.Tick += new System.EventHandler(this.timerTips_Tick);
            // 
            // timerWebBrowser
            // 
            this.timerWebBrowser.Interval = 1000;
            this.timerWebBrowser.Tick += new System.EventHandler(this.timerWebBrowser_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStripList;
            this.notifyIcon1.Icon = this.Icon;
            this.notifyIcon1.Text = "qualeTix";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OfficalSkinToolStripMenuItem,
            this.SetupToolStripMenuItem,
            this.setupGamePathToolStripMenuItem,
            this.SkinsRepairToolStripMenuItem,
            this.HelptoolStripMenuItem1,
            this.AlipayToolStripMenuItem});
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitToolStripMenuItem});
            // 
            // OfficalSkinToolStripMenuItem
            // 
            this.OfficalSkinToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddSkinToolStripMenuItem,
            this.AddManualToolStripMenuItem,
            this.BackUPToolStripMenuItem,
            this.ForumSkinToolStripMenuItem});
            this.OfficalSkinToolStripMenuItem.Text = "皮肤";
            // 
            // AddSkinToolStripMenuItem
            // 
            this.AddSkinToolStripMenuItem.Text = "添加皮肤";
            this.AddSkinToolStripMenuItem.Click += new System.EventHandler(this.AddSkinToolStripMenuItem_Click);
            // 
            // AddManualToolStripMenuItem
            // 
            this.AddManualToolStripMenuItem.Text = "手动添加皮肤";
            this.AddManualToolStripMenuItem.Click += new System.EventHandler(this.AddManualToolStripMenuItem_Click);
            // 
            // BackUPToolStripMenuItem
            // 
            this.BackUPToolStripMenuItem.Text = "备份皮肤数据";
            this.BackUPToolStripMenuItem.Click += new System.EventHandler(this.BackUPToolStripMenuItem_Click);
            // 
            // ForumSkinToolStripMenuItem
            // 
            this.ForumSkinToolStripMenuItem.Text = "皮肤推荐";
            this.ForumSkinToolStripMenuItem.Click += new System.EventHandler(this.ForumSkinToolStripMenuItem_Click);
            // 
            // SetupToolStripMenuItem
            // 
            this.SetupToolStripMenuItem.Text = "软件设置";
            this.SetupToolStripMenuItem.Click += new System.EventHandler(this.SetupToolStripMenuItem_Click);
            // 
            // setupGamePathToolStripMenuItem
            // 
            this.setupGamePathToolStripMenuItem.Text = "设置游戏路径";
            this.setupGamePathToolStripMenuItem.Click += new System.EventHandler(this.setupGamePathToolStripMenuItem_Click);
            // 
            // SkinsRepairToolStripMenuItem
            // 
            this.SkinsRepairToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clientZipstxtToolStripMenuItem,
            this.PreviewRepairToolStripMenuItem});
            this.SkinsRepairToolStripMenuItem.Text = "修复挂载环境";
            // 
            // clientZipstxtToolStripMenuItem
            // 
            this.clientZipstxtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RepairClientZipsToolStripMenuItem});
            this.clientZipstxtToolStripMenuItem.Text = "ClientZips.txt";
            // 
            // RepairClientZipsToolStripMenuItem
            // 
            this.RepairClientZipsToolStripMenuItem.Text = "游戏还原";
            this.RepairClientZipsToolStripMenuItem.Click += new System.EventHandler(this.RepairClientZipsToolStripMenuItem_Click);
            // 
            // PreviewRepairToolStripMenuItem
            // 
            this.PreviewRepairToolStripMenuItem.Text = "原画还原";
            this.PreviewRepairToolStripMenuItem.Click += new System.EventHandler(this.PreviewRepairToolStripMenuItem_Click);
            // 
            // HelptoolStripMenuItem1
            // 
            this.HelptoolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MovieHelpToolStripMenuItem,
            this.QAToolStripMenuItem,
            this.UpdateMemoToolStripMenuItem,
            this.AddQQGroupToolStripMenuItem,
            this.LeagueCraftToolStripMenuItem,
            this.CheckEnvironmentToolStripMenuItem});
            this.HelptoolStripMenuItem1.Text = "帮助";
            // 
            // MovieHelpToolStripMenuItem
            // 
            this.MovieHelpToolStripMenuItem.Text = "视频教程";
            this.MovieHelpToolStripMenuItem.Click += new System.EventHandler(this.MovieHelpToolStripMenuItem_Click);
            // 
            // QAToolStripMenuItem
            // 
            this.QAToolStripMenuItem.Text = "常见问题";
            this.QAToolStripMenuItem.Click += new System.EventHandler(this.QAToolStripMenuItem_Click);
            // 
            // UpdateMemoToolStripMenuItem
            // 
            this.UpdateMemoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UpdateContentToolStripMenuItem,
            this.CheckUpdateToolStripMenuItem,
            this.loginAutoUpdateToolStripMenuItem});
            this.UpdateMemoToolStripMenuItem.Text = "更新";
            // 
            // UpdateContentToolStripMenuItem
            // 
            this.UpdateContentToolStripMenuItem.Text = "更新说明";
            this.UpdateContentToolStripMenuItem.Click += new System.EventHandler(this.UpdateContentToolStripMenuItem_Click);
            // 
            // CheckUpdateToolStripMenuItem
            // 
            this.CheckUpdateToolStripMenuItem.Text = "检查更新";
            this.CheckUpdateToolStripMenuItem.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // loginAutoUpdateToolStripMenuItem
            // 
            this.loginAutoUpdateToolStripMenuItem.Text = "启动时检查更新";
            this.loginAutoUpdateToolStripMenuItem.Click += new System.EventHandler(this.loginAutoUpdateToolStripMenuItem_Click);
            this.loginAutoUpdateToolStripMenuItem.Checked = (Program.AutoUpdate == "1");
            // 
            // AddQQGroupToolStripMenuItem
            // 
            this.AddQQGroupToolStripMenuItem.Text = "加入QQ群";
            this.AddQQGroupToolStripMenuItem.Click += new System.EventHandler(this.AddQQGroupToolStripMenuItem_Click);
            // 
            // LeagueCraftToolStripMenuItem
            // 
            this.LeagueCraftToolStripMenuItem.Text = "软件主页";
            this.LeagueCraftToolStripMenuItem.Click += new System.EventHandler(this.LeagueCraftToolStripMenuItem_Click);
            // 
            // CheckEnvironmentToolStripMenuItem
            // 
            this.CheckEnvironmentToolStripMenuItem.Text = "检查运行环境";
            this.CheckEnvironmentToolStripMenuItem.Click += new System.EventHandler(this.CheckEnvironmentToolStripMenuItem_Click);
            // 
            // AlipayToolStripMenuItem
            // 
            this.AlipayToolStripMenuItem.Text = "捐赠作者";
            this.AlipayToolStripMenuItem.Click += new System.EventHandler(this.AlipayToolStripMenuItem_Click);
            this.AlipayToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlipayToolStripMenuItem_MouseDown);
            this.AlipayToolStripMenuItem.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AlipayToolStripMenuItem_MouseUp);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Text = "退出";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // qualeTixInstallerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(960, 540);
            this.Controls.Add(this.panelWeb);
            this.Controls.Add(this.panelForm);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panelD3D);
            this.Controls.Add(this.panelDropSkin);
            this.Controls.Add(this.buttonRunGame);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonMenu);
            this.Controls.Add(this.buttonWeb);
            this.Controls.Add(this.buttonManualAdd);
            this.Controls.Add(this.buttonAD);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPreviewD3D);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.buttonUnInstall);
            this.Controls.Add(this.buttonDelete);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.KeyPreview = true;
            this.Name = "qualeTixInstallerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "qualeTix皮肤管理器";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.qualeTixInstallerForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.qualeTixInstallerForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.qualeTixInstallerForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.panelForm.ResumeLayout(false);
            this.panelForm.PerformLayout();
            this.panelDropSkin.ResumeLayout(false);
            this.panelWeb.ResumeLayout(false);
            this.panelWebBrowserCover.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStripList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem setupGamePathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckEnvironmentToolStripMenuItem;
    }
}

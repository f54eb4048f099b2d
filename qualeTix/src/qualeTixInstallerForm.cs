/*
 * Hosts the installer's main window, a borderless form that keeps a grid of skin records in a
 * local SQLite table and previews images through Direct3D. The constructor styles the form, builds
 * two custom pointers, creates the Skins, Preview and Splash folders under the working directory,
 * and binds the grid through LoadDB. RefreshDB later reloads the same DataSet so the grid follows
 * the file. TextureViewer_Load creates the device, sprite and texture that LoadDDS replaces and
 * timerD3DPreview_Tick draws, and it turns that timer on only when setup succeeds. Title-bar
 * panels, drag handlers and the Msg dialog wrapper handle the rest of the window's behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SharpCompress.Archives;
using qualeTixUpdater;

namespace qualeTix
{
    [Guid("17325EA0-63D2-40D3-A4C3-86D5E802B2E8")]
    public partial class qualeTixInstallerForm : Form
    {
        #region Fields

        
        private const int CS_DropSHADOW = 0x20000; // 给窗体加上阴影效果

        /// <summary>
        /// Index for GetClassLong and SetClassLong that selects the window class style; FormStyle
        /// reads the current style, ORs in CS_DropSHADOW and writes the result back.
        /// </summary>
        private const int GCL_STYLE = (-26);

        /// <summary>
        /// SetClassLong changes the window class rather than one window, so the shadow bit applies
        /// to every window created from this form's class.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        /// <summary>
        /// The current style is read first so the existing class bits are kept when the shadow bit
        /// is added.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Color is a struct, so these are copies of the Program colors taken when the form is
        /// constructed; FormStyle paints the controls with them.
        /// </summary>
        Color colorFore = Program.colorFore;
        Color colorBack = Program.colorBack;

        // 窗口位置变量
        bool beginMove;
        /// <summary>
        /// The last screen position of the pointer during a title-panel drag. Each MouseMove shifts
        /// the form by the change since this point and then stores the new position.
        /// </summary>
        int currentXPosition;
        int currentYPosition;

        //鼠标指针对象
        private IntPtr iptr1 = new IntPtr();
        /// <summary>
        /// Icon handles that SetCursor fills from the two hand bitmaps. NewCursor puts the first on
        /// the form, title and web panel, and the second on buttons and the clickable panels.
        /// </summary>
        private IntPtr iptr2 = new IntPtr();
        
        //标志DataGridView是否能拉伸了
        private bool canResizeGridView;

        //提示文字
        int tipIndex = 0;
        int tipCount;

        //数据库连接字符串
        string DBConnString;
        
        //游戏皮肤基本目录
        string GamePath = @"Game\";

        //界面图片目录
        string AirImagePath = @"Air\assets\images\";

        //ZIPS各个文件目录
        string zipContentsDir = @"ZipContents\";

        //ClientZips.txt文件
        string ClientZipsTxT = @"ClientZips.txt";
        
        //缓存目录
        string qualeTixTemp = @"Temp\";
        string talnoNexArchiveTemp = @"ArchiveTemp\";

        //游戏备份目录
        string talnoNexGameBackup = @"GameBackup\";

        //游戏皮肤目录
        string qualeTixPath = @"Skins\";

        //游戏皮肤资源整理目录
        string talnoNexGameSkinPath = @"qualeTixs\";

        //预览图片目录
        string talnoNexPreviewPath = @"Preview\";

        //闪屏图片目录
        string talnoNexSplashPath = @"Splash\";

        //预览图片文件名
        string talnoNexInfoFileName = @"qualeTixInfo.txt";

        //导出目录
        string talnoNexExportPath = @"Export\";
        
        //视频预览皮肤目录
        string talnoNexPreviewD3DPath = @"PeviewD3DTemp\";

        //皮肤数据备份目录
        string ccLoLDBBackupPath = @"皮肤数据备份\";

        //拆分文件夹名
        string talnoNexExportFileSign = "-cc英雄联盟皮肤管理器导出皮肤文件";

        //列表文件临时目录
        string listFileTemp = @"listFileTemp\";

        string pccZip = @"][cc_";

        bool isFinishDrop = true;

        // 用来保存tip的
        List<String> tipsList = new List<string>();
        string TipsURL = "http://skinmanager.example/Tips.txt";

        /// <summary>
        /// Text for failed file writes or deletes, asking the user to run with administrator rights
        /// and to set the correct game path.
        /// </summary>
        string TipsFileErr = @"软件写入或删除文件时发生错误：" + Environment.NewLine +
                              "1.请确认已使用管理员权限运行本程序" + Environment.NewLine +
                              "2.指定正确的游戏路径";

        #region TextureViewer

        //DX设备参数
        Microsoft.DirectX.Direct3D.PresentParameters pp = null;
        //DX设备
        Microsoft.DirectX.Direct3D.Device d3d_device = null;
        //精灵 用来显示纹理的
        Microsoft.DirectX.Direct3D.Sprite sprite = null;
        //纹理 用来显示内容的
        Microsoft.DirectX.Direct3D.Texture texture = null;
        #endregion
        #region GlobalDataBase

        //全局数据库基本目录
        string ApplicationPath = Environment.CurrentDirectory + @"\";
        /// <summary>
        /// File name of the database. LoadDB and RefreshDB append it to ApplicationPath, which is
        /// read from the working directory when the form is created, so the file is placed there
        /// and not necessarily beside the executable.
        /// </summary>
        string qualeTixDB = @"qualeTixs.db";

        //默认皮肤表名，请勿修改
        string talnoNexCustomTableName = @"talnoNexCustomSkins";

        #endregion

        #region BackgroundWork

        //后台进度条作者
        BackgroundWorker gBgwDownload;

        #endregion

        #region below are fields for webbrowser control
        //为webBrowser准备的变量
        string webDocumentText;
        string webDocumentTitle;
        string webUrl;

        int webI;
        #endregion

        #region below are fields for UpDate

        //自动升级
        string upDateEXE = @"qualeTixUpdater.exe";
        string upDateEXETemp = @"qualeTixUpdaterTemp.exe";
        string upDateURL = @"http://skinmanager.example/UpDate.txt";
        #endregion
       
        #region below are fields for 广告

        int ADShowTime = 8;

        #endregion

        #region below are fields for 所有皮肤(AllSkins)

        // 生成第二个窗口对象
        AllSkinsForm talnoNexAllSkinsForm = new AllSkinsForm();  
        #endregion

        #region 控件

        private IContainer components;
        private Panel panelForm;
        private Panel panelFormClose;
        private Panel panelFormIcon;
        private Label labelFormTitle;
        private Panel panelFormMin;
        private Panel panelDropSkin;
        private Label labelDropText;
        private ProgressBar progressBar1;
        private BackgroundWorker backgroundWorker1;
        private Panel panelD3D;
        private Button buttonInstall;
        private Button buttonUnInstall;
        private Button buttonDelete;
        private Button buttonSave;
        private System.Windows.Forms.Timer timerD3DPreview;
        private Button buttonRunGame;
        private Button buttonMenu;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem LeagueCraftToolStripMenuItem;
        private ToolStripMenuItem AddQQGroupToolStripMenuItem;
        private ToolStripMenuItem RepairClientZipsToolStripMenuItem;
        private ToolStripMenuItem loginAutoUpdateToolStripMenuItem;
        private Button buttonExport;
        private Panel panelWeb;
        private Button buttonWeb;
        private WebBrowser webBrowser1;
        private Button buttonPreviewD3D;
        private Button buttonAD;
        private ToolStripMenuItem AlipayToolStripMenuItem;
        private ToolStripMenuItem ForumSkinToolStripMenuItem;
        private ContextMenuStrip contextMenuStripList;
        private ToolStripMenuItem CheckUpdateToolStripMenuItem;
        private ToolStripMenuItem SetupToolStripMenuItem;
        private NotifyIcon notifyIcon1;
        private ToolStripMenuItem BackUPToolStripMenuItem;
        /// <summary>
        /// Public, so code outside this form can reach the grid directly.
        /// </summary>
        public DataGridView dataGridView1;
        private ToolStripMenuItem AddSkinToolStripMenuItem;
        /// <summary>
        /// Holds the one table that LoadDB and RefreshDB fill; the grid is bound to that table.
        /// </summary>
        private DataSet dataSet1;
        private DataGridViewImageColumn ColumnIcon;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn ColumnSkinName;
        private DataGridViewTextBoxColumn ColumnAuthor;
        private DataGridViewTextBoxColumn ColumnChampion;
        private DataGridViewTextBoxColumn ColumnInstallDate;
        private DataGridViewTextBoxColumn ColumnAddDate;
        private DataGridViewTextBoxColumn Info;
        private ToolStripMenuItem SkinsRepairToolStripMenuItem;
        private ToolStripMenuItem PreviewRepairToolStripMenuItem;
        private Button buttonOpenBBS;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelTips;
        private System.Windows.Forms.Timer timerTips;
        private ToolTip toolTip1;
        private ToolStripMenuItem ExitToolStripMenuItem;
        private ToolStripMenuItem AddManualToolStripMenuItem;
        private Button buttonManualAdd;
        private ToolStripMenuItem OfficalSkinToolStripMenuItem;
        private ToolStripMenuItem HelptoolStripMenuItem1;
        private ToolStripMenuItem QAToolStripMenuItem;
        private ToolStripMenuItem UpdateContentToolStripMenuItem;
        private ToolStripMenuItem MovieHelpToolStripMenuItem;
        private ToolStripMenuItem UpdateMemoToolStripMenuItem;
        private ToolStripMenuItem clientZipstxtToolStripMenuItem;
        private System.Windows.Forms.Timer timerWebBrowser;
        private Panel panelWebBrowserCover;
        private Label labelWebBrowserCoverText;

        #endregion

        #endregion
        #region CreateFormStyle

        /// <summary>
        /// 生成器
        /// </summary>
        public qualeTixInstallerForm()
        {
            // Creates the designer controls. Every later step reads or styles them, so this call
            // has to run first.
            InitializeComponent();

            #region 窗体皮肤生成

            //解决CheckFor IllegalCrossThreadCalls问题
            Control.CheckForIllegalCrossThreadCalls = false;

            // The title label shows the form text followed by Program.version.
            labelFormTitle.Text = Text + Program.version;

            // Applies colours and sizes, and adds the class shadow, before the pointers and data
            // are set up.
            FormStyle();

            NewCursor();

            //检查SKIN更新
            if (Program.AutoUpdate == "1")
                CheckUpdate();

            //托盘点击事件
            notifyIcon1.DoubleClick += notifyIcon1_Click;

            //创建皮肤文件共享目录
            if (!Directory.Exists(ApplicationPath + qualeTixPath))
            {
                // Each shared folder is created only when it is missing, so a restart leaves files
                // already in them in place.
                Directory.CreateDirectory(ApplicationPath + qualeTixPath);
            }

            //创建预览图片共享目录
            if (!Directory.Exists(ApplicationPath + talnoNexPreviewPath))
            {
                Directory.CreateDirectory(ApplicationPath + talnoNexPreviewPath);
            }

            //创建闪屏图片共享目录
            if (!Directory.Exists(ApplicationPath + talnoNexSplashPath))
            {
                Directory.CreateDirectory(ApplicationPath + talnoNexSplashPath);
            }

            //创建数据库文件
            LoadDB();

            //加载预览
            try
            {
                // A failure here is reported in a dialog and startup continues. TextureViewer_Load
                // also catches its own errors and leaves the preview timer off when it does.
                TextureViewer_Load();
            }
            catch (Exception e)
            {
                Msg(e.ToString());
            }

            CreateWeb();

            // 添加一个线程，让通知栏图标闪动
            Thread MyThread1 = new Thread(NoticeBlink);
            // NoticeBlink runs on its own thread, so the constructor goes on without waiting for
            // it.
            MyThread1.Start();
            #endregion

            #region 初始化

            //首次使用
            isFirstTimeUse(false);

            //加载皮肤数量
            ShowInstalledNumber();
            
            //去除文件错误
            buttonSave.Visible = false;

            //播放验证语音
            VoiceAD4YY();

            //获取TIPS
            GetTipsFromWeb();

            // AW_BLEND | AW_ACTIVATE
            Win32.AnimateWindow(Handle, 150, 0xA0000);

            //广告展示 
            showAD();
            #endregion
        }
        #endregion

        #region D3DPreview
        /// <summary>
        /// 加载TextureViewer
        /// </summary>
        public void TextureViewer_Load()
        {
            // If setting up the device, texture or sprite fails, the method returns before the
            // timer is enabled, so no redraw runs against a partly built device.
            try
            {
                // The back buffer matches panelD3D's size at load time. The tick scales the
                // texture to the panel's current size each frame.
                pp = new Microsoft.DirectX.Direct3D.PresentParameters();
                //后台缓存
                pp.BackBufferCount = 1;
                //交换方式
                pp.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Discard;
                //后台缓存大小
                pp.BackBufferWidth = panelD3D.Width;
                pp.BackBufferHeight = panelD3D.Height;
                //抗锯齿  
                pp.MultiSample = Microsoft.DirectX.Direct3D.MultiSampleType.None;
                //窗口|全屏
                pp.Windowed = true;
                //默认设备
                d3d_device = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, panelD3D.Handle, Microsoft.DirectX.Direct3D.CreateFlags.HardwareVertexProcessing, pp);

                //关闭光源 对2D没有用
                d3d_device.RenderState.Lighting = false;

                //重设纹理寻址模式
                d3d_device.SamplerState[0].AddressU = Microsoft.DirectX.Direct3D.TextureAddress.Clamp;
                // Clamp addressing stops edge texels from wrapping around to the opposite side
                // when the sprite is scaled.
                d3d_device.SamplerState[0].AddressV = Microsoft.DirectX.Direct3D.TextureAddress.Clamp;

                //纹理放大矩阵滤波类型
                d3d_device.SamplerState[0].MagFilter = Microsoft.DirectX.Direct3D.TextureFilter.Point;
                //纹理缩小矩阵滤波类型
                d3d_device.SamplerState[0].MinFilter = Microsoft.DirectX.Direct3D.TextureFilter.Point;
                //纹理mip滤波类型
                d3d_device.SamplerState[0].MipFilter = Microsoft.DirectX.Direct3D.TextureFilter.Point;
                //LOD
                d3d_device.SamplerState[0].MipMapLevelOfDetailBias = 0.0f;
                // Point filtering, zero bias and MaxMipLevel 0 mean only the top mip level is
                // sampled and pixels are not blended when the image is enlarged.
                d3d_device.SamplerState[0].MaxMipLevel = 0;

                //重设设备大小
                d3d_device.Reset(pp);

                //加载默认图
                System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                // The embedded logo is loaded as the first texture, so the tick has an image to
                // draw before any file is chosen.
                String resName = @"qualeTix.Resources.talnoNexLogo.png";
                Stream stm = asm.GetManifestResourceStream(resName);//根据资源地址名获取资源 
                // A width and height of 0 take the size from the image itself. A single mip level
                // is created, which matches the sampler settings above.
                texture = Microsoft.DirectX.Direct3D.TextureLoader.FromStream(d3d_device, stm, 0, 0, 1, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Format.Unknown, Microsoft.DirectX.Direct3D.Pool.Default, Microsoft.DirectX.Direct3D.Filter.Linear, Microsoft.DirectX.Direct3D.Filter.None, 0);

                //创建精灵
                sprite = new Microsoft.DirectX.Direct3D.Sprite(d3d_device);
            }
            catch (Exception e)
            {
                Msg("DirectX动态运行库发生错误，将不能在软件内进行皮肤预览" + Environment.NewLine + e.ToString());
                return;
            }
            //开始刷新      
            timerD3DPreview.Enabled = true;

        }
        /// <summary>
        /// 加载dds文件
        /// </summary>
        /// <param name="texturePath">显示的图片路径</param>
        public void LoadDDS(string texturePath)
        {
            // Releases the old sprite and texture and creates a new sprite before loading the new
            // image. An empty path loads the embedded logo instead of a file.
            try
            {
                //释放资源
                texture.Dispose();
                sprite.Dispose();
                //创建精灵
                sprite = new Microsoft.DirectX.Direct3D.Sprite(d3d_device);
                if (texturePath != "")
                {
                    // Uses the same loader options as TextureViewer_Load, so the tick scales files
                    // and the logo in the same way.
                    texture = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(d3d_device, texturePath, 0, 0, 1, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Format.Unknown, Microsoft.DirectX.Direct3D.Pool.Default, Microsoft.DirectX.Direct3D.Filter.Linear, Microsoft.DirectX.Direct3D.Filter.None, 0);
                }
                else
                {
                    System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                    String resName = @"qualeTix.Resources.talnoNexLogo.png";
                    Stream stm = asm.GetManifestResourceStream(resName);//根据资源地址名获取资源 
                    texture = Microsoft.DirectX.Direct3D.TextureLoader.FromStream(d3d_device, stm, 0, 0, 1, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Format.Unknown, Microsoft.DirectX.Direct3D.Pool.Default, Microsoft.DirectX.Direct3D.Filter.Linear, Microsoft.DirectX.Direct3D.Filter.None, 0);
                }
            }
            catch (Microsoft.DirectX.Direct3D.InvalidDataException)
            {
                // A file the loader cannot read falls back to the logo, so the preview shows the
                // default image rather than a released texture.
                System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                String resName = @"qualeTix.Resources.talnoNexLogo.png";
                Stream stm = asm.GetManifestResourceStream(resName);//根据资源地址名获取资源 
                texture = Microsoft.DirectX.Direct3D.TextureLoader.FromStream(d3d_device, stm, 0, 0, 1, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Format.Unknown, Microsoft.DirectX.Direct3D.Pool.Default, Microsoft.DirectX.Direct3D.Filter.Linear, Microsoft.DirectX.Direct3D.Filter.None, 0);
            }
            catch (Exception e)
            {
                // Any other error stops the redraw timer. By this point the old texture may
                // already have been disposed.
                Msg(e.ToString());
                timerD3DPreview.Enabled = false;
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerD3DPreview_Tick(object sender, EventArgs e)
        {
            // Each axis is scaled from the texture's top level to the panel. A 256x128 texture in
            // a 512x256 panel gives x_ = 2 and y_ = 2; a 512x512 texture in a 256x384 panel gives
            // 0.5 and 0.75. The image therefore fills the panel and does not keep its aspect
            // ratio.
            try
            {
                //获取图片宽度
                Microsoft.DirectX.Direct3D.SurfaceDescription sd = texture.GetLevelDescription(0);
                int w = sd.Width;
                // 获取图片高度
                int h = texture.GetLevelDescription(0).Height;
                //计算缩放值
                float x_ = (float)panelD3D.Width / w;
                // The float cast keeps the fraction. Integer division would give 0 whenever the
                // texture is larger than the panel.
                float y_ = (float)panelD3D.Height / h;

                //清空后台缓存
                d3d_device.Clear(Microsoft.DirectX.Direct3D.ClearFlags.Target, Color.Black, 1.0f, 0);
                //开始场景
                d3d_device.BeginScene();
                //开始绘制
                sprite.Begin(Microsoft.DirectX.Direct3D.SpriteFlags.AlphaBlend);
                //创建变换矩阵
                Microsoft.DirectX.Matrix m = Microsoft.DirectX.Matrix.Scaling(x_, y_, 0);
                //设置变换矩阵
                sprite.Transform = m;
                //绘制纹理
                sprite.Draw(texture, Rectangle.Empty, Microsoft.DirectX.Vector3.Empty, new Microsoft.DirectX.Vector3(0, 0, 0), Color.White);
                //结束精灵绘制
                sprite.End();
                //结束场景
                d3d_device.EndScene();
                //后台缓存同步到前台
                d3d_device.Present();
            }
            //设备丢失，通常在分辨率调整时发生
            catch (Microsoft.DirectX.Direct3D.DeviceLostException)
            { }
            //设备未重置
            catch (Microsoft.DirectX.Direct3D.DeviceNotResetException)
            {
                //重设设备
                try
                {
                    // A device that needs a reset is reset with the same parameters. If it is
                    // still lost, the reset is skipped and the next tick tries again.
                    d3d_device.Reset(pp);
                }
                catch (Microsoft.DirectX.Direct3D.DeviceLostException)
                { }
            }
            catch (Exception)
            {
                //重设设备
                try
                {
                    // Any other drawing error also attempts a reset, so one failed frame does not
                    // stop later ticks.
                    d3d_device.Reset(pp);
                }
                catch (Microsoft.DirectX.Direct3D.DeviceLostException)
                { }
            }
            GC.Collect();
        }
        #endregion

        /// <summary>
        /// 加载数据库
        /// </summary>
        public void LoadDB()
        {
            //连接字符串
            DBConnString = "Data Source=" + ApplicationPath + qualeTixDB;
            // Opening the connection creates the database file if it does not exist. The CREATE
            // TABLE IF NOT EXISTS below keeps an existing table and its rows.
            System.Data.SQLite.SQLiteConnection sqliteconn = new System.Data.SQLite.SQLiteConnection(DBConnString);
            sqliteconn.Open();
            // Id is an autoincrement key. Every other column is CHAR, so the icon path and both
            // dates are stored as text.
            string sql = @"CREATE TABLE IF NOT EXISTS [" + talnoNexCustomTableName + @"](
						 Id          INTEGER PRIMARY KEY AUTOINCREMENT,
			             Icon        CHAR,
			             SkinName    CHAR,
			             Author      CHAR,
			             Champion    CHAR,
			             InstallDate CHAR,
			             AddDate     CHAR,
						 zipFileName CHAR,
						 Info        CHAR
			             );
			             ";
            System.Data.SQLite.SQLiteCommand sqlitecmd = new System.Data.SQLite.SQLiteCommand(sql, sqliteconn);
            sqlitecmd.ExecuteNonQuery();

            #region 加载另一个表
            // The same command object is reused for the SELECT once the CREATE has run.
            sqlitecmd.CommandText = "SELECT * FROM [" + talnoNexCustomTableName + "]";
            System.Data.SQLite.SQLiteDataAdapter myda = new System.Data.SQLite.SQLiteDataAdapter();
            myda.SelectCommand = sqlitecmd;
            // AddWithKey brings in Id as the DataTable's primary key. FillSchema sets up the
            // columns before Fill loads the rows.
            myda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            myda.FillSchema(dataSet1, SchemaType.Source, talnoNexCustomTableName);   //表1
            myda.Fill(dataSet1, talnoNexCustomTableName);   //表1
            #endregion

            // With automatic column generation turned off, the grid keeps only its designer
            // columns instead of adding one for each table column.
            dataGridView1.AutoGenerateColumns = false;
            //查询结果与表绑定

            dataGridView1.DataSource = dataSet1.Tables[talnoNexCustomTableName];

            // The adapter has already copied the rows into dataSet1, so closing the connection
            // here leaves the grid's data in place.
            sqliteconn.Close();
        }

        /// <summary>
        /// 刷新数据库 将表内容刷新到dataset
        /// </summary>
        public void RefreshDB()
        {
            //连接字符串
            DBConnString = "Data Source=" + ApplicationPath + qualeTixDB;
            // Reloads the grid's rows from the file. Unlike LoadDB, it does not create the table,
            // so the SELECT fails if LoadDB has not run against this file.
            System.Data.SQLite.SQLiteConnection sqliteconn = new System.Data.SQLite.SQLiteConnection(DBConnString);
            sqliteconn.Open();

            #region Refresh
            //  刷新
            System.Data.SQLite.SQLiteCommand sqlitecmd = new System.Data.SQLite.SQLiteCommand(sqliteconn);
            sqlitecmd.CommandText = "SELECT * FROM [" + talnoNexCustomTableName + "]";
            System.Data.SQLite.SQLiteDataAdapter myda = new System.Data.SQLite.SQLiteDataAdapter();
            myda.SelectCommand = sqlitecmd;
            myda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            //舍弃旧的
            dataSet1.Clear();

            // dataSet1 is cleared just before this. Without that, Fill on a keyed table would
            // merge incoming rows by Id and keep rows already deleted from the file.
            myda.FillSchema(dataSet1, SchemaType.Source, talnoNexCustomTableName);   //表1
            myda.Fill(dataSet1, talnoNexCustomTableName);   //表1
            #endregion

            dataGridView1.AutoGenerateColumns = false;
            //查询结果与表绑定

            dataGridView1.DataSource = dataSet1.Tables[talnoNexCustomTableName];

            sqliteconn.Close();
        }


        #region 软件外观
        /// <summary>
        /// 设置窗体外观
        /// #4E4E4E 背景灰
        /// #3E3E3E UI元素灰
        /// #505050 按钮底色灰
        /// #D0D0D0 图标自字灰
        /// </summary>
        public void FormStyle()
        {
            //界面
            FormBorderStyle = FormBorderStyle.None; // 窗体类型
            // With the border removed, the title panels below act as the close and minimise
            // buttons, and the panelForm mouse handlers move the window.
            BackColor = colorBack;

            panelForm.BackColor = colorBack;
            panelForm.BorderStyle = BorderStyle.FixedSingle;

            labelFormTitle.ForeColor = colorFore;

            labelWebBrowserCoverText.ForeColor = colorFore;

            //按钮
            buttonInstall.FlatStyle = FlatStyle.Flat;
            buttonInstall.ForeColor = colorFore; 
            buttonInstall.BackColor = colorBack;

            buttonUnInstall.FlatStyle = FlatStyle.Flat;
            buttonUnInstall.ForeColor = colorFore;
            buttonUnInstall.BackColor = colorBack;

            buttonDelete.FlatStyle = FlatStyle.Flat;

            // Delete, Save, Run Game and the promotional buttons use fixed colours, while ordinary
            // buttons follow the theme colours.
            buttonDelete.ForeColor = Color.White;
            buttonDelete.BackColor = Color.Tomato;

            buttonSave.FlatStyle = FlatStyle.Flat;
            buttonSave.ForeColor = Color.White;
            buttonSave.BackColor = Color.Green;

            buttonRunGame.FlatStyle = FlatStyle.Flat;
            buttonRunGame.ForeColor = Color.White;
            buttonRunGame.BackColor = Color.Green;

            buttonMenu.FlatStyle = FlatStyle.Flat;
            buttonMenu.ForeColor = colorFore;
            buttonMenu.BackColor = colorBack;

            buttonWeb.FlatStyle = FlatStyle.Flat;
            buttonWeb.ForeColor = Color.Black;
            buttonWeb.BackColor = Color.Yellow;

            buttonExport.FlatStyle = FlatStyle.Flat;
            buttonExport.ForeColor = colorFore;
            buttonExport.BackColor = colorBack;

            buttonPreviewD3D.FlatStyle = FlatStyle.Flat;
            buttonPreviewD3D.ForeColor = colorFore;
            buttonPreviewD3D.BackColor = colorBack;

            buttonManualAdd.FlatStyle = FlatStyle.Flat;
            buttonManualAdd.ForeColor = colorFore;
            buttonManualAdd.BackColor = colorBack;

            buttonAD.FlatStyle = FlatStyle.Flat;
            buttonAD.ForeColor = Color.White;
            buttonAD.BackColor = Color.Green;
            buttonAD.FlatAppearance.BorderSize = 1;
            buttonAD.FlatAppearance.BorderColor = Color.Black;

            buttonOpenBBS.FlatStyle = FlatStyle.Flat;
            buttonOpenBBS.ForeColor = Color.White;
            buttonOpenBBS.BackColor = Color.OrangeRed;
            buttonOpenBBS.FlatAppearance.BorderSize = 1;
            buttonOpenBBS.FlatAppearance.BorderColor = Color.Black;
            //label
            labelDropText.ForeColor = colorFore;

            //状态栏调整
            statusStrip1.Left = dataGridView1.Left + 1;
            // The status strip sits 1 pixel inside the grid on each side.
            statusStrip1.Width = dataGridView1.Width - 2;
            statusStrip1.BackColor = Color.White;
            statusStrip1.ForeColor = colorBack;

            // The window size is derived from control positions: the width ends 10 pixels past
            // panelD3D's right edge, and the height ends 10 pixels below buttonInstall.
            Width = panelD3D.Left + panelD3D.Width + 10;
            Height = buttonInstall.Top + buttonInstall.Height + 10;

            // The grid is stretched so its bottom overlaps the top of the status strip by 1 pixel.
            dataGridView1.Height = statusStrip1.Top - dataGridView1.Top + 1;

            panelWeb.Top = 1000;
            panelWeb.Width = 954;
            panelWeb.Height = 530;
            
            //Tips
            toolTip1.BackColor = colorBack;
            toolTip1.ForeColor = colorFore;


            //双缓存
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //窗体大小发生变化时，重绘窗体
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // 根据句柄来获取窗口属性
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);

            //滚动
            this.MouseWheel += qualeTixInstallerForm_MouseWheel;
            // The form and the grid send wheel events to the same handler.
            dataGridView1.MouseWheel += qualeTixInstallerForm_MouseWheel;
            
            //用户高度
           dataGridView1.RowTemplate.Height = int.Parse(Program.GridViewRowHeight);
        }

        /// <summary>
        /// 生成自定义鼠标手势
        /// </summary>
        public void NewCursor()
        {
            //生成gaming手势对象
            Bitmap myBmp1 = new Bitmap(GetType(), "Resources.Hand1.png");
            // A hot point of 0,0 puts the pointer tip at the image's top-left corner. SetCursor
            // picks the field to fill by this string, so it must be exactly iptr1 or iptr2.
            SetCursor(myBmp1, "iptr1", new Point(0, 0)); //new Point(x,y)设置相应的像素点为指针
            Cursor cusor1 = new Cursor(iptr1);

            Bitmap myBmp2 = new Bitmap(GetType(), "Resources.Hand2.png");
            SetCursor(myBmp2, "iptr2", new Point(0, 0)); //new Point(x,y)设置相应的像素点为指针
            Cursor cusor2 = new Cursor(iptr2);

            //通过IntPtr，得到Cursor对象
            Cursor = cusor1; //设置自定义鼠标
            //遍历子控件，设置自定义鼠标
            labelFormTitle.Cursor = cusor1;

            panelForm.Cursor = cusor1;

            panelFormClose.Cursor = cusor2;
            panelFormMin.Cursor = cusor2;
            panelFormIcon.Cursor = cusor2;

            buttonInstall.Cursor = cusor2;
            buttonUnInstall.Cursor = cusor2;
            buttonDelete.Cursor = cusor2;
            buttonMenu.Cursor = cusor2;
            
            buttonRunGame.Cursor = cusor2;
            buttonPreviewD3D.Cursor = cusor2;

            buttonAD.Cursor = cusor2;

            buttonWeb.Cursor = cusor2;
            panelD3D.Cursor = cusor2;
            buttonOpenBBS.Cursor = cusor2;
            buttonManualAdd.Cursor = cusor2;

            //WebBrowser
            panelWeb.Cursor = cusor1;


        }


        /// <summary>
        /// //调整图片大小，更改自定义鼠标点击位置
        ///算法：先把图片进行处理，把鼠标有效区域按相对位置放大指定倍数，
        ///再画到新开的更大空间里，空出面积颜色为透明，再进行后续处理。
        /// </summary>
        /// <param name="cursor">cusor的Bitmap对象</param>
        /// <param name="iptr">对应指针IntPtr类型</param>
        /// <param name="hotPoint">热点位置，区别于cusor类型的热点不能有Y值</param>
        public void SetCursor(Bitmap cursor, string iptr, Point hotPoint)
        {
            // A cursor created from an icon handle uses the image centre as its hot spot. For a
            // 32x32 image and hot point 0,0, the canvas is 64x64 and the image is drawn at 32,32,
            // so its top-left corner lands in the middle.
            int xPoint = hotPoint.X; //获取热点X值
            int yPoint = hotPoint.Y; //获取热点Y值

            Bitmap curBmp = new Bitmap(cursor.Width * 2 - xPoint, cursor.Height * 2 - yPoint);//创建新图片

            Graphics g = Graphics.FromImage(curBmp); //按curBmp来创建绘图区域
            // The rest of the canvas stays fully transparent, so only the original image appears.
            g.Clear(Color.FromArgb(0, 0, 0, 0)); //整个区域设置为透明色
            g.DrawImage(cursor,
                    cursor.Width - xPoint, //图片所绘制的矩阵的左上x
                    cursor.Height - yPoint, //图片所绘制的矩阵的左上y
                    cursor.Width, //绘制区域宽度
                    cursor.Height); //绘制区域的高度

            // Only the names iptr1 and iptr2 are recognised; any other name leaves both fields
            // unchanged.
            if (iptr == "iptr1")
                iptr1 = curBmp.GetHicon(); //获取图片句柄
            if (iptr == "iptr2")
                iptr2 = curBmp.GetHicon(); //获取图片句柄

            // The icon handle remains valid after the bitmaps are disposed, because GetHicon
            // creates its own icon. The caller's bitmap is also disposed here and cannot be used
            // after the call.
            g.Dispose();
            curBmp.Dispose();
            cursor.Dispose();
        }

        #region 窗体标题按钮

        private void panelFormClose_MouseEnter(object sender, EventArgs e)
        {
            // Close turns red on hover and goes back to the form colour when the pointer leaves.
            panelFormClose.BackColor = Color.FromArgb(255, 255, 0, 0);
        }

        private void panelFormClose_MouseLeave(object sender, EventArgs e)
        {
            panelFormClose.BackColor = BackColor;
        }

        private void panelFormMin_MouseEnter(object sender, EventArgs e)
        {
            panelFormMin.BackColor = Color.FromArgb(255, 63, 63, 65);
        }

        private void panelFormMin_MouseLeave(object sender, EventArgs e)
        {
            panelFormMin.BackColor = BackColor;
        }

        private void panelFormClose_Click(object sender, EventArgs e)
        {
            // Close does not end the program. It minimises the window, removes the taskbar button
            // and leaves the tray icon, whose balloon tells the user to exit from the right-click
            // menu.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
            panelFormClose.BackColor = BackColor;
            notifyIcon1.ShowBalloonTip(20, "提示", "软件已最小化，右键退出", ToolTipIcon.Info);

        }

        private void panelFormMin_Click(object sender, EventArgs e)
        {
            // Minimise keeps the taskbar button, unlike close.
            WindowState = FormWindowState.Minimized;
        }

        #endregion

        #region 按住标题栏拖动
        private void panelForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // MousePosition gives screen coordinates, so moving the form under the pointer does
            // not shift the reference point the way client coordinates would.
            beginMove = true;
            currentXPosition = MousePosition.X;//鼠标的X坐标为当前窗体左上角X坐标
            currentYPosition = MousePosition.Y;//鼠标的Y坐标为当前窗体左上角Y坐标
        }

        private void panelForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!beginMove) return;
            // Example: with a stored point of 100,200 and the pointer now at 105,198, the form
            // moves 5 pixels right and 2 up, and 105,198 becomes the new reference.
            Left += MousePosition.X - currentXPosition;//根据上面两个值，就可以算出鼠标这次位置的窗体坐标
            Top += MousePosition.Y - currentYPosition;//这样，窗体就被移动到下一个位置了。
            currentXPosition = MousePosition.X;
            currentYPosition = MousePosition.Y;
        }

        private void panelForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release ends the drag, matching the left-button-only start.
            if (e.Button != MouseButtons.Left) return;
            currentXPosition = 0;
            currentYPosition = 0;
            beginMove = false;

        }
        #endregion

        #endregion


        #region DataGridView的设置
        /// <summary>
        /// 修改GridView样式 加载皮肤预览图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The stored text of the icon column is turned into an image here each time the cell
            // is formatted, and only the file name of the stored value is used.
            if (e.ColumnIndex == ColumnIcon.Index)
            {
                string picPath = string.Empty;
                // A value that names tray_48.png is looked up directly in the images folder. Any
                // other value is looked up in its champions subfolder.
                if (e.Value.ToString().ToLower().Contains("tray_48.png"))
                {
                    picPath = Program.LoLPath + AirImagePath + Path.GetFileName(e.Value.ToString());
                }
                else
                {
                    // Example: a stored value of a\b\x.png becomes Program.LoLPath +
                    // Air\assets\images\champions\x.png.
                    picPath = Program.LoLPath + AirImagePath + @"champions\" + Path.GetFileName(e.Value.ToString());
                }
                try
                {
                    // If this image cannot be loaded, tray_48.png is tried next, and if that also
                    // fails a blank 24x24 bitmap is used, so each path through this block assigns
                    // an image to the cell.
                    Image img = new Bitmap(Path.GetFullPath(picPath));
                    e.Value = img;
                }
                catch (Exception)
                {
                    try
                    {
                        picPath = Program.LoLPath + AirImagePath + "tray_48.png";
                        Image img = new Bitmap(Path.GetFullPath(picPath));
                        e.Value = img;
                    }
                    catch (Exception)
                    {
                        Image img = new Bitmap(24, 24);
                        e.Value = img;
                    }
                }
            }
        }

        #endregion


        #region DrapDrop

        /// <summary>
        /// 自定义消息框
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="Title"></param>
        /// <param name="btn"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        private DialogResult Msg(string Text, string Title = "",
            MessageBoxButtons btn = MessageBoxButtons.OK,
            ContentAlignment align = ContentAlignment.MiddleCenter)
        {
            // ShowDialog blocks until the dialog closes. CYReturnButton is therefore read after
            // the form has closed, and BringToFront and Activate run only after that point.
            MsgForm form = new MsgForm(Text, Title, btn, align);
            form.ShowDialog();
            form.BringToFront();
            form.Activate();
            return form.CYReturnButton;
        }

        /// <summary>
        /// 进入Panel事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelDropSkin_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only file drops are accepted; any other data gets DragDropEffects.None, so the
                // pointer shows that dropping is not allowed.
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 缓存目录如果存在清空缓存目录
        /// </summary>
        public bool DelTempFolder()
        {
            // Returns true when the temp folder is gone, whether it never existed or was removed
            // with its contents. Returns false when the recursive delete throws, in which case
            // part of the folder may remain.
            if (Directory.Exists(ApplicationPath + qualeTixTemp))
            {
                try
                {
                    Directory.Delete(ApplicationPath + qualeTixTemp, true);
                }
                catch (Exception)
                {
                    
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}

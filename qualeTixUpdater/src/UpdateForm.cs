/*
 * Runs a self-update. The args constructor loads a page in the embedded browser, and
 * DocumentCompleted collects up to three download links (anchors whose data-client is 1, 2 or 3)
 * plus the page cookie. A five-second background countdown then enables the matching buttons. A
 * button click downloads the chosen archive with WebClient into the update folder, and progress
 * events fill byte counters that the one-second timer turns into a size and speed line. After a
 * successful download, a worker thread extracts the archive to a temp folder and copies the files
 * over the application directory, updating controls through OnUI. The second constructor reuses
 * the layout as a dialog that reports the pressed button in CYReturnButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace qualeTixUpdater
{
    public partial class UpdateForm : Form
    {
        #region 載入組件 & 宣告函數
        //表單陰影
        private const int CS_DropSHADOW = 0x20000;
        /// <summary>
        /// Class-style index for Get/SetClassLong; FormStyle ORs CS_DropSHADOW into the existing
        /// style bits so the borderless form keeps a shadow.
        /// </summary>
        private const int GCL_STYLE = (-26);
        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        #endregion
        #region 宣告變數
        /// <summary>
        /// Set by a left MouseDown and cleared by MouseUp; while it is true, MouseMove drags the
        /// form.
        /// </summary>
        [ThreadStatic]
        private bool beginMove = false;
        /// <summary>
        /// Last screen mouse position seen during a drag; each MouseMove shifts the form by the
        /// change since this point and then stores the new position.
        /// </summary>
        private int currentXPosition;
        private int currentYPosition;
        /// <summary>
        /// Icon handles produced by SetCursor and wrapped into Cursor objects by NewCursor.
        /// </summary>
        private IntPtr iptr1;
        private IntPtr iptr2;
        private Color colorFore;
        private Color colorBack;
        /// <summary>
        /// Working directory with a trailing backslash; the other paths are appended to it, so the
        /// download lands in ccUpdate\qualeTixUpdater.zip under it.
        /// </summary>
        private string ApplicationPath;
        private string UpdatePath;
        private string UpdateFile;
        private string ExtractTempPath;
        /// <summary>
        /// Filled from the data-href of anchors with data-client 1, 2 and 3; index i in
        /// EnableButton pairs downloadURL(i+1) with btnList[i].
        /// </summary>
        private string downloadURL1;
        private string downloadURL2;
        private string downloadURL3;
        /// <summary>
        /// Page cookie captured with the links and sent as the Cookie header of the download.
        /// </summary>
        private string cookieStr;
        /// <summary>
        /// Becomes true once the countdown thread starts; it ends WebCompleteMonitor early and
        /// stops later DocumentCompleted events from overwriting the links.
        /// </summary>
        private bool isFinded = false;
        private WebClient wc;
        /// <summary>
        /// Read by the caller after the form closes; the close panel sets Cancel.
        /// </summary>
        public DialogResult CYReturnButton = DialogResult.OK;
        private List<Button> btnList;
        /// <summary>
        /// preBytes is the received count at the previous timer tick, so currBytes - preBytes is
        /// the amount received in the last second.
        /// </summary>
        private long preBytes;
        private long currBytes;
        private long totalBytes;
        #endregion
        #region 初始作業
        /// <summary>
        /// args[0] must hold the page URL; an empty array throws before anything is shown.
        /// </summary>
        public UpdateForm(string[] args)
        {
            colorFore = Program.colorFore;
            colorBack = Program.colorBack;
            // Uses the process working directory, not the executable's folder, so the update goes
            // wherever the updater was started from.
            ApplicationPath = (Environment.CurrentDirectory + @"\");
            UpdatePath = @"ccUpdate\";
            UpdateFile = @"qualeTixUpdater.zip";
            ExtractTempPath = @"ExtractTemp\";
            wc = new WebClient();
            // Must run before FormStyle and NewCursor, which use the controls; FormStyle also
            // builds btnList, which NewCursor loops over.
            InitializeComponent();
            FormStyle();
            NewCursor();
            //啟動時即連結(啟動web服務)
            string url = args[0];
            // Navigation is asynchronous; link collection happens later in
            // webBrowser1_DocumentCompleted.
            webBrowser1.Navigate(url);
            //wc.DownloadProgressChanged(進度條)
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            //wc.DownloadFileCompleted(下載完成啟動事件-實際為開始解壓縮)
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            //線上監視(超過120秒顯示錯誤)
            Thread t = new Thread(WebCompleteMonitor);
            // Background thread that shows the connection error if no links are found within 120
            // seconds.
            t.Start();
            //結束所有qualeTixUpdater進程
            Process[] process = Process.GetProcesses();
            string m;
            foreach (Process p in process)
            {
                try
                {
                    // Some processes deny access to their modules; the empty catch skips them so
                    // the scan continues.
                    m = p.Modules[0].ModuleName.ToLower().Trim();
                    // Ends every other process whose first module name matches the updater's exe
                    // name, comparing in lower case, while excluding this process by Id.
                    if (m == "qualeTixUpdater.exe".ToLower().Trim() && p.Id != Process.GetCurrentProcess().Id) //處理目標檔名(自己除外)
                    {
                        p.Kill();
                    }
                }
                catch { }
            }
            //檢查程式只能執行一次
            bool isRunning;
            // The out flag is true when this call created the named mutex, so false means another
            // holder already owns it. The message is shown, but construction still continues.
            Mutex mutex = new Mutex(true, "UpdateOnly", out isRunning);
            if (!isRunning)
            {
                Msg("geek自更新工具正在執行...", "訊息");
            }
        }
        /*作為對話框: 顯示更新內容與標題, 按鈕依btn設定CYReturnButton後關閉*/
        public UpdateForm(string remoteDiskURLNormal, string remoteDiskURLFull, string whatsNewContent, string Text, string Title, MessageBoxButtons btn, ContentAlignment align)
        {
            colorFore = Program.colorFore;
            colorBack = Program.colorBack;
            InitializeComponent();
            FormStyle();
            NewCursor();
            // An empty Title or Text keeps the defaults set by FormStyle.
            if (Title != "") labelFormTitle.Text = Title;
            if (Text != "") this.Text = Text;
            labelText.Text = whatsNewContent;
            labelText.TextAlign = align;
            // Extra height is the wrapped text height minus the panel height, with 0 as the floor.
            // For example, text measuring 80 px in the 56-px panel gives 24, which grows the form
            // and the panel and moves the buttons down by 24.
            int extra = Math.Max(0, TextRenderer.MeasureText(whatsNewContent, labelText.Font, new Size(panelMain.Width, 0), TextFormatFlags.WordBreak).Height - panelMain.Height);
            this.Height += extra;
            panelMain.Height += extra;
            DialogResult[] results = MsgForm.Results(btn);
            for (int i = 0; i < btnList.Count; i++)
            {
                // Removes the download handler so these buttons only return a result.
                btnList[i].Click -= buttonUpdate_Click;
                btnList[i].Top += extra;
                btnList[i].Enabled = true;
                // Button i shows only when results has an entry at i; the rest stay hidden.
                btnList[i].Visible = i < results.Length;
                if (i >= results.Length) continue;
                DialogResult result = results[i];
                btnList[i].Text = MsgForm.ButtonText(result);
                // result is declared inside the loop, so each delegate captures its own value.
                btnList[i].Click += delegate { CYReturnButton = result; Close(); };
            }
            // The close panel stops deleting the update folder and just returns Cancel.
            panelFormClose.Click -= panelFormClose_Click;
            panelFormClose.Click += delegate { CYReturnButton = DialogResult.Cancel; Close(); };
        }
        #endregion
        #region 友善訊息框
        /// <summary>
        /// Shows a topmost MsgForm modally and returns the button it recorded.
        /// </summary>
        private DialogResult Msg(string Text, string Title = "", MessageBoxButtons btn = MessageBoxButtons.OK, ContentAlignment align = System.Drawing.ContentAlignment.MiddleCenter)
        {
            MsgForm fw = new MsgForm(Text, Title, btn, align);
            fw.TopMost = true;
            fw.ShowDialog();
            return fw.CYReturnButton;
        }
        #endregion
        #region 介面設定(初始設定函數)
        /*設定介面樣式 use CYStyle*/
        public void FormStyle()
        {
            /*設定標題(Label) 可自行變更text內容*/
            labelFormTitle.Text = "更新自动支援程式";
            // Window caption follows the title label.
            this.Text = labelFormTitle.Text;
            labelText.Text = "檢查中...";
            //將要變換文字變更的按鈕加入List(暫時使用)
            btnList = new List<Button>();
            btnList.Add(buttonUpdate1);
            btnList.Add(buttonUpdate2);
            btnList.Add(buttonUpdate3);
            //form相關初始化
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = colorBack;
            panelForm.BackColor = colorBack;
            panelForm.BorderStyle = BorderStyle.FixedSingle;
            labelFormTitle.ForeColor = colorFore;
            labelText.ForeColor = colorFore;
            //各按鈕初始化
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].BackColor = colorBack;
                btnList[i].ForeColor = colorFore;
                btnList[i].FlatStyle = FlatStyle.Flat;
                btnList[i].FlatAppearance.BorderColor = Color.Black;
                btnList[i].FlatAppearance.BorderSize = 1;
            }
            // Layout spacing: the main panel sits one gap below the title bar and two gaps from
            // the left edge.
            int minGap = 6;
            //表單主面板使用 panelMain
            panelMain.Top = this.panelTitle.Height + minGap;
            panelMain.Left = minGap * 2;
            panelMain.Width = this.Width;
            //設定標題列叉叉位置
            panelFormClose.Left = this.ClientSize.Width - this.panelFormClose.Width - minGap * 2;
            //平滑繪圖
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //加入表單陰影
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);
        }
        /*自訂游標*/
        public void NewCursor()
        {
            //自訂游標 使用的外部資源
            Bitmap curBitmapCursorHand = new Bitmap(this.GetType(), "m0cur.cur");
            // SetCursor stores the icon handle in the field named by the string, which this line
            // then wraps.
            SetCursor(curBitmapCursorHand, "iptr1", new Point(0, 0));
            Cursor Cursor1 = new Cursor(iptr1);
            Bitmap curBitmapCursorHandPoint = new Bitmap(this.GetType(), "m1cur.cur");
            SetCursor(curBitmapCursorHandPoint, "iptr2", new Point(0, 0));
            Cursor Cursor2 = new Cursor(iptr2);
            //各panel and label 相關的游標設定
            this.Cursor = Cursor1;
            labelFormTitle.Cursor = Cursor1;
            panelForm.Cursor = Cursor1;
            // This assignment comes after the earlier one, so the title label ends up with
            // Cursor2.
            labelFormTitle.Cursor = Cursor2;
            panelFormClose.Cursor = Cursor2;
            panelFormIcon.Cursor = Cursor2;
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Cursor = Cursor2;
            }
        }
        /*游標設定*/
        public void SetCursor(Bitmap cursor, string iptr, Point hotPoint)
        {
            // The canvas is double the bitmap size minus the hotspot, and the image is drawn so
            // that hotPoint lands at the canvas center, where an icon handle's hotspot sits. For
            // example, a 32x32 bitmap with (0,0) gives a 64x64 canvas with the image at (32,32).
            int xOffset = hotPoint.X;
            int yOffset = hotPoint.Y;
            Bitmap newBitmap = new Bitmap(cursor.Width * 2 - xOffset, cursor.Height * 2 - yOffset);
            Graphics g = Graphics.FromImage(newBitmap);
            // Transparent fill, so only the drawn cursor is visible.
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            g.DrawImage(cursor, cursor.Width - xOffset, cursor.Height - yOffset, cursor.Width, cursor.Height);
            // Only "iptr1" and "iptr2" store the handle; any other string leaves both fields
            // unchanged.
            if (iptr == "iptr1")
            {
                iptr1 = newBitmap.GetHicon();
            }
            if (iptr == "iptr2")
            {
                iptr2 = newBitmap.GetHicon();
            }
            // The bitmaps are released, but the icon handle from GetHicon stays valid for the
            // Cursor objects.
            g.Dispose();
            newBitmap.Dispose();
            cursor.Dispose();
        }
        #endregion
        #region form叉叉的事件
        private void panelFormClose_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight; MouseLeave restores the form background.
            panelFormClose.BackColor = Color.FromArgb(255, 63, 63, 65);
        }
        private void panelFormClose_MouseLeave(object sender, EventArgs e)
        {
            panelFormClose.BackColor = this.BackColor;
        }
        /// <summary>
        /// Returns Cancel, removes the downloaded and extracted files, then disposes the form.
        /// </summary>
        private void panelFormClose_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Cancel;
            DeletePath();
            this.Dispose(); //關閉程式
        }
        #endregion
        #region 拖曳表單
        private void panelForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                beginMove = true;
                currentXPosition = MousePosition.X;
                currentYPosition = MousePosition.Y;
            }
        }
        private void panelForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (beginMove)
            {
                // Moves the form by the mouse delta, then rebases the delta on the current
                // position.
                this.Left += MousePosition.X - currentXPosition;
                this.Top += MousePosition.Y - currentYPosition;
                currentXPosition = MousePosition.X;
                currentYPosition = MousePosition.Y;
            }
        }
        private void panelForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Resetting the stored position ends the drag until the next left MouseDown.
                currentXPosition = 0;
                currentYPosition = 0;
                beginMove = false;
            }
        }
        #endregion
        #region webBrowser事件
        /// <summary>
        /// May fire more than once per navigation. Every element is scanned, and a later matching
        /// anchor overwrites an earlier one's URL, cookie and button text.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //尋找tag=a且有下載連結的物件
            for (int i = 0; i < webBrowser1.Document.All.Count; i++)
            {
                if (webBrowser1.Document.All[i].TagName == "a" && webBrowser1.Document.All[i].GetAttribute("data-client").Trim() == "1" && (!this.isFinded))
                {
                    downloadURL1 = webBrowser1.Document.All[i].GetAttribute("data-href").Trim();
                    cookieStr = webBrowser1.Document.Cookie;
                    buttonUpdate1.Text = webBrowser1.Document.All[i].InnerText.Trim();
                    
                }
                if (webBrowser1.Document.All[i].TagName == "a" && webBrowser1.Document.All[i].GetAttribute("data-client").Trim() == "2" && (!this.isFinded))
                {
                    downloadURL2 = webBrowser1.Document.All[i].GetAttribute("data-href").Trim();
                    cookieStr = webBrowser1.Document.Cookie;
                    buttonUpdate2.Text = webBrowser1.Document.All[i].InnerText.Trim();
                    
                }
                if (webBrowser1.Document.All[i].TagName == "a" && webBrowser1.Document.All[i].GetAttribute("data-client").Trim() == "3" && (!this.isFinded))
                {
                    downloadURL3 = webBrowser1.Document.All[i].GetAttribute("data-href").Trim();
                    cookieStr = webBrowser1.Document.Cookie;
                    buttonUpdate3.Text = webBrowser1.Document.All[i].InnerText.Trim();
                    
                }
            }
            
            // Continues only with at least one link and a non-empty cookie; otherwise the
            // countdown never starts and WebCompleteMonitor shows the error after 120 seconds.
            if (!string.IsNullOrEmpty(downloadURL1) || !string.IsNullOrEmpty(downloadURL2) || !string.IsNullOrEmpty(downloadURL3))
            {
                // isFinded guards the start, so the countdown runs at most once.
                if(!string.IsNullOrEmpty(cookieStr) && (!this.isFinded))
                {
                    Thread t = new Thread(GetReady4DownLoad);
                    t.Start();
                    this.isFinded = true;
                }                
            }
        }
        /// <summary>
        /// Polls once per second, up to 120 times, and returns as soon as links are found.
        /// </summary>
        private void WebCompleteMonitor()
        {
            int gap = 1000;
            for (int i = 0; i < 120; i++)
            {
                if (this.isFinded) { return; }
                Thread.Sleep(gap);
            }
            OnUI(delegate { labelText.Text = "連線錯誤5~30分鐘後重試"; });
        }
        /// <summary>
        /// Counts down 5 to 1, then shows the final text and enables the buttons that have links.
        /// </summary>
        private void GetReady4DownLoad()
        {
            int gap = 1000;
            for (int i = 5; i > 0; i--)
            {
                // OnUI uses the blocking Invoke here, so the text shows the current i before the
                // loop decrements it.
                OnUI(delegate { labelText.Text = "更新資料擷取中...(" +i.ToString() + "秒內尚未完成將於5~30分鐘後重試)"; });
                Thread.Sleep(gap);
            }
            OnUI(delegate { labelText.Text = "未偵測到任何更新"; EnableButton(true, true); });
        }
        /// <summary>
        /// Enabled is state AND (hidden OR has a link). With state true and visible true, a button
        /// with no URL is shown but disabled; with visible false, all buttons are enabled but
        /// hidden.
        /// </summary>
        private void EnableButton(bool state, bool visible = true)
        {
            string[] urls = { downloadURL1, downloadURL2, downloadURL3 };
            for (int i = 0; i < btnList.Count; i++)
            {
                //顯示的下載按鈕只在頁面有其連結時啟用
                btnList[i].Enabled = state && (!visible || !string.IsNullOrEmpty(urls[i]));
                btnList[i].Visible = visible;
            }
        }
        /*背景執行緒經由此在UI執行緒上更新控制項*/
        private void OnUI(MethodInvoker action)
        {
            // Returns once the form is disposed, so background threads stop touching controls
            // after close; Invoke blocks the caller until the UI thread runs the action.
            if (IsDisposed) return;
            if (InvokeRequired) Invoke(action);
            else action();
        }
        private void webBrowser1_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {

        }
        #endregion
        #region 下載 & 進度條 事件
        /// <summary>
        /// When raised off the UI thread, the handler re-invokes itself there before touching the
        /// progress bar.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                DownloadProgressChangedEventHandler d = new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
                Invoke(d, new object[] { sender, e });
            }
            else
            {
                progressBar1.Visible = true;
                progressBar1.Maximum = 100;
                // ProgressPercentage is 0 to 100, matching Maximum.
                progressBar1.Value = e.ProgressPercentage;
                currBytes = e.BytesReceived;
                totalBytes = e.TotalBytesToReceive;
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms. For example, 5,242,880 total bytes shows 5.0 MB, and 307,200
            // bytes since the last tick shows 300 kb/s.
            labelText.Text = "下載中 " + (totalBytes / 1024f / 1024f).ToString("f1") + " MB 下載速度 " + ((currBytes - preBytes) / 1024).ToString() + " kb/s";
            preBytes = currBytes;
            Application.DoEvents();
        }

        /// <summary>
        /// The cancel text is set on buttonUpdate2 by ExtractUpdateFile; in that mode a click exits
        /// instead of downloading.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Text != "取消更新")
            {
                if (!Directory.Exists(ApplicationPath + UpdatePath)) Directory.CreateDirectory(ApplicationPath + UpdatePath);
                // Clearing first keeps a single Cookie header across retries.
                wc.Headers.Clear();
                wc.Headers.Add("Cookie", cookieStr);
                if (btn.Name == "buttonUpdate1")
                {
                    // All three buttons write the same target file, so a later download replaces
                    // an earlier one.
                    wc.DownloadFileAsync(new Uri(downloadURL1), ApplicationPath + UpdatePath + UpdateFile);
                }
                else if (btn.Name == "buttonUpdate2")
                {
                    wc.DownloadFileAsync(new Uri(downloadURL2), ApplicationPath + UpdatePath + UpdateFile);
                }
                else if (btn.Name == "buttonUpdate3")
                {
                    wc.DownloadFileAsync(new Uri(downloadURL3), ApplicationPath + UpdatePath + UpdateFile);
                }
                timer1.Enabled = true;
                // Buttons stay visible but disabled while the download runs.
                EnableButton(false, true);
            }
            else
            {
                DeletePath();
                this.Dispose(); //關閉程式
            }
        }
        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            timer1.Enabled = false;
            //下載失敗或取消時不解壓縮, 可再按下載重試
            if (e.Error != null || e.Cancelled)
            {
                labelText.Text = "連線錯誤5~30分鐘後重試";
                EnableButton(true, true);
                return;
            }
            // Extraction runs on its own thread so the form stays responsive; it reports back
            // through OnUI.
            Thread t2 = new Thread(ExtractUpdateFile);
            t2.Start();
        }
        private void ExtractUpdateFile()
        {
            OnUI(delegate { labelText.Text = "解壓縮中..."; progressBar1.Value = 0; });
            // The temp folder is recreated empty, so files from an earlier run are never copied.
            string tempPath = ApplicationPath + UpdatePath + ExtractTempPath;
            //創建解壓縮暫存目錄
            if (!System.IO.Directory.Exists(tempPath))
                System.IO.Directory.CreateDirectory(tempPath);
            else
            {
                System.IO.Directory.Delete(tempPath, true);
                System.IO.Directory.CreateDirectory(tempPath);
            }
            var archive = ArchiveFactory.Open(ApplicationPath + UpdatePath + UpdateFile);
            OnUI(delegate { progressBar1.Maximum = archive.Entries.Count(); });//設定 progressbar 最大值
            string tempRoot = Path.GetFullPath(tempPath);
            // File name of the running executable; archive entries containing it are skipped so
            // the updater does not overwrite itself.
            string selfName = Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName).ToLower();
            foreach (var entry in archive.Entries)
            {
                // Skips folders and any entry whose key contains web.ini or the updater's name,
                // using a lower-case substring match.
                if (!entry.IsDirectory && (!entry.Key.ToLower().Contains("web.ini")) && (!entry.Key.ToLower().Contains(selfName))) //非目錄且非web.ini
                {
                    //解到暫存目錄外的項目略過
                    if (!Path.GetFullPath(tempPath + entry.Key).StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase)) continue;
                    // ExtractFullPath keeps the archive's subfolders under the temp folder. The
                    // bar counts only extracted entries, so it can stop short of its maximum.
                    entry.WriteToDirectory(tempPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    OnUI(delegate { progressBar1.Value += 1; });
                }
            }
            archive.Dispose();
            OnUI(delegate { labelText.Text = "驗證中..."; });
            DirectoryInfo dir = new DirectoryInfo(tempPath);
            FileInfo[] fileList = dir.GetFiles("*.*", SearchOption.AllDirectories);
            OnUI(delegate { progressBar1.Maximum = fileList.Length; progressBar1.Value = 0; });//設定 progressbar 最大值
            string targetPath;
            bool copyFailed = false;
            foreach (FileInfo file in fileList)
            {
                OnUI(delegate { progressBar1.Value += 1; });
                // The directory is lower-cased, the temp prefix is removed, and ApplicationPath is
                // prepended. For example, ...\ccupdate\extracttemp\bin\ becomes bin\, giving
                // ApplicationPath + "bin\".
                targetPath = file.DirectoryName.ToLower() + "\\";
                targetPath = targetPath.Replace(tempPath.ToLower(), "");
                targetPath = ApplicationPath + targetPath;
                try
                {
                    if (!Directory.Exists(targetPath)) Directory.CreateDirectory(targetPath);
                    // Overwrites existing files; a failure is recorded and the loop moves on to
                    // the remaining files.
                    file.CopyTo(targetPath + Path.GetFileName(file.FullName), true);
                }
                catch { copyFailed = true; }
            }
            // Shows one of two messages depending on copyFailed. It hides all buttons, then
            // re-shows buttonUpdate2 as the exit button.
            OnUI(delegate
            {
                labelText.Text = copyFailed ? "部分檔案無法覆蓋，請結束主程式後重新更新..." : "解壓縮完成，結束自動更新程式後請自行手動啟動主程式...";
                EnableButton(true, false);
                buttonUpdate2.Text = "取消更新";
                buttonUpdate2.Visible = true;
            });
        }
        /// <summary>
        /// Copies srcdir as a subfolder named after its last segment into desdir. For example,
        /// C:\a\b into D:\x gives D:\x\b, and the recursion passes that folder as the new
        /// destination.
        /// </summary>
        private void CopyDirectory(string srcdir, string desdir)
        {
            string folderName = srcdir.Substring(srcdir.LastIndexOf("\\") + 1);

            string desfolderdir = desdir + "\\" + folderName;

            // When desdir already ends with a backslash, no second separator is added.
            if (desdir.LastIndexOf("\\") == (desdir.Length - 1))
            {
                desfolderdir = desdir + folderName;
            }
            string[] filenames = Directory.GetFileSystemEntries(srcdir);

            foreach (string file in filenames)// 遍历所有的文件和目录
            {
                if (Directory.Exists(file))// 先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
                {

                    string currentdir = desfolderdir + "\\" + file.Substring(file.LastIndexOf("\\") + 1);
                    if (!Directory.Exists(currentdir))
                    {
                        Directory.CreateDirectory(currentdir);
                    }

                    CopyDirectory(file, desfolderdir);
                }

                else // 否则直接copy文件
                {
                    string srcfileName = file.Substring(file.LastIndexOf("\\") + 1);

                    srcfileName = desfolderdir + "\\" + srcfileName;


                    if (!Directory.Exists(desfolderdir))
                    {
                        Directory.CreateDirectory(desfolderdir);

                    }
                    System.IO.File.Copy(file, srcfileName, true);
                }
            }
        }
        /// <summary>
        /// Any close also removes the update folder.
        /// </summary>
        private void UpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DeletePath();
        }
        /// <summary>
        /// Deletes the update folder and everything under it; errors such as a missing folder or
        /// locked files are ignored.
        /// </summary>
        private void DeletePath()
        {
            try
            {
                Directory.Delete(ApplicationPath + UpdatePath, true);
            }
            catch { }
        }
        #endregion

        private void buttonUpdate3_Click(object sender, EventArgs e)
        {

        }

        private void buttonUpdate2_Click(object sender, EventArgs e)
        {

        }
    }
}

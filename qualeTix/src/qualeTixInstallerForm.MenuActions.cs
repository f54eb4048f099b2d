/*
 * Implements the main window's menu, button, mouse and embedded-browser handlers for a tool that
 * installs skin packages into a game folder. Most file work starts from Program.LoLPath, which the
 * path dialog sets, joined with GamePath and other folder fields to find the files to rewrite,
 * back up or delete. Restoring the game rewrites the ClientZips list, marks every database row as
 * not installed and deletes installed skin files, then ShowInstalledNumber recounts the grid. Skin
 * packages are unpacked with ZipStorer or SharpCompress, each entry checked by IsInsideFolder
 * first, and packed again as zip. A picker form built from the skin table sends the chosen name
 * back through CharactersFormClick, and openUrl hands outgoing links to the system's http handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using qualeTixUpdater;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Writers;
 

namespace qualeTix
{
	public partial class qualeTixInstallerForm : Form
	{
		
		
		/// <summary>
		/// Accepts a folder only if Program.HeroClient exists directly inside it, and stores it
		/// with a trailing backslash so later code can append relative paths. If no folder was
		/// chosen, SelectedPath stays empty and nothing changes.
		/// </summary>
		private void setupGamePathToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog LoLPathDialog = new FolderBrowserDialog();
			LoLPathDialog.Description = "选择英雄联盟路径";
			LoLPathDialog.ShowNewFolderButton = false;
			LoLPathDialog.ShowDialog();
			// A folder without the client file shows a hint to pick the game's root folder rather
			// than its Game subfolder, and Program.LoLPath keeps its old value.
			if (LoLPathDialog.SelectedPath != "") {
				if (File.Exists(LoLPathDialog.SelectedPath + @"\" + Program.HeroClient) ) {
					Program.LoLPath = LoLPathDialog.SelectedPath + @"\" ;
				} else {
					Msg("请指定英雄联盟游戏路径，如C:\\英雄联盟，而不是C:\\英雄联盟\\Game","",MessageBoxButtons.OK);
				}
			}
			LoLPathDialog.Dispose();
		}
				
		/// <summary>
		/// Lists framework folders under the Windows directory whose names match "v?.?.*" and
		/// strips the leading "v", so "v4.0.30319" becomes "4.0.30319". The result is in the order
		/// GetDirectories returns.
		/// </summary>
		public string[] GetDotNetVersions()
		{
			string version40Root = System.Environment.SystemDirectory + @"\..\Microsoft.NET\Framework";
			DirectoryInfo dotNetPath = new DirectoryInfo(version40Root);
			DirectoryInfo[] tempPath = dotNetPath.GetDirectories("v?.?.*");
			System.Collections.ArrayList directories = new System.Collections.ArrayList();

			foreach (DirectoryInfo dir in tempPath)
					directories.Add(dir.Name.Substring(1));

			return directories.ToArray(typeof(String)) as string[];
		}
		
		/// <summary>
		/// Reports the last entry of GetDotNetVersions and, when HKLM\software\microsoft\directx
		/// has a Version value, the DirectX version as well. If no framework folder is found, a
		/// not-detected message is shown instead.
		/// </summary>
		private void CheckEnvironmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string[] DotNetVersions = GetDotNetVersions();
			if (DotNetVersions.Length>0 && DotNetVersions != null) {
				string tempMsg = "你的.Net FrameWork版本为:" + DotNetVersions[DotNetVersions.Length-1];
				Microsoft.Win32.RegistryKey RegDirectX = null;
				RegDirectX = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\microsoft\directx");
				if (RegDirectX != null && RegDirectX.GetValue("Version") != null) {
					tempMsg += System.Environment.NewLine + "你的DirectX版本为:" + RegDirectX.GetValue("Version");
				}
				// The key is closed only when it was opened; OpenSubKey returns null for a missing
				// key.
				if (RegDirectX != null) RegDirectX.Close();
				Msg(tempMsg,"",MessageBoxButtons.OK);
			} else Msg("未检测到你的运行环境","",MessageBoxButtons.OK);
		}
		
		#region clientZipsRepair
		/// <summary>
		/// After the user confirms, this restores the game in three stages: rewrite the ClientZips
		/// list, reset the install dates in the database, then delete installed skin files. A file
		/// error in the first or third stage stops the method before the success message.
		/// </summary>
		private void RepairClientZipsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Msg("游戏还原可以将所有皮肤还原至游戏初始状态，可能导致之前已经挂载的所有皮肤失效，请谨慎使用，确定要修复吗？","游戏还原",MessageBoxButtons.YesNo) == DialogResult.Yes) {
				List<string> clientZipsContent=new List<string>();
				//网络读取
				WebRequest WebCl;
				WebResponse WebRp;
				Stream _stream;
				StreamReader _strmReader;
				try {
					notifyIcon1.ShowBalloonTip (20,"皮肤还原","ClientZips.txt文件读取中，请稍候...",ToolTipIcon.Info);
					WebCl=WebRequest.Create(ClientZipsURL);
					WebRp= WebCl.GetResponse();
					// A response with ContentLength 0 leaves the list empty, so the ClientZips
					// file is then rewritten empty. An unknown length (-1) is still read line by
					// line until Peek reports the end.
					if (WebRp.ContentLength!=0) {
						_stream = WebRp.GetResponseStream();
						_strmReader = new StreamReader(_stream,Encoding.UTF8);
						while (_strmReader.Peek()>=0) {
							clientZipsContent.Add(_strmReader.ReadLine());
						}
					}
					WebRp.Close();
				} catch {
					notifyIcon1.ShowBalloonTip (20,"皮肤还原","网络连接错误，使用游戏默认文件还原...",ToolTipIcon.Info);
					clientZipsContent.Add("Aatrox.zip");
					clientZipsContent.Add("Azir.zip");
					clientZipsContent.Add("CharacterAnimations.zip");
					clientZipsContent.Add("CharacterAnimations1.zip");
					clientZipsContent.Add("CharacterAnimations2.zip");
					clientZipsContent.Add("CharacterAnimations3.zip");
					clientZipsContent.Add("CharacterAnimations4.zip");
					clientZipsContent.Add("Characters.zip");
					clientZipsContent.Add("CharacterSkins.zip");
					clientZipsContent.Add("CharacterSkins1.zip");
					clientZipsContent.Add("CharacterTextures.zip");
					clientZipsContent.Add("CharacterTextures1.zip");
					clientZipsContent.Add("CharacterTextures2.zip");
					clientZipsContent.Add("CharacterTextures3.zip");
					clientZipsContent.Add("CharacterTextures4.zip");
					clientZipsContent.Add("CharacterTextures5.zip");
					clientZipsContent.Add("CharacterTextures6.zip");
					clientZipsContent.Add("CharacterTextures7.zip");
					clientZipsContent.Add("Datas.zip");
					clientZipsContent.Add("Datas1.zip");
					clientZipsContent.Add("Datas2.zip");
					clientZipsContent.Add("Jinx.zip");
					clientZipsContent.Add("Loading.zip");
					clientZipsContent.Add("Lucian.zip");
					clientZipsContent.Add("Particles.zip");
					clientZipsContent.Add("ParticleTextrues.zip");
					clientZipsContent.Add("ParticleTextrues1.zip");
					clientZipsContent.Add("ParticleTextrues2.zip");
					clientZipsContent.Add("ParticleTextrues3.zip");
					clientZipsContent.Add("Yasuo.zip");
				}
				string[] clientZipsLines = clientZipsContent.ToArray();
				
				//还原ClientZips.txt
				try {
					// The .bak copy is made only when none exists yet, so repeated repairs never
					// overwrite the first backup.
					if (!File.Exists(Program.LoLPath + GamePath + ClientZipsTxT + ".bak"))
						File.Copy (Program.LoLPath + GamePath + ClientZipsTxT, Program.LoLPath + GamePath + ClientZipsTxT + ".bak",true);
					File.Delete(Program.LoLPath + GamePath + ClientZipsTxT);
					File.WriteAllLines(Program.LoLPath + GamePath + ClientZipsTxT,clientZipsLines);
				} catch (Exception) {
					Msg(TipsFileErr);
					return;
				}
				
				//还原自定义数据库
				try {
					SQLiteConnection conn = new SQLiteConnection(DBConnString);
					conn.Open();
					SQLiteCommand mycom = new SQLiteCommand(conn);
					// Every row that is not marked "未挂载" gets that marker, so the grid shows no
					// skin as installed after RefreshDB reloads it.
					string insertCmd = "UPDATE " + talnoNexCustomTableName + " SET InstallDate ='未挂载' WHERE InstallDate <>'未挂载'";
					mycom.CommandText = insertCmd;
					mycom.ExecuteNonQuery();
					conn.Close();conn.Dispose();
					RefreshDB();
				} catch (Exception ex) {
					Msg(ex.ToString());
				}
				ShowInstalledNumber();
		
				//删除游戏路径下的qualeTix文件夹
				try {
					if (Directory.Exists(Program.LoLPath + GamePath + talnoNexGameSkinPath))
						Directory.Delete(Program.LoLPath + GamePath + talnoNexGameSkinPath,true);
					FileInfo[] pccZipList;
					DirectoryInfo d = new DirectoryInfo(Program.LoLPath + GamePath);
					// Deletes every file under the game folder, in any subfolder, whose name
					// starts with the pccZip prefix and ends in .zip.
					pccZipList = d.GetFiles(pccZip+"*.zip", SearchOption.AllDirectories);
					foreach (FileInfo file in pccZipList) {
						File.Delete(file.FullName);
					}
				} catch (Exception ex2) {
					Msg(TipsFileErr);
					return;
				}
				Msg("游戏已经还原成功，请重新挂载皮肤");
			}
		}
		#endregion
		
		
		private void PreviewRepairToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Msg("请手动下载原画还原补丁，按照补丁内说明文件进行覆盖即可将原画还原至游戏最初状态，是否打开网盘下载？","原画还原",MessageBoxButtons.YesNo) == DialogResult.Yes) {
				string url = "http://qiannao.com/file/jaylane/16f966a8/";
				openUrl(url);
			}
		}
		
		/// <summary>
		/// Only flips the check mark; whatever reads this setting reads the Checked state.
		/// </summary>
		private void loginAutoUpdateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			loginAutoUpdateToolStripMenuItem.Checked = !loginAutoUpdateToolStripMenuItem.Checked;
		}
		
		//解压文件
		public bool ExtractSkin(string skinFile, string aimPath)
		{
			// Opens the archive read-only and extracts each entry under aimPath by joining the two
			// strings, so aimPath needs its trailing separator. Entries that would land outside
			// aimPath, and entries whose name contains talnoNexInfoFileName (case-insensitive),
			// are skipped. Any exception closes the archive, shows the error and returns false.
			ZipStorer zip = null;
			try {
				zip = ZipStorer.Open(skinFile, FileAccess.Read);
				List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
				foreach (ZipStorer.ZipFileEntry entry in dir) {
					if (!IsInsideFolder(aimPath, entry.FilenameInZip))
						continue;
					if (!entry.FilenameInZip.ToLower().Contains(talnoNexInfoFileName.ToLower()))
						zip.ExtractFile(entry, aimPath + entry.FilenameInZip);
				}
				zip.Close();
				return true;
			} catch (Exception e) {
				if (zip != null) zip.Close();
				Msg(e.ToString());
				return false;
			}
		}
		
		/// <summary>
		/// Resolves both paths to absolute form and checks, case-insensitively, that the entry's
		/// target starts with the base folder. For example, base "C:\skins\" with entry "a\b.dds"
		/// gives "C:\skins\a\b.dds" and passes, while "..\x.dll" resolves to "C:\x.dll" and fails.
		/// </summary>
		private static bool IsInsideFolder(string basePath, string entryName)
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			// An empty or null base stands for the current directory.
			string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." + sep : basePath);
			// When the base has no trailing separator, its parent folder is used as the root. Base
			// "C:\skins\red" gives root "C:\skins\", while the target is still built by plain
			// concatenation, "C:\skins\red" + entry.
			if (!root.EndsWith(sep) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
				root = Path.GetDirectoryName(root).TrimEnd(Path.DirectorySeparatorChar) + sep;
			string target = Path.GetFullPath((basePath ?? "") + entryName);
			return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
		
		//压缩皮肤
		public bool CompressSkin(string skinPath, string aimFile)
		{
			// Each file's name inside the zip is its full path with the full path of skinPath
			// removed. With skinPath "C:\s\", the file "C:\s\a\b.dds" is stored as "a\b.dds" and
			// compressed with Deflate.
			try {
				ZipStorer zip = ZipStorer.Create(aimFile, "Made by qualeTix. Thanks for use. Programed by Jay_Lane");
				FileInfo[] filelist = GetFilelist(skinPath);
				foreach (FileInfo file in filelist) {
					zip.AddFile(ZipStorer.Compression.Deflate, file.FullName, file.FullName.Replace(Path.GetFullPath(skinPath),""),"");
				}
				zip.Close();
				return true;
			} catch (Exception e) {
				Msg(e.ToString());
				return false;
			}
		}
				
		private void QAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string FileName = ApplicationPath + "可能出现的问题及解决方法.txt";
			if(File.Exists(FileName)) {
				Process.Start(FileName);
			} else {
				Msg("未找到  "+ FileName + " 文件","文件丢失",MessageBoxButtons.OK);
			}
		}
		
		/// <summary>
		/// Each click opens a new, non-modal downloader window.
		/// </summary>
		private void buttonWeb_Click(object sender, EventArgs e)
		{
			var SkinDLForm = new SkinDownloaderForm();
			SkinDLForm.Show();
		}
		
		//加载Web论坛
		public void CreateWeb()
		{
			// Starts the timer that keeps the cover panel over the browser until the loaded page
			// stops changing.
			webBrowser1.Navigate("http://www.skinforum.example/portal.php?mod=topic&topicid=2");
			timerWebBrowser.Enabled = true;
		}
		
		//隐藏Web页面多余内容
		void timerWebBrowser_Tick(object sender, EventArgs e)
		{
			// A tick counts only when loading is complete and the text, title and URL all match
			// the previous snapshot. A change stores a new snapshot, and webI is not reset here,
			// so matching ticks add up across changes. Once webI reaches 6, the cover panel is
			// hidden and the timer stops.
			if (webBrowser1.ReadyState == WebBrowserReadyState.Complete && !webBrowser1.IsBusy) {
				if (webDocumentText == webBrowser1.DocumentText
				    && webDocumentTitle == webBrowser1.DocumentTitle
				    && webUrl == webBrowser1.Url.ToString()) {
					webI ++;
				} else {
					webDocumentText = webBrowser1.DocumentText;
					webDocumentTitle = webBrowser1.DocumentTitle;
					webUrl = webBrowser1.Url.ToString();
				}
				
				if (webI > 5) {
					panelWebBrowserCover.Visible = false;
					timerWebBrowser.Enabled = false;
				}
			}
		}
		
		//切换Web界面
		private void ForumSkinToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int _tempTop;
			//切换到论坛
			if (panelWeb.Top > 50) {
				_tempTop = panelWeb.Top;
				panelWeb.Top = dataGridView1.Top;
				dataGridView1.Top = _tempTop;
				
				statusStrip1.Top = dataGridView1.Top + dataGridView1.Height -statusStrip1.Height - 1;
				this.Width = panelWeb.Width + 10;
				this.Height = panelWeb.Height;
				this.Top -= 20;
				this.Left -= 20;
				buttonOpenBBS.Text = "返回列表";
				ForumSkinToolStripMenuItem.Text = "返回列表";
			} else {
				_tempTop = dataGridView1.Top;
				dataGridView1.Top = panelWeb.Top;
				panelWeb.Top = _tempTop;
				// Restores the list-view size from where panelD3D and buttonInstall sit, rather
				// than from stored values.
				this.Width = panelD3D.Left + panelD3D.Width + 10;
				this.Height = buttonInstall.Top + buttonInstall.Height + 10;
				statusStrip1.Top = dataGridView1.Top + dataGridView1.Height -statusStrip1.Height - 1;
				this.Top += 20;
				this.Left += 20;
				buttonOpenBBS.Text = "皮肤推荐";
				ForumSkinToolStripMenuItem.Text = "皮肤推荐";
			}
		}
		
		/// <summary>
		/// Restyles the forum page in place: hides element "pt", gives the nav bar and links with
		/// certain section titles dark colours, and removes the margins of "wp" and of elements
		/// with class "c_yeeib". If "wp" is missing, the link and class restyling is skipped. The
		/// three browser events below call it so the styling is applied again as the page loads.
		/// </summary>
		public void changeWebStyle()
		{
			if (webBrowser1.Document == null) return;
			HtmlElement headhtml = webBrowser1.Document.GetElementById("pt");
			if (headhtml != null) headhtml.Style = "display:none;";
			
			headhtml = webBrowser1.Document.GetElementById("nv_portal");
			if (headhtml != null) headhtml.Style = "background-color:#252526;";
			headhtml = webBrowser1.Document.GetElementById("wp");
			if (headhtml == null) return;
			headhtml.Style = "margin:0; ";
			string title;
			foreach (HtmlElement el in headhtml.Document.Links) {
				title = el.InnerText;
				if (title == "今日最新皮肤推荐" || title == "本周热门皮肤排行"
				    || title == "本月热门皮肤排行" || title == "本月精品皮肤排行"
				    || title == "赞助商广告展示墙" || title == "热门主题") {
					el.Style = "border:0px;height:24px;background-image:none;background-repeat:repeat;background-color:rgb(37, 37, 38);color:rgb(241, 241, 213);";
				}
			}
			HtmlElementCollection contanner = webBrowser1.Document.All;
			foreach (HtmlElement el in contanner)
			{
				if (el.GetAttribute("classname") == "c_yeeib") {
					el.Style = "background:#252526;margin:0;padding:0;";
				}
			}
		}
		
		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			changeWebStyle();
		}
		
		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			changeWebStyle();
		}
		
		private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			changeWebStyle();
		}
		
		//皮肤下载按钮闪烁提示
		public void NoticeBlink()
		{
			// Alternates red/white and yellow/black five times, 300 ms per half, which blocks the
			// calling thread for 3 seconds in all and leaves the button yellow.
			int interval = 300;
			buttonWeb.FlatAppearance.BorderSize = 1;
			buttonWeb.FlatAppearance.BorderColor = Color.Black;
			for (int i = 0; i < 5; i++) {
				buttonWeb.BackColor = Color.Red;
				buttonWeb.ForeColor = Color.White;
				System.Threading.Thread.Sleep(interval);
				buttonWeb.ForeColor = Color.Black;
				buttonWeb.BackColor = Color.Yellow;
				System.Threading.Thread.Sleep(interval);
			}
		}

		//捕获新网页弹出事件
		void webBrowser1_NewWindow(object sender, CancelEventArgs e)
		{
			// Cancels the browser's own pop-up and opens the link in the external browser instead,
			// taking the URL from StatusText, which holds the link under the cursor.
			e.Cancel = true;
			WebBrowser w = (WebBrowser)sender;
			openUrl(w.StatusText);
		}
		
		private void openUrl(string url)
		{
			Uri uri;
			// Only absolute http and https URLs go on; anything else is dropped without a message.
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)
			    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return;
			url = uri.AbsoluteUri;
			try {
					// The default value of HKCR\http\shell\open\command holds the registered
					// browser's command line. The first double-quoted part is used as the program
					// path and is started with the URL in quotes.
					Microsoft.Win32.RegistryKey key =Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command\");
					string s = key.GetValue("").ToString();
					Regex r = new Regex("\"([^\"]+)\"");
					MatchCollection mc = r.Matches(s);
					string path = "";
					if (mc.Count > 0) {
						path = mc[0].Groups[1].Value;
						Process.Start(path, "\"" + url + "\"");
					} else {
						Process.Start(url);
					}
			} catch {
				Process.Start(url);
			}
		}
		
		private void MovieHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string url = "http://v.youku.com/v_show/id_XNjk4NTg1Mjk2.html";
			openUrl(url);
		}
		
		//压缩指定路径下文件成zip，并可以选择源文件包含根目录
		public bool Archive2Zip(string originFile, string aimFile)
		{
			// Extracts any archive format SharpCompress can read into a new temp folder named
			// after the current file time, then writes every file there into a fresh Deflate zip
			// at aimFile. Entry names are the lowercased path with the lowercased temp folder
			// removed, so "C:\App\Temp\123\Data\A.dds" is stored as "data\a.dds". Any exception
			// returns false without a message.
			try {
				if (!Directory.Exists(ApplicationPath + talnoNexArchiveTemp))
					Directory.CreateDirectory(ApplicationPath + talnoNexArchiveTemp);
				string tempZipFolderName = System.DateTime.Now.ToFileTime().ToString();
				string tempZipPathName = ApplicationPath + talnoNexArchiveTemp + tempZipFolderName + @"\";
				if (!Directory.Exists(tempZipPathName))
					Directory.CreateDirectory(tempZipPathName);
				
				var archive = ArchiveFactory.Open(originFile);
				foreach (var entry in archive.Entries)
				{
					if (!entry.IsDirectory) {
						// Entries that would resolve outside the temp folder are skipped rather
						// than extracted.
						if (!IsInsideFolder(tempZipPathName, entry.Key))
							continue;
						entry.WriteToDirectory(tempZipPathName, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
					}
				}
				archive.Dispose();
				using (Stream stream = File.Create(aimFile))
				using (var zipWriter = WriterFactory.Open(stream, ArchiveType.Zip, new WriterOptions(CompressionType.Deflate)))
				{
					FileInfo[] filelist = GetFilelist(tempZipPathName);
					foreach (FileInfo file in filelist) {
						zipWriter.Write(file.FullName.ToLower().Replace(tempZipPathName.ToLower(),""), file);
					}
				}
				return true;
			} catch (Exception) {
				return false;
			}
		}
		
		//是否第一次使用本软件
		public void isFirstTimeUse(bool canShow = false)
		{
			// A missing ini file counts as a first run: a message is shown and the tutorial video
			// link is opened before the update notes are checked.
			if (!File.Exists(ApplicationPath + Program.iniFile)) {
				Msg("第一次使用本软件，请观看视频教程");
				MovieHelpToolStripMenuItem_Click(this,null);
			}
			// Versions are compared as floats (read with a dot in any culture), so "1.10" counts as
			// lower than "1.9". The notes show on a newer version or when forced, and WriteInI then
			// records the state.
			if (float.Parse(Program.updateVersionNow, System.Globalization.CultureInfo.InvariantCulture) > float.Parse(Program.updateVersionOld, System.Globalization.CultureInfo.InvariantCulture)
			    || canShow) {
				string updateMsg = "";
				updateMsg += Environment.NewLine;
				updateMsg += "    " + "特别感谢所有群内的管理员、论坛各位版主以及热心网友，软件能有今天的成果离不开你们给予的无私奉献，再次谢谢大家支持！"+ Environment.NewLine;
				updateMsg += Environment.NewLine;
				updateMsg += "───────────────────再次提醒───────────────────"+ Environment.NewLine;
				updateMsg += "1." + "新挂载皮肤一定、千万需要新建自定义游戏测试，如遇到游戏崩溃问题，请使用【菜单】-【修复挂载环境】即可还原到游戏最初状态，切记！" + Environment.NewLine;
				updateMsg += "2." + "如因在匹配赛、排位赛中测试皮肤导致游戏崩溃的排位掉段、逃跑封号等问题，本人概不负责，谢谢！" + Environment.NewLine;
				updateMsg += Environment.NewLine;
				updateMsg += Environment.NewLine;
				updateMsg += Environment.NewLine;
				Msg(updateMsg,"更新说明",MessageBoxButtons.OK,ContentAlignment.MiddleLeft);
				WriteInI();
			}
		}
		
		private void buttonAD_Click(object sender, EventArgs e)
		{
			// The link opens only when the message box returns OK, which is its only button.
			if (Msg("免费软件不宜，请大家支持一下作者\r\n米赚是一款下载应用赚Q币的手机软件，手机安装注册后填入我的推广号即可10000000，或者手机扫描下面二维码直接安装即可","AD",MessageBoxButtons.OK) == DialogResult.OK) {
				openUrl("http://www.mizhuan.me/r/1000000");
			}
		}
		
		private void AlipayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Msg("作为一名游戏、软件爱好者，从开发、测试、编写帮助文档，到帮助撸友们解决软件使用中遇到的各类技术问题，数年如一日，付出了大量的时间和精力。cc英雄联盟的每一行代码和文档都凝聚着作者的心血和汗水！如果您认可我的劳动成果，如果我的软件曾经给您带来了游戏乐趣，那么请考虑以捐赠的方式支持一下作者。 您的捐赠将是我莫大的动力，从而投入更多时间完善现有的软件以及开发新的项目，谢谢支持。","请大家支持一下作者",MessageBoxButtons.OK) == DialogResult.OK) {
				openUrl("http://2.taobao.com/item.htm?spm=2007.1000622.0.0.nCTQld&id=10000000000");
			}
		}
		
		private void qualeTixInstallerForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Holding Ctrl turns on wheel resizing of the grid rows, and releasing Ctrl turns it
			// off.
			if (e.KeyCode == Keys.ControlKey) {
				canResizeGridView = true;
			}
		}
		
		private void qualeTixInstallerForm_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ControlKey) {
				canResizeGridView = false;
			}
		}
		
		//调整DataGridRow高度
		private void qualeTixInstallerForm_MouseWheel(object sender, MouseEventArgs e)
		{
			if (canResizeGridView) {
			// Growth is allowed while the template height is at most 64, so the last step can
			// reach 66. Shrinking is allowed down from 20, so the smallest is 18. Each step
			// changes every existing row by 2 and then the template, so new rows match.
			if (e.Delta > 0  && dataGridView1.RowTemplate.Height <= 64) {
					for (int i = 0; i < dataGridView1.RowCount; i++) {
						dataGridView1.Rows[i].Height += 2;
						dataGridView1.HorizontalScrollingOffset = 0;    //让列表水平不会动
						// Pumps messages after each row so the grid repaints during a long resize.
						Application.DoEvents();
					}
					dataGridView1.RowTemplate.Height += 2;
				}
			if (e.Delta < 0 && dataGridView1.RowTemplate.Height >=20 )  { // 大于最小就缩小
					for (int i = 0; i < dataGridView1.RowCount; i++) {
						dataGridView1.Rows[i].Height -= 2;
						dataGridView1.HorizontalScrollingOffset = 0;    //让列表水平不会动
						Application.DoEvents();
					}
					dataGridView1.RowTemplate.Height -= 2;
				}
			}
		}
		
		//手动更新内容
		private void UpdateContentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Forces the update notes to show whatever the stored versions are.
			isFirstTimeUse(true);
		}
		
		//程序重新启动
		private void ReStart()
		{
			string arguments=string.Empty;
			string[] args = System.Environment.GetCommandLineArgs();
			
			// Rebuilds the command line from every argument after args[0], the program itself.
			for(int i=1;i<args.Length;i++)
			{
				arguments+=args[i]+" ";
			}

			// Starts a new instance with the same arguments before exiting this one.
			System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,arguments);
			Application.Exit();
		}
				
		private void AlipayToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
		{
		}
		private void AlipayToolStripMenuItem_MouseUp(object sender, MouseEventArgs e)
		{
			// A right-click on the donate item opens the all-skins form instead.
			if (e.Button == MouseButtons.Right) {
				talnoNexAllSkinsForm.Show();
			}
		}
		
		private void showAD()
		{
			// Only when CanShowAD returns true is the borderless ad form built and its browser
			// pointed at the ad page.
			if (CanShowAD()) {
				var ADForm1 = new ADForm();
				ADForm1.FormBorderStyle = FormBorderStyle.None;
				ADForm1.webBrowser1.Navigate("http://bbs.skinforum.example/tempad.html");
			}
		}
		
		private void AddQQGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string url = "http://bbs.skinforum.example/group.php";
			openUrl(url);
		}
		
		void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
		}
		
		private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click anywhere on the grid opens the champion filter picker near the cursor.
			if (e.Button == MouseButtons.Right) {
				showCharactersForm();
			}
		}
		
		private void showCharactersForm()
		{
			var CharactersForm1 = new CharactersForm();
			CharactersForm1.StartPosition = FormStartPosition.Manual;
			// Places the picker 50 pixels up and to the left of the cursor so it opens under the
			// mouse.
			CharactersForm1.Location = new System.Drawing.Point(Control.MousePosition.X-50,Control.MousePosition.Y-50);
			
			List<string> nameList = new List<string>();
			// Each Chinese name is added once, and the list count becomes its position in the
			// characters form.
			for (int i = 0; i < dataSet1.Tables[talnoNexCustomTableName].Rows.Count; i++) {
				SkinName skinName = GetSkinName(dataSet1.Tables[talnoNexCustomTableName].Rows[i]["Champion"].ToString(), "EN2CH");
				if (!string.IsNullOrEmpty(skinName.NameCH)) {
					bool equels = false;
					for (int j = 0; j < nameList.Count; j++) {
						if (nameList[j] == skinName.NameCH) {
							equels = true;
						}
					}
					if (!equels) {
						// Icon file names that contain "tray" are looked up directly in
						// AirImagePath, and all others in its champions subfolder. Only the file
						// name of the stored Icon value is kept.
						string icoPath = dataSet1.Tables[talnoNexCustomTableName].Rows[i]["Icon"].ToString();
						if (!string.IsNullOrEmpty(icoPath)) {
							icoPath = Path.GetFileName(icoPath);
							if (!icoPath.ToLower().Contains("tray")) {
								icoPath = Program.LoLPath + AirImagePath + @"champions\" + icoPath;
							} else {
								icoPath = Program.LoLPath + AirImagePath + icoPath;
							}
							Image cImage = new Bitmap(Path.GetFullPath(icoPath));
							if (skinName.Type == "Champions") {
								CharactersForm1.addCharacter(skinName, cImage, nameList.Count);
							} else if (skinName.Type == "Others") {
								CharactersForm1.addOther(skinName, cImage, nameList.Count);
							}
						} else {
							// A row with no icon gets a blank 24x24 image so it still appears in
							// the picker.
							Image cImage = new Bitmap(24,24);
							if (skinName.Type == "Champions") {
								CharactersForm1.addCharacter(skinName, cImage, nameList.Count);
							} else if (skinName.Type == "Others") {
								CharactersForm1.addOther(skinName, cImage, nameList.Count);
							}
						}
						// A name whose Type is neither "Champions" nor "Others" is not added to
						// the form but still enters nameList, so the indexes passed for later
						// names skip that slot.
						nameList.Add(skinName.NameCH);
					}
				}
			}
			CharactersForm1.Show(this);
		}
		
		//角色筛选
		public void CharactersFormClick(string name)
		{
			// Maps the picker's label to a DataView RowFilter on the skin table. Fixed labels
			// cover all rows, installed rows and grouped neutral or minion names, and "like
			// 'Red_Minion*'" matches any name with that prefix. Any other label is turned into an
			// English champion name through convertName.
			var textName = new convertedName();
			if (name == "显示全部") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "";
			} else if (name == "显示挂载") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "InstallDate not in ('未挂载')";
			} else if (name == "三狼") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "Champion = 'wolf' OR Champion = 'GiantWolf'";
			} else if (name == "红Buff") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "Champion = 'Younglizard' OR Champion = 'LizardElder'";
			} else if (name == "幽灵") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "Champion = 'Wraith' OR Champion = 'LesserWraith'";
			} else if (name == "小兵") {
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "Champion like 'Red_Minion*' OR Champion like 'Blue_Minion*'";
			} else {
				textName = convertName(name, "CH2EN");
				// Single quotes are doubled to escape them in filter syntax, so "O'x" becomes
				// 'O''x'. An unknown name gives Name null and the filter "Champion = ''".
				dataSet1.Tables[talnoNexCustomTableName].DefaultView.RowFilter = "Champion = '" + (textName.Name ?? "").Replace("'", "''") + "'";
			}
			// The selection is cleared and the installed count recomputed because the visible rows
			// have changed.
			dataGridView1.ClearSelection();
			ShowInstalledNumber();
		}
		
		#region Skin Name Change
		/// <summary>
		/// Builds a fresh name list on each call and returns the matching SkinName. When nothing
		/// matches, the new SkinName is returned with its default fields, and callers test NameCH
		/// for empty.
		/// </summary>
		private SkinName GetSkinName(string textName, string type4Language = "EN2CH")
		{
			var skinNames = new SkinNames();
			var skinName = new SkinName();
			skinNames.MakeSkinNameList();
			if (type4Language == "EN2CH") {
				// An exact match wins; only then is each entry tried for containment, in list order.
				for (int i = 0; i < skinNames.List.Count; i++) {
					if (textName.ToLower() == skinNames.List[i].NameEN.ToLower()) {
						return skinNames.List[i];
					}
				}
				for (int i = 0; i < skinNames.List.Count; i++) {
					// Matches when the text contains an entry's English name, so a longer champion
					// string still finds its base name.
					if (textName.ToLower().Contains(skinNames.List[i].NameEN.ToLower())) {
						skinName = skinNames.List[i];
						return skinName;
					}
				}
			} else {
				// The Chinese lookup lowercases only the input; NameCH is compared as stored.
				for (int i = 0; i < skinNames.List.Count; i++) {
					if (textName.ToLower() == skinNames.List[i].NameCH) {
						skinName = skinNames.List[i];
						return skinName;
					}
				}
			}
			return skinName;
		}
		
		/// <summary>
		/// Returns the translated name in Name. EN2CH also copies Type when it is "Others" or
		/// "Champions", while the Chinese-to-English branch sets only Name. No match returns Name
		/// null.
		/// </summary>
		private convertedName convertName(string textName, string type4Language = "EN2CH")
		{
			var skinNames = new SkinNames();
			skinNames.MakeSkinNameList();
			if (type4Language == "EN2CH") {
				for (int i = 0; i < skinNames.List.Count; i++) {
					if (textName.ToLower() == skinNames.List[i].NameEN.ToLower()) {
						var returnName = new convertedName();
						returnName.Name = skinNames.List[i].NameCH;
						if (skinNames.List[i].Type == "Others") {
							returnName.Type = "Others";
						} else if (skinNames.List[i].Type == "Champions") {
							returnName.Type = "Champions";
						}
						return returnName;
					}
				}
			} else {
				for (int i = 0; i < skinNames.List.Count; i++) {
					if (textName.ToLower() == skinNames.List[i].NameCH) {
						return new convertedName() { Name = skinNames.List[i].NameEN };
					}
				}
			}
			return new convertedName() { Name = null };
		}
		#endregion
		
		//启动游戏
		private void buttonRunGame_Click(object sender, EventArgs e)
		{
			string tempfile = string.Empty;
			// "0", "1" and "2" pick the game, box or TGP launcher path. Any other value leaves the
			// path empty, File.Exists fails, and the path-setup hint is shown.
			switch (Program.defaultRunAPP) {
				case "0":
					tempfile = Program.LoLRunFile;
					break;
				case "1":
					tempfile = Program.LoLBoxRunFile;
					break;
				case "2":
					tempfile = Program.TGPRunFile;
					break;
				default:
					break;
			}
			if (File.Exists(tempfile)) {
				Process.Start(tempfile);
				// After launch, "0" minimizes and hides this window to the tray, "1" quits the
				// application, and any other value leaves it as it is.
				switch (Program.AfterRunAPP) {
					case "0":
						WindowState = FormWindowState.Minimized;
						this.Hide();
						break;
					case "1":
						Application.Exit();
						break;
					default:
						break;
				}
			} else {
				Msg("请在【菜单】-【软件设置】-【路径设置】中重新设置","未找到客户端运行文件");
			}
		}
		
		private void SetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var setupCenterForm1 = new SetupCenterForm();
			// The settings dialog is modal, so this form is brought to the front only after it
			// closes.
			setupCenterForm1.ShowDialog();
			this.BringToFront();
		}
		
		//显示挂载数量
		private void ShowInstalledNumber()
		{
			int intis = 0;
			int row = 0;
			// Counts the rows the grid shows, which follow the current RowFilter, and writes the
			// result into the install-date header as "[installed/total]", for example
			// "挂载时间[3/10]".
			for (int i = 0; i < dataGridView1.Rows.Count; i++) {
				// Any install date other than the not-installed marker counts as installed.
				if (dataGridView1.Rows[i].Cells[ColumnInstallDate.Index].Value.ToString() !="未挂载") {
					intis ++;
				}
				row ++;
			}
			ColumnInstallDate.HeaderText = "挂载时间["+intis+"/"+row+"]";
			// The save button is hidden whenever the count is refreshed.
			buttonSave.Visible=false;
		}
		
		private void notifyIcon1_Click(object sender, EventArgs e)
		{
			// Restores the window from the tray: taskbar entry, normal size, visible and focused.
			notifyIcon1.Visible = true;
			ShowInTaskbar=true;//显示任务栏
			WindowState=FormWindowState.Normal;
			Show();//显示窗体
			Activate();//激活窗体并给予它焦点
		}
	}
}

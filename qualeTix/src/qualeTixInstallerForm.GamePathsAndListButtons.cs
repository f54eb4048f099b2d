/*
 * Works out where each file from a skin package belongs inside the game folder, sorts file paths
 * into champion or category names, and runs the skin list's install, uninstall, delete and save
 * buttons. GetFilePathFromZipContents tries four sources in order: the listing files that
 * ExtractZipContents unpacks into ApplicationPath + zipContentsDir, a recursive scan of the game's
 * DATA folder, a fixed font folder, and the entries of four map archives. The button handlers walk
 * the grid's selected rows and find each row's DataRow in the dataSet1 table named by
 * talnoNexCustomTableName. They then call InstallSkin or InstallOtherSkin, update preview and
 * splash images, and write the outcome to SQLite. Install, uninstall and delete end their loop
 * with RefreshDB and ShowInstalledNumber.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Security.Principal;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Resources;
using SharpCompress.Archives;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.Win32;

namespace qualeTix
{
    public partial class qualeTixInstallerForm : Form
    {

        #region 获取文件在游戏内的路径的函数
        //逐种方法获取指定文件在游戏内的路径，速度比较快，但也有部分特效皮肤不能通过下面的方式获取
        public string GetFilePathFromZipContents(string FileName, string champName, bool particles = false)
        {
            // This stays the result when every stage below fails to find the file.
            string ReturnStr = "错误";//默认返回信息

            // 把路径换正，准备判断特殊路径
            string fileDir = Path.GetDirectoryName(FileName).ToLower();

            // 如果ZIP的文件已经是正确的目录结构
            if (Path.GetExtension(FileName).ToLower() == ".ini") 
            {
                // .ini files skip both listing-file searches and go straight to the DATA-folder
                // scan with their bare, lowercased name.
                FileName = Path.GetFileName(FileName).ToLower(); // 把上一级目录去掉
            }

            // 如果我们要搜索的文件已经包含了完整的路径就尝试用这个路径信息查找
            else
            {
                // 在ZipContents目录查找ROOT级文件
                DirectoryInfo rootInfo = new DirectoryInfo(this.ApplicationPath + zipContentsDir);
                // Every file in the extraction folder is read as a line-based listing of in-game
                // paths. If the folder does not exist, GetFiles throws out of this method, because
                // it sits outside the try.
                FileInfo[] rootFiles = rootInfo.GetFiles();
                foreach (FileInfo rootF in rootFiles) {
                    // A listing that cannot be read is reported through Msg, and the loop moves on
                    // to the next listing file.
                    try {
                        using (StreamReader rSR = File.OpenText(rootF.FullName))
                        {
                            string rline;
                            while ((rline = rSR.ReadLine()) != null)
                            {
                                // Trailing whitespace is trimmed, so a listed line with trailing
                                // spaces still counts as a substring of the requested path.
                                rline = rline.TrimEnd();
                                // A line matches when the requested path contains it, ignoring case;
                                // blank lines match nothing. The first hit in file order wins, and the
                                // directory part of that line is returned, not that of FileName.
                                if (rline != "" && FileName.ToLower().Contains(rline.ToLower())) // 说明目标文件存在于ROOT级文件
                                {
                                    // For example, the line "DATA\Characters\Akali\akali.dds"
                                    // gives "DATA\Characters\Akali", with no trailing separator.
                                    ReturnStr = Path.GetDirectoryName(rline);

                                    return ReturnStr;
                                }
                            }
                        }
                    } catch (Exception ex) {
                        Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                    }
                }

                // From here on FileName is only the lowercase bare name:
                // "DATA\Characters\Akali\Akali.dds" becomes "akali.dds". Every later stage
                // compares against this form.
                FileName = Path.GetFileName(FileName).ToLower(); // 把上一级目录去掉

                // 如果 mod 提供的不是一个完整的路径，再试瞎JB找
                DirectoryInfo di = new DirectoryInfo(this.ApplicationPath + zipContentsDir);
                FileInfo[] txtFiles = di.GetFiles();
                string pReg = null;
                // An empty value means there is no particle fallback pattern. It is set only in
                // the particles branch, and it decides whether the continue further down is
                // reached.
                string pRescueReg = "";
                if (particles == true && champName != "") {
                    // Dots in the name are escaped, and each "\\\\" in the C# string becomes a
                    // regex that matches one literal backslash. With FileName "hit.troy", the
                    // pattern accepts lines such as "data\particles\hit.troy" or
                    // "data\Shared\particles\hit.troy" and captures the folder before the name.
                    pReg = "^(data\\\\(Shared\\\\)?particles)\\\\"+ FileName.Replace(".", "\\.") + ".*$";
                    // This is the fallback for particle files kept under a champion folder. With
                    // champName "Akali", the line "DATA\Characters\Akali\Particles\hit.troy"
                    // captures "DATA\Characters\Akali\Particles".
                    pRescueReg = "^(.*"+champName+".*particles)\\\\"+ FileName.Replace(".", "\\.") + ".*$";
                } else if (champName != "") {
                    // Only lines whose folder part contains the champion name, ignoring case, can
                    // match. With champName "Akali" and "akali.dds", the line
                    // "DATA\Characters\Akali\akali.dds" yields "DATA\Characters\Akali".
                    pReg = "^(.*"+champName+".*)\\\\" + FileName.Replace(".", "\\.") + ".*$";
                } else {
                    // Without a champion name, any folder followed by the file name matches.
                    pReg = "^(.*)\\\\" + FileName.Replace(".", "\\.") + ".*$";
                    
                }
                foreach (FileInfo txtF in txtFiles)
                {
                    try
                    {
                        // The whole listing is read at once. Multiline makes ^ and $ anchor at
                        // each line, so one Matches call covers every listed path, and the first
                        // match in file order is the one used.
                        string str = File.ReadAllText(txtF.FullName);
                        //优先查找带角色名的路径
                        
                        MatchCollection pConUrlMatches = Regex.Matches(str, pReg, RegexOptions.Multiline| RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        if (pConUrlMatches.Count > 0)
                        {
                            // Group 1 is the captured folder without its trailing backslash.
                            ReturnStr = pConUrlMatches[0].Groups[1].ToString();

                            return ReturnStr;
                        } 

                        if (pRescueReg != "") {
                            MatchCollection ppConUrlMatches = Regex.Matches(str, pRescueReg, RegexOptions.Multiline| RegexOptions.IgnoreCase | RegexOptions.Compiled);
                            if (ppConUrlMatches.Count > 0)
                            {
                                ReturnStr = ppConUrlMatches[0].Groups[1].ToString();

                                return ReturnStr;
                            }
                            // In particle mode, a listing with neither particle match skips the
                            // name-only search below, and the next listing is tried. Particle
                            // requests therefore never use the name-only pattern.
                            continue;
                        }

                        // 没得找到的时候再找一次不带角色名的文件
                        // pReg stays as it is, so the next list is searched by character first again.
                        string pNameReg = "^(.*)\\\\" + FileName.Replace(".", "\\.") + ".*$";
                        // This matches any folder followed by the name. A non-particle request
                        // whose champion pattern failed in this listing therefore still gets the
                        // first path that carries the file name.
                        MatchCollection pMatches = Regex.Matches(str, pNameReg, RegexOptions.Multiline| RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        if (pMatches.Count > 0)
                        {
                            ReturnStr = pMatches[0].Groups[1].ToString();

                            return ReturnStr;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read or regex error on one listing is shown, and the next listing file
                        // is still searched.
                        Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                    }


                }
             }
            
            //方式二：从游戏目录的DATA目录中读取GET方法获取资源在游戏内的目录，适用于：大部分已经存在于游戏目录的资源或部分被解锁的资源
            DirectoryInfo directoryInfo = new DirectoryInfo(Program.LoLPath + GamePath + "DATA\\");
            // Fallback stage: every file under DATA with the same extension is listed recursively,
            // using "*" plus the extension, for example "*.dds".
            FileInfo[] Files = directoryInfo.GetFiles("*" + Path.GetExtension(FileName), SearchOption.AllDirectories);
            foreach (FileInfo CurrFile in Files)
            {
                // This is a substring test on the lowercased full path, so the first file in
                // enumeration order whose path contains the name wins.
                if (CurrFile.FullName.ToLower().Contains(FileName))
                {
                    // Both sides must agree on containing "hud2012". fileDir comes from FileName
                    // as it was passed in, before its folder was stripped. A request under a
                    // hud2012 folder therefore takes only a game file from such a folder, and any
                    // other request takes only a file outside one.
                    if ((CurrFile.FullName.ToLower().Contains("hud2012") && fileDir.Contains("hud2012")) || (!CurrFile.FullName.ToLower().Contains("hud2012") && !fileDir.Contains("hud2012")))
                    {
                        // The game-root prefix is removed and the path lowercased. The next line
                        // then cuts out the file name, leaving the folder relative to the game
                        // root with its trailing separator kept.
                        ReturnStr = CurrFile.FullName.Replace(Path.GetFullPath(Program.LoLPath + GamePath), "").ToLower();
                        ReturnStr = ReturnStr.Replace(FileName.ToLower(), "");

                        return ReturnStr;
                    }
                }
                
            }

            // Fonts not found under DATA get the fixed fonts folder. Like the DATA-stage result,
            // this value ends with a separator, while the listing and map stages return folders
            // without one.
            if (Path.GetExtension(FileName).ToLower() == ".ttf" || Path.GetExtension(FileName).ToLower() == ".otf")//TTF与OTF特殊处理
            {
                ReturnStr = "data\\fonts\\";
                return ReturnStr;
            }
            // The four map archives are searched in list order, and the first entry whose path
            // contains the name decides.
            List<String> mapFilePack = new List<String>();//加入转存的地图资源包文件名
            mapFilePack.Add("Map1.zip");
            mapFilePack.Add("Map8.zip");
            mapFilePack.Add("Map10.zip");
            mapFilePack.Add("Map12.zip");
            for (int x = 0; x < mapFilePack.Count; x++)//循环搜索地图资源包文件
            {
                 // An archive that cannot be opened makes ArchiveFactory throw out of this method.
                 var mapArchive = ArchiveFactory.Open(LoLPath + GamePath + mapFilePack[x]);//获得游戏内指定的地图资源包
                 foreach (var entr in mapArchive.Entries)
                 {
                    if (!entr.IsDirectory)
                    {
                        // Entry keys use forward slashes. They are lowercased and switched to
                        // backslashes so the result has the same form as the other stages.
                        string f = entr.Key.ToLower().Replace("/", "\\");
                        if (f.Contains(Path.GetFileName(FileName)))
                        {
                           ReturnStr =Path.GetDirectoryName(f);
                            // The archive is disposed both when a match returns early and after a
                            // full scan finds nothing.
                            mapArchive.Dispose();
                            return ReturnStr;
                        }
                    }
                 }
                 mapArchive.Dispose();
            }

            return ReturnStr;//返回结果
        }
        #endregion

         #region 获取英雄头像文件名的函数
         //通过英雄名称获得英雄头像文件名的函数
        public string GetChampIcon(string ChampName)
        {
            // This is the default icon name when no matching square portrait exists.
            string ReturnStr = "Tray_48.png";
            // GetFilelist searches recursively, so a portrait in any subfolder of champions
            // counts, but only the bare file name is returned.
            FileInfo[] FileInformation = GetFilelist(Program.LoLPath + AirImagePath + "champions\\");

            foreach (FileInfo f in FileInformation)
            {
                // The compare ignores case. ChampName "Akali" matches "AKALI_Square_0.png", and
                // the method returns "akali_square_0.png", lowercased whatever the file's own
                // casing.
                if (f.Name.ToLower() == ChampName.ToLower() + "_square_0.png")
                {
                    ReturnStr = ChampName.ToLower() + "_square_0.png";
                    break;
                }
            }

            return ReturnStr;
        }
         #endregion

         #region 获取英雄名称的函数
         //通过支持的类型判断来获取英雄名称的函数
        public string GetChampName(string FileName)
        {
            // An empty result means isMainModel rejected the path or no category below matched.
            string ReturnStr = "";

            // Every classification below is reached only when isMainModel accepts the path with an
            // empty second argument.
            if (isMainModel(FileName, ""))
            {
                //判断皮肤重定向文件
                FileName = FileName.Replace("/", "\\");
                // The pattern is anchored at the start and ignores case.
                // "DATA/Characters/Annie/Annie.skn" becomes "DATA\Characters\Annie\Annie.skn", and
                // the group captures "Annie", stopping at the first non-word character.
                string regexPattern = @"^DATA\\Characters\\(\w+)\\?";

                MatchCollection ConUrlMatches = Regex.Matches(FileName, regexPattern, RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Compiled);
                if (ConUrlMatches.Count > 0)
                {
                    ReturnStr = ConUrlMatches[0].Groups[1].ToString();
                    // When the regex fails, the substring checks below run in order and the first
                    // hit wins. A path holding both "menu" and "ui" becomes "GameUI", "fonts" and
                    // "cfg" are tested before the broad "ui", and any path containing the letters
                    // "ui", such as "build", becomes "UI" unless an earlier word matched.
                    return ReturnStr;
                }

                //判断血液特效文件路径
                if (FileName.ToLower().Contains("blood")) { ReturnStr = "Blood";  return ReturnStr; }
                
                //判断光标文件路径
                if (FileName.ToLower().Contains("cursors")){ ReturnStr = "Cursors";  return ReturnStr; }
                
                //判断登陆界面文件路径
                if (FileName.ToLower().Contains("menu")) { ReturnStr = "GameUI";  return ReturnStr; }

                //判断字体文件路径
                if (FileName.ToLower().Contains("fonts")) { ReturnStr = "FONT";  return ReturnStr; }

                //判断CFG配置文件路径
                if (FileName.ToLower().Contains("cfg")) { ReturnStr = "CFG"; return ReturnStr; }

                //判断游戏UI界面文件路径
                if (FileName.ToLower().Contains("ui")) { ReturnStr = "UI"; return ReturnStr; }

                //判断声音文件路径
                if (FileName.ToLower().Contains("sounds")) { ReturnStr = "Sounds"; return ReturnStr; }

                //判断地图资源
                if (FileName.ToLower().Contains("map1") || FileName.ToLower().Contains("map8") || FileName.ToLower().Contains("map10") || FileName.ToLower().Contains("map12")) { ReturnStr = "Map"; }
            }

            // The map branch sets "Map" without returning, so it falls through to here. "map1" is
            // also a substring of "map10" and "map12".
            return ReturnStr;
        }

        /// <summary>
        /// Classifies a file by its name alone, without isMainModel. All three checks run, and a
        /// later match overwrites an earlier one, so a name containing both "aoe.dds" and
        /// "basic_hit_effect" yields "Blood". The result is empty when none match.
        /// </summary>
        public string GetSpectraChampName(string FileName)
        {
            string ReturnStr = "";

            if (FileName.ToLower().Contains("walltargetcursor.dds") || FileName.ToLower().Contains("aoe.dds") || FileName.ToLower().Contains("conicrangeindicator.dds") || FileName.ToLower().Contains("circularrangeindicator.dds"))
            {
                ReturnStr = "Indicator";
            }

            if (FileName.ToLower().Contains("basic_hit_effect"))
            {
                ReturnStr = "Blood";
            }

            if (FileName.ToLower().Contains("goldaquisition_glb.troybin"))
            {
                ReturnStr = "Map";
            }

            return ReturnStr;
        }

         #endregion

         #region 解压缩ZIP文件到指定目录

        //解压ZIP文件到应用程序目录下的ZipContents文件目录以供读取文件内容找出包含路径
        public bool ExtractZipContents()
        {
            // The extraction folder is wiped first, so listings from an earlier package do not
            // remain. The delete and create sit outside the try, so their errors propagate instead
            // of making the method return false.
            if (Directory.Exists(this.ApplicationPath + zipContentsDir)) // 存在就删除重建
            {
                Directory.Delete(this.ApplicationPath + zipContentsDir, true);
            }
            Directory.CreateDirectory(this.ApplicationPath + zipContentsDir);

            ZipStorer zip = null;
            try
            {
                // The source archive has a fixed name inside the game folder.
                string filePath = Program.LoLPath + GamePath + "ZipContents.Zip";
                zip = ZipStorer.Open(filePath, FileAccess.Read);

                // ReadCentralDir lists every entry, and each one is then extracted separately.
                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();

                string extractRoot = Path.GetFullPath(this.ApplicationPath + zipContentsDir);
                // The closing separator keeps a sibling folder from passing the prefix test below.
                // With root "C:\app\zc\", the target "C:\app\zcx\a.txt" fails, whereas "C:\app\zc"
                // alone would be a prefix of it.
                if (!extractRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    extractRoot += Path.DirectorySeparatorChar;
                }

                foreach (ZipStorer.ZipFileEntry entry in dir)
                {
                    // GetFullPath resolves ".." segments, so an entry such as "..\x.txt" resolves
                    // outside the root. Such entries are skipped without any report.
                    string targetPath = Path.GetFullPath(this.ApplicationPath + zipContentsDir + entry.FilenameInZip);
                    if (!targetPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    zip.ExtractFile(entry, targetPath);
                }

                // The result is true when every in-root entry extracted without error; skipped
                // entries do not make it false.
                zip.Close();

                return true;
            }
            catch (Exception)//程序崩溃
            {
                // Any failure closes the archive if it was opened and returns false. Files already
                // extracted stay in the folder.
                if (zip != null) zip.Close();
                return false;
            }
        }

        #endregion

         #region 获取目标目录指定目录的文件信息

        //获取指定目录及其子目录的所有文件的信息
        public FileInfo[] GetFilelist(string filePath)
        {
            // Lists every file under filePath and all its subfolders. GetFiles throws if the
            // folder is missing.
            FileInfo[] Files;

            DirectoryInfo dirInfo = new DirectoryInfo(filePath);
            Files = dirInfo.GetFiles("*.*", SearchOption.AllDirectories);
            return Files;
        }

        #endregion

        #region 动态新数组复制函数
        //动态新数组复制函数
        void AddNewArray<T>(ref T[] A, T[] B)
        {
            // Replaces the caller's array with a new one holding A's items followed by B's: A =
            // [1, 2] and B = [3] leave A as [1, 2, 3]. The clone keeps A's old items readable
            // after A is reassigned. A null A or B throws.
            T[] TemArray = (T[])A.Clone();
            A = new T[TemArray.GetLength(0) + B.GetLength(0)];
            for (int i = 0; i < TemArray.GetLength(0); i++)
            {
                A[i] = TemArray[i];
            }
            for (int i = 0; i < B.GetLength(0); i++)
            {
                A[i + TemArray.GetLength(0)] = B[i];
            }
        }
        #endregion

        #region 控件状态切换函数
        //启用或禁用拖放与操作控件的函数
        public void ChangeControlsStatus(bool status)
        {
            // Toggles the drop targets and the grid together with install, uninstall and delete.
            // buttonExport and buttonPreviewD3D are left as they are; the cell-click handler sets
            // them.
            this.panelDropSkin.AllowDrop = status;
            this.labelDropText.AllowDrop = status;
            this.dataGridView1.AllowDrop = status;
            this.panelForm.AllowDrop = status;
            this.dataGridView1.Enabled = status;
            this.buttonInstall.Enabled = status;
            this.buttonUnInstall.Enabled = status;
            this.buttonDelete.Enabled = status;
        }
        #endregion


        #region 列表组件事件
        //列表
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Clicking a column header gives RowIndex -1 and disables the row actions. Clicking a data
        /// row enables them and loads that package's preview.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                buttonInstall.Enabled = true;
                buttonUnInstall.Enabled = true;
                buttonDelete.Enabled = true;
                buttonExport.Enabled = true;
                buttonPreviewD3D.Enabled = true;

                // The preview comes from the first selected row, not necessarily the clicked one.
                // Looking the row up through the DataTable keeps it correct when the grid is
                // sorted. With nothing selected yet (after a filter), the clicked row is selected.
                if (dataGridView1.SelectedRows.Count == 0) dataGridView1.Rows[e.RowIndex].Selected = true;
                DataRowView drv = dataGridView1.SelectedRows[0].DataBoundItem as DataRowView;
                // This is the DataRow's index in the table, not the grid row index, so a sorted
                // grid still reads the right record.
                int DRid = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(drv.Row);

                string filePath = this.ApplicationPath + qualeTixPath + dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["zipFileName"].ToString();

                // Previews share the package's base name: "foo.zip" maps to "foo.dds" in the
                // preview folder.
                string PreviewPath = this.ApplicationPath + talnoNexPreviewPath + Path.GetFileNameWithoutExtension(filePath) + ".dds";

                if (File.Exists(PreviewPath)) {
                    LoadDDS(PreviewPath);
                } else {
                    LoadDDS("");
                }
            }
            else
            {
                buttonInstall.Enabled = false;
                buttonUnInstall.Enabled = false;
                buttonDelete.Enabled = false;
                buttonExport.Enabled = false;
                buttonPreviewD3D.Enabled = false;
            }
        }

        #endregion

        #region 右侧三个按钮事件
        /// <summary>
        /// Installs every selected row in turn. Before a champion skin is installed, the whole
        /// table is checked for an entry of the same champion whose InstallDate is not the
        /// not-installed marker, and the user may skip that row. Each success writes InstallDate to
        /// SQLite, and the list is reloaded once after the loop.
        /// </summary>
        private void buttonInstall_Click(object sender, EventArgs e)
        {
            try
            {
                //使用列表选中改变布尔值来判断列表是否存在被选中的列表
                //如果存在列表被选中就循环顺序挂载每一个选中的皮肤
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow r in dataGridView1.SelectedRows)//循环帅选要挂载的皮肤
                    {
                        DataRowView SelectedRowView = r.DataBoundItem as DataRowView;

                        int DRid = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(SelectedRowView.Row);
                        // Path.GetFileName drops any folder stored with the package name, so the
                        // package is always read from the qualeTixPath folder.
                        string filePath = this.ApplicationPath + qualeTixPath + Path.GetFileName(dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["zipFileName"].ToString());
                        string SkinName = SelectedRowView.Row["SkinName"].ToString();
                        string Champ = SelectedRowView.Row["Champion"].ToString();
                        string SelectAppIndex = SelectedRowView.Row["Id"].ToString();
                        // LoginUI and Lobby packages go through InstallOtherSkin. A failure there
                        // returns from the whole handler, so the remaining selected rows are
                        // skipped and the list is not refreshed. A failed regular install shows a
                        // message and leaves its row as it was.
                        if ((Champ != "LoginUI")&&(Champ != "Lobby"))
                        {
                            //用列表里的信息和选中列表里的Champ(英雄名称)判断有无英雄的皮肤模型重定向
                            //如果有就由用户决定是否继续挂载同英雄的皮肤
                            bool Is_exist_champ_redirection_file = false;
                            string preview_outcome = "";
                            // Searches the full table, not just the rows shown. The row being
                            // installed also counts if it is already marked installed. Names are
                            // compared trimmed and ignoring case.
                            foreach (DataRow row in dataSet1.Tables[talnoNexCustomTableName].Rows)
                            { 
                                if (row["Champion"].ToString().ToLower().Trim() == Champ.ToLower().Trim()
                                    && row["InstallDate"].ToString().Trim() != "未挂载")
                                {
                                    Is_exist_champ_redirection_file = true;
                                    preview_outcome = row["SkinName"].ToString().Trim();
                                    break;
                                }
                            }
                            if (Is_exist_champ_redirection_file)
                            {
                                DialogResult outcome = Msg("发现此英雄已经存在挂载中的皮肤：【" + preview_outcome + "】，是否继续挂载此皮肤？" + System.Environment.NewLine + "说明：如果继续挂载可能会导致游戏英雄皮肤效果混乱","皮肤重复挂载提醒",MessageBoxButtons.YesNo,ContentAlignment.MiddleCenter);
                                if (outcome != DialogResult.Yes)
                                {
                                    // A declined row is skipped entirely, including its database
                                    // update.
                                    continue;
                                }
                            }
                            //安装程序控制皮肤太空人的核心函数
                            if (InstallSkin(filePath, true))//常规英雄皮肤安装
                            {
                                string pvpath = this.ApplicationPath + talnoNexPreviewPath + Path.GetFileNameWithoutExtension(filePath) + ".dds";
                                if (File.Exists(pvpath))
                                {
                                    // The D3D view is reloaded only while its timer runs, and one
                                    // tick is then run directly after the new preview is loaded.
                                    if (timerD3DPreview.Enabled) {
                                        LoadDDS(pvpath);
                                        timerD3DPreview_Tick(this, EventArgs.Empty);
                                    }
                                    // Preview and splash go to AddPreviewToAir and AddSplashToAir
                                    // only when their files exist. The splash uses the same base
                                    // name with ".jpg".
                                    AddPreviewToAir(Champ, filePath, true);
                                }
                                string splpath = this.ApplicationPath + talnoNexSplashPath + Path.GetFileNameWithoutExtension(filePath) + ".jpg";
                                if (File.Exists(splpath))
                                {
                                    AddSplashToAir(splpath, Champ, filePath, true);
                                }
                                // IfMsgInstall "1" turns on the per-skin success message; failures
                                // are shown regardless.
                                if (Program.IfMsgInstall == "1")
                                {
                                    Msg("皮肤 " + SkinName + " 挂载完毕", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }
                            }
                            else
                            {
                                Msg("皮肤 " + SkinName + " 挂载失败", "挂载失败", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                continue;
                            }
                        }
                        else if ((Champ == "LoginUI") || (Champ == "Lobby"))
                        {
                            //安装程序控制皮肤太空人的核心函数
                            if (!InstallOtherSkin(filePath, true))
                            {
                                Msg("皮肤 " + SkinName + " 挂载失败", "挂载失败", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                return;
                            }
                            else
                            {
                                if (Program.IfMsgInstall == "1")
                                {
                                    Msg("皮肤 " + SkinName + " 挂载完毕", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }
                            }
                        }

                        //以下代码用于更新皮肤数据
                        //连接数据库
                        try
                        {
                            // A new connection is opened for each row. InstallDate gets the
                            // current time formatted with year, month, day, hour and minute
                            // fields, and Id comes from the row's Id column.
                            SQLiteConnection conn = new SQLiteConnection(DBConnString);
                            conn.Open();
                            SQLiteCommand cmd = new SQLiteCommand(conn);
                            cmd.CommandText = "UPDATE " + talnoNexCustomTableName + " SET InstallDate = @InstallDate WHERE Id = @Id";
                            cmd.Parameters.AddWithValue("@InstallDate", DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分"));
                            cmd.Parameters.AddWithValue("@Id", SelectAppIndex);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                            conn.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                        }
                    }
                    // The in-memory table keeps its loaded values during the loop and is refreshed
                    // from the database only here.
                    RefreshDB();//刷新数据库列表
                    ShowInstalledNumber();//刷新安装状态信息
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "挂载皮肤错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// Mirrors install: each selected row is uninstalled, its preview and splash are removed
        /// from the client, and InstallDate is set back to the not-installed marker in memory and
        /// in SQLite. A failed LoginUI or Lobby uninstall returns at once, skipping the remaining
        /// rows and the reload. A failed champion uninstall skips only its own row.
        /// </summary>
        private void buttonUnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                //使用列表选中改变布尔值来判断列表是否存在被选中的列表
                //如果存在列表被选中就循环顺序卸载每一个选中的皮肤
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow r in dataGridView1.SelectedRows)
                    {
                        DataRowView SelectedRowView = r.DataBoundItem as DataRowView;

                        // The stored name is reduced to its file name, as in install, so the same
                        // package path is built for removal.
                        string filePath = this.ApplicationPath + qualeTixPath + Path.GetFileName(SelectedRowView.Row["zipFileName"].ToString());
                        string SkinName = SelectedRowView.Row["SkinName"].ToString();
                        string Champ = SelectedRowView.Row["Champion"].ToString();
                        string SelectAppIndex = SelectedRowView.Row["Id"].ToString();
                        if ((Champ != "LoginUI") && (Champ != "Lobby") )
                        {
                            //安装程序控制皮肤太空人的核心函数
                            if (InstallSkin(filePath, false))//卸载挂载的皮肤
                            {
                                //查找并定义选择的皮肤在数据库列表中的行位置
                                int DRIuid = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(SelectedRowView.Row);

                                //调用卸载AIR缩略图的函数
                                AddPreviewToAir(SelectedRowView.Row["Champion"].ToString(), filePath, false);
                                AddSplashToAir("", SelectedRowView.Row["Champion"].ToString(), filePath, false);
                                //更新数据库
                                dataSet1.Tables[talnoNexCustomTableName].Rows[DRIuid]["InstallDate"] = "未挂载";
                                //窗体隐藏模式        
                                if (Program.IfMsgUnInstall == "1")
                                {
                                    Msg("皮肤 " + SkinName + " 已卸载", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }
                            }
                            else
                            {
                                Msg("皮肤 " + SkinName + " 卸载失败", "卸载失败", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                continue;
                            }
                        }
                        else if ((Champ == "LoginUI")||(Champ == "Lobby"))
                        {

                            //安装程序控制皮肤太空人的核心函数
                            if (!InstallOtherSkin(filePath, false))//卸载挂载的皮肤
                            {
                                Msg("皮肤 " + SkinName + " 卸载失败", "卸载失败", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                return;
                            }
                            else
                            {
                                //窗体隐藏模式        
                                if (Program.IfMsgUnInstall == "1")
                                {
                                    Msg("皮肤 " + SkinName + " 已卸载", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }
                            }
                        }

                        //更新皮肤数据
                        //连接数据库
                        try
                        {
                            SQLiteConnection conn = new SQLiteConnection(DBConnString);
                            conn.Open();
                            SQLiteCommand cmd = new SQLiteCommand(conn);
                            // The marker is written as a literal here. It is the same value the
                            // install handler's duplicate check compares against.
                            cmd.CommandText = "UPDATE " + talnoNexCustomTableName + " SET InstallDate ='未挂载' WHERE Id = @Id";
                            cmd.Parameters.AddWithValue("@Id", SelectAppIndex);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                            conn.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                        }
                    }
                    RefreshDB();//刷新数据库列表
                    ShowInstalledNumber();//刷新安装状态信息
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "卸载皮肤错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// Deletes each selected row's package. An installed row is uninstalled first, then the
        /// package zip, its .dds preview and its .jpg splash are removed and the record is deleted
        /// from SQLite. When IfMsgDelete is "1" the user confirms each row; otherwise deletion runs
        /// without asking.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            //使用列表选中改变布尔值来判断列表是否存在被选中的列表
            //如果存在列表被选中就循环顺序删除每一个选中的皮肤
            try
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    // LoadDDS gets an empty path before any preview file is deleted.
                    LoadDDS("");
                    foreach (DataGridViewRow r in dataGridView1.SelectedRows)
                    {
                        DataRowView SelectedRowView = r.DataBoundItem as DataRowView;

                        int DRid = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(SelectedRowView.Row);
                        string filePath;

                        string AppIndex = SelectedRowView.Row["Id"].ToString();
                        string SkinName = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["SkinName"].ToString();
                        string InstallDate = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["InstallDate"].ToString();
                        string Champ = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["Champion"].ToString();
                        // The uninstall runs before the confirmation prompt below, so it happens
                        // whatever the answer. A failed uninstall is not reported, and deletion
                        // still goes ahead.
                        if (InstallDate != "未挂载")
                        {
                            filePath = this.ApplicationPath + qualeTixPath + Path.GetFileName(SelectedRowView.Row["zipFileName"].ToString());
                            
                            if (InstallSkin(filePath, false))//卸载挂载的皮肤
                            {
                                AddPreviewToAir(SelectedRowView.Row["Champion"].ToString(), filePath, false);
                                AddSplashToAir("", SelectedRowView.Row["Champion"].ToString(), filePath, false);
                            }

                            // LoginUI and Lobby rows go through both InstallSkin and
                            // InstallOtherSkin, and the result of InstallOtherSkin is ignored.
                            if (Champ == "LoginUI" || Champ == "Lobby")
                            {
                                InstallOtherSkin(filePath, false);
                            }
                        }

                        // Both branches delete the same three files and the same record; they
                        // differ only in the prompt.
                        if (Program.IfMsgDelete == "1")
                        {
                            DialogResult result = Msg("确定要删除 " + SkinName + " 皮肤吗？", "删除皮肤", MessageBoxButtons.YesNo, ContentAlignment.MiddleCenter);

                            if (result == DialogResult.Yes) {
                                //删除皮肤文件
                                try
                                {
                                    string currZipFilePath = this.ApplicationPath + qualeTixPath + Path.GetFileName(dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["zipFileName"].ToString());
                                    string currPVFilePath = this.ApplicationPath + talnoNexPreviewPath + Path.GetFileNameWithoutExtension(currZipFilePath) + ".dds";
                                    string currSPLFilePath = this.ApplicationPath + talnoNexSplashPath + Path.GetFileNameWithoutExtension(currZipFilePath) + ".jpg";
                                    // File.Delete does nothing for a missing file, so a package
                                    // without a preview or splash deletes without error. An error
                                    // on the zip skips the two image deletes, since they share
                                    // this try.
                                    File.Delete(currZipFilePath);
                                    File.Delete(currPVFilePath);
                                    File.Delete(currSPLFilePath);
                                }
                                catch (Exception)
                                {
                                    Msg("皮肤 " + SkinName + " 文件删除失败，请确认权限，手动删除", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }

                                //以下代码更新皮肤数据
                                //连接数据库
                                try
                                {
                                    SQLiteConnection conn = new SQLiteConnection(DBConnString);
                                    conn.Open();
                                    SQLiteCommand cmd = new SQLiteCommand(conn);
                                    // The record is deleted even when the file deletion above
                                    // failed.
                                    cmd.CommandText = "DELETE FROM " + talnoNexCustomTableName + " WHERE Id = @Id";
                                    cmd.Parameters.AddWithValue("@Id", AppIndex);
                                    cmd.ExecuteNonQuery();
                                    conn.Close();
                                    conn.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                }
                            }            
                        }
                        else
                        {
                            try
                            {
                                string currZipFilePath = this.ApplicationPath + qualeTixPath + Path.GetFileName(dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["zipFileName"].ToString());
                                string currPVFilePath = this.ApplicationPath + talnoNexPreviewPath + Path.GetFileNameWithoutExtension(currZipFilePath) + ".dds";
                                string currSPLFilePath = this.ApplicationPath + talnoNexSplashPath + Path.GetFileNameWithoutExtension(currZipFilePath) + ".jpg";
                                // This is the same three-file removal as the confirmed branch, run
                                // without a prompt.
                                File.Delete(currZipFilePath);
                                File.Delete(currPVFilePath);
                                File.Delete(currSPLFilePath);
                            }
                            catch (Exception)
                            {
                                Msg("皮肤 " + SkinName + " 文件删除失败，请确认权限，手动删除", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            }

                            //以下代码更新皮肤数据
                            //连接数据库
                            try
                            {
                                SQLiteConnection conn = new SQLiteConnection(DBConnString);
                                conn.Open();
                                SQLiteCommand cmd = new SQLiteCommand(conn);
                                cmd.CommandText = "DELETE FROM " + talnoNexCustomTableName + " WHERE Id = @Id";
                                cmd.Parameters.AddWithValue("@Id", AppIndex);
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                conn.Dispose();
                            }
                            catch (Exception ex)
                            {
                                Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            }   
                        }
                    }
                    RefreshDB();//刷新数据库列表
                    ShowInstalledNumber();//刷新安装状态信息
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "删除皮肤错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }
        #endregion

        #region 左侧三个按钮事件
        /// <summary>
        /// Writes SkinName, Author and Info from every grid row back to SQLite over one connection,
        /// then reloads the table. Only rows bound in the grid are written.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e) {
            try
            {
                //遍历数据集合并更新数据库数据
                try
                {
                    SQLiteConnection conn = new SQLiteConnection(DBConnString);
                    conn.Open();
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        DataRowView currRow = row.DataBoundItem as DataRowView;
                        // Values are read from the table's DataRow, where grid edits are stored,
                        // rather than from the grid cells.
                        int DRid = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(currRow.Row);

                        string SelectAppIndex = currRow.Row["Id"].ToString();
                        string SkinName = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["SkinName"].ToString();
                        string Author = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["Author"].ToString();
                        string SkinInfo = dataSet1.Tables[talnoNexCustomTableName].Rows[DRid]["Info"].ToString();
                        SQLiteCommand cmd = new SQLiteCommand(conn);
                        cmd.CommandText = "UPDATE " + talnoNexCustomTableName + " SET SkinName = @SkinName, Author = @Author, Info = @Info WHERE Id = @Id";
                        cmd.Parameters.AddWithValue("@SkinName", SkinName);
                        cmd.Parameters.AddWithValue("@Author", Author);
                        cmd.Parameters.AddWithValue("@Info", SkinInfo);
                        cmd.Parameters.AddWithValue("@Id", SelectAppIndex);
                        cmd.ExecuteNonQuery();
                    }
                    conn.Close();
                    conn.Dispose();
                    RefreshDB();//更新数据库回内存
                }
                catch (Exception ex)
                {
                    Msg(ex.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                }
                // These two lines run even when the inner catch reported an error, so the button
                // is hidden and the completion message shown in both cases.
                buttonSave.Visible = false;//保存按钮设为不显示
                Msg("数据保存完毕", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "保存皮肤数据错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }
        #endregion
    }
}

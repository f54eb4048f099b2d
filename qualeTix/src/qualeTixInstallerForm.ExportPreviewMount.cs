/*
 * Handles what the user does with skins picked in the grid: exporting, previewing, mounting into
 * the game and restoring game files. The per-row actions look up a DataRow in dataSet1 and build
 * an archive path under ApplicationPath + qualeTixPath from its file name. Export and preview then
 * pass that archive through ExtractSkin into a working folder. Export reuses the single
 * qualeTixTemp folder, wiping it for each row. InstallSkin, InstallOtherSkin, AddPreviewToAir and
 * AddSplashToAir each take an AddOrRemove flag, and their remove path depends on the backup or
 * list entry left by an earlier add. Closing the form disposes the Direct3D objects, deletes the
 * preview folders and saves settings through WriteInI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Windows.Forms;
using System.Drawing;
using SharpCompress.Common;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using System.Diagnostics.PerformanceData;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using qualeTix.LoLFileReader;
using System.Security.AccessControl;
using qualeTixUpdater;

namespace qualeTix
{
    /// <summary>
    /// LoL Skin Form
    /// </summary>
    public partial class qualeTixInstallerForm : Form
    {
        #region 导出
        /// <summary>
        /// 导出皮肤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonExport_Click(object sender, EventArgs e)
        {
            // The export folder is checked once per click, before any row is handled, so every
            // row's archive can be written into it.
            if (!System.IO.Directory.Exists(ApplicationPath + talnoNexExportPath))
            {
                System.IO.Directory.CreateDirectory(ApplicationPath + talnoNexExportPath);
            }
            // An exception in any row ends the whole loop, and the rows after it are not exported;
            // the catch below shows the full exception text.
            try
            {
                // With no selected rows the loop is skipped, but the completion message below is
                // still shown.
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow DataGridViewRow_i in dataGridView1.SelectedRows)
                    {
                        // The temp folder is wiped and recreated for each row, so files extracted
                        // for an earlier row are not packed into this row's archive.
                        if (!System.IO.Directory.Exists(ApplicationPath + qualeTixTemp))
                        {
                            System.IO.Directory.CreateDirectory(ApplicationPath + qualeTixTemp);
                        }
                        else
                        {
                            System.IO.Directory.Delete(ApplicationPath + qualeTixTemp, true);
                            System.IO.Directory.CreateDirectory(ApplicationPath + qualeTixTemp);
                        }

                        // The grid row's bound item is taken as a DataRowView so its index in the
                        // table can be found; if the item is not one, selectRow is null and the
                        // NullReferenceException goes to the outer catch.
                        DataRowView selectRow = DataGridViewRow_i.DataBoundItem as DataRowView;
                        int curRowID = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(selectRow.Row);
                        // Only the file-name part of the stored zipFileName is kept, so the
                        // archive is always looked for directly inside ApplicationPath +
                        // qualeTixPath, whatever folder the column holds.
                        string zipFile = ApplicationPath + qualeTixPath + System.IO.Path.GetFileName(dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["zipFileName"].ToString());
                        string this_SkinName = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["SkinName"].ToString();
                        string this_Author = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["Author"].ToString();
                        string this_Champion = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["Champion"].ToString();
                        string this_Info = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["Info"].ToString();

                        // The info file holds skin name, author and description as key=value
                        // lines; the champion value is not written, it only names the splash copy
                        // below.
                        List<string> infoList = new List<string>();
                        infoList.Add("皮肤名称=" + this_SkinName);
                        infoList.Add("皮肤作者=" + this_Author);
                        infoList.Add("皮肤说明=" + this_Info);

                        // The info file is written before extraction, so it sits in the temp
                        // folder and is packed into the exported archive along with the extracted
                        // files.
                        System.IO.File.WriteAllLines(ApplicationPath + qualeTixTemp + talnoNexInfoFileName, infoList.ToArray());

                        // When ExtractSkin returns false nothing is packed and an error message is
                        // shown; the temp folder is still removed further down.
                        if (ExtractSkin(zipFile, ApplicationPath + qualeTixTemp))
                        {
                            // The splash is found by the archive's base name, e.g. "abc.zip" gives
                            // talnoNexSplashPath + "abc.jpg", and is copied as Champion +
                            // "_splash_0.jpg", e.g. "Foo_splash_0.jpg", the same name pattern
                            // AddSplashToAir targets.
                            string splashPath = ApplicationPath + talnoNexSplashPath + System.IO.Path.GetFileNameWithoutExtension(zipFile) + ".jpg";
                            if (System.IO.File.Exists(splashPath))
                            {
                                System.IO.File.Copy(splashPath, ApplicationPath + qualeTixTemp + this_Champion + "_splash_0.jpg", true);
                            }

                            string SkinFileName = this_SkinName;

                            // Removes the nine characters Windows forbids in file names; e.g.
                            // "A/B: C?" becomes "AB C". A name made only of these characters
                            // leaves just the sign and extension.
                            SkinFileName = SkinFileName.Replace("\\", "").Replace("/", "").Replace(":", "")
                                .Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");


                            SkinFileName = ApplicationPath + talnoNexExportPath + SkinFileName + talnoNexExportFileSign + ".zip";

                            // CompressSkin packs the whole temp folder (info file, extracted
                            // files, splash copy) into the named archive; a false result only
                            // shows a message and the loop moves on.
                            if (!CompressSkin(ApplicationPath + qualeTixTemp, SkinFileName))
                            {
                                Msg("打包皮肤文件出错，请检查", "", MessageBoxButtons.OK);
                            }
                        }
                        else { Msg("解压皮肤文件出错，请检查", "", MessageBoxButtons.OK); }
                        // The temp folder is removed after every row, whether extraction and
                        // packing worked or not.
                        if (System.IO.Directory.Exists(ApplicationPath + qualeTixTemp))
                        {
                            System.IO.Directory.Delete(ApplicationPath + qualeTixTemp, true);
                        }
                    }
                }

                // IfMsgExport "1" asks whether to open the export folder, and Process.Start on a
                // folder path opens it in the shell; any other value only shows a plain completion
                // message.
                if (Program.IfMsgExport == "1")
                {
                    if (Msg("皮肤导出完毕，是否打开文件夹查看？", "皮肤导出", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(ApplicationPath + talnoNexExportPath);
                    }
                }
                else
                {
                    Msg("皮肤导出完毕", "", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region 预览召唤师
        /// <summary>
        /// 预览召唤师
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonPreviewD3D_Click(object sender, EventArgs e)
        {
            // The preview root is created once; the per-preview subfolders inside it stay until
            // the form closes and deletes the whole root.
            if (!System.IO.Directory.Exists(ApplicationPath + talnoNexPreviewD3DPath))
            {
                System.IO.Directory.CreateDirectory(ApplicationPath + talnoNexPreviewD3DPath);
            }
            // As in export, an exception in one row stops the remaining rows and shows the
            // exception text.
            try
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow DataGridViewRow_i in dataGridView1.SelectedRows)
                    {
                        DataRowView selectRow = DataGridViewRow_i.DataBoundItem as DataRowView;
                        int curRowID = dataSet1.Tables[talnoNexCustomTableName].Rows.IndexOf(selectRow.Row);
                        string zipFile = ApplicationPath + qualeTixPath + System.IO.Path.GetFileName(dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["zipFileName"].ToString());
                        string this_champion = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["Champion"].ToString();
                        string this_SkinName = dataSet1.Tables[talnoNexCustomTableName].Rows[curRowID]["SkinName"].ToString();
                        // Lowercased so the substring tests below match the lowercased file paths.
                        this_champion = this_champion.ToLower();

                        // Substring test, not equality: any champion value containing "ui" or
                        // "cfg" is treated as having no model and gets the message at the end of
                        // the loop.
                        if (!this_champion.Contains("ui") && !this_champion.Contains("cfg"))
                        {
                            // ToFileTime is the count of 100-nanosecond ticks since 1601 as a
                            // long, so each preview gets its own folder such as "foo_1330...\";
                            // the delete-and-recreate branch runs only if that exact name already
                            // exists.
                            string curTime = DateTime.Now.ToFileTime().ToString();
                            string Skin_PreviewD3DPath = ApplicationPath + talnoNexPreviewD3DPath + this_champion + "_" + curTime + "\\";
                            if (!System.IO.Directory.Exists(Skin_PreviewD3DPath))
                            {
                                System.IO.Directory.CreateDirectory(Skin_PreviewD3DPath);
                            }
                            else
                            {
                                System.IO.Directory.Delete(Skin_PreviewD3DPath, true);
                                System.IO.Directory.CreateDirectory(Skin_PreviewD3DPath);
                            }

                            if (ExtractSkin(zipFile, Skin_PreviewD3DPath))
                            {
                                // The skl, skn and dds fields are compared with "" below, and the
                                // viewer is only opened once all three have been given a path.
                                LoLFileReader.ModelFileTransport modelFile = new ModelFileTransport();
                                string modelFilePath = "";
                                FileInfo[] Filelist = GetFilelist(Skin_PreviewD3DPath);
                                foreach (FileInfo f in Filelist)
                                {
                                    // Only files under a "characters\" folder whose path holds
                                    // none of isMainModel's listed secondary model names are used;
                                    // a later file in the list replaces an earlier skl or skn.
                                    if (f.FullName.ToLower().Replace("/", "\\").Contains("characters\\") && isMainModel(f.FullName, ""))
                                    {
                                        if (System.IO.Path.GetExtension(f.FullName).ToLower() == ".skl")
                                        {
                                            modelFile.skl = f.FullName;
                                        }

                                        if (System.IO.Path.GetExtension(f.FullName).ToLower() == ".skn")
                                        {
                                            modelFile.skn = f.FullName;
                                        }

                                        // The preview root is cut from the path first because the
                                        // folder name itself starts with the champion name;
                                        // without this every extracted file would pass the test.
                                        if (f.FullName.ToLower().Replace(System.IO.Path.GetFullPath(Skin_PreviewD3DPath).ToLower(), "").Contains(this_champion))
                                        {
                                            // An exact "<champion>.dds" file is taken as the
                                            // texture, and the folder of the first texture found
                                            // becomes modelFilePath, e.g.
                                            // "...\foo_1\data\characters\foo\foo.dds" gives
                                            // "data\characters\foo\".
                                            if (System.IO.Path.GetFileName(f.FullName).ToLower() == this_champion + ".dds")
                                            {
                                                modelFile.dds = f.FullName;
                                                if (modelFilePath == "")
                                                {
                                                    modelFilePath = f.FullName.ToLower().Replace(System.IO.Path.GetFullPath(Skin_PreviewD3DPath).ToLower(), "")
                                                        .Replace(System.IO.Path.GetFileName(f.FullName).ToLower(), "");
                                                }
                                            }

                                            // The listed base textures are also accepted, and a
                                            // later one replaces a texture already chosen.
                                            if (System.IO.Path.GetExtension(f.FullName).ToLower() == ".dds" && isChampionMainTexture(f.FullName))
                                            {
                                                modelFile.dds = f.FullName;
                                                if (modelFilePath == "")
                                                {
                                                    modelFilePath = f.FullName.ToLower().Replace(System.IO.Path.GetFullPath(Skin_PreviewD3DPath).ToLower(), "")
                                                        .Replace(System.IO.Path.GetFileName(f.FullName).ToLower(), "");
                                                }
                                            }

                                            // Fallback used only while no texture has been chosen;
                                            // textures whose paths mention loadscreen, info, font
                                            // or cfg are skipped.
                                            if (System.IO.Path.GetExtension(f.FullName).ToLower() == ".dds"
                                                && !f.FullName.ToLower().Contains("loadscreen")
                                                && !f.FullName.ToLower().Contains("info")
                                                && !f.FullName.ToLower().Contains("font")
                                                && !f.FullName.ToLower().Contains("cfg")
                                                && modelFile.dds == "")
                                            {
                                                string path = f.FullName.Replace("/", "\\");
                                                // The pattern puts the champion name into an
                                                // alternation with an optional "tx_cm" group,
                                                // requires a ".dds" ending and is matched without
                                                // regard to case; modelFilePath is filled here even
                                                // when there is no match.
                                                string regStr = @".*(" + this_champion + @"|(tx_cm)?).*\.dds$";
                                                MatchCollection matches = Regex.Matches(path, regStr,
                                            RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                                                if (matches.Count > 0)
                                                {
                                                    modelFile.dds = f.FullName;
                                                }
                                                if (modelFilePath == "")
                                                {
                                                    modelFilePath = f.FullName.ToLower().Replace(System.IO.Path.GetFullPath(Skin_PreviewD3DPath).ToLower(), "")
                                                         .Replace(System.IO.Path.GetFileName(f.FullName).ToLower(), "");
                                                }
                                            }
                                        }
                                    }
                                }

                                // A missing skeleton or mesh is looked for in the game's archives
                                // under the texture's relative folder; without a texture there is
                                // no folder to search by, so this step is skipped.
                                if (modelFile.skn == "" || modelFile.skl == "")
                                {
                                    if (modelFilePath != "")
                                    {
                                        ExtractModelFromGame(modelFilePath, Skin_PreviewD3DPath, ref modelFile);
                                    }
                                }

                                // All three paths are required; the viewer gets the
                                // ModelFileTransport exactly as collected above.
                                if (modelFile.skl != "" && modelFile.skn != "" && modelFile.dds != "")
                                {
                                    CallModelViewer(modelFile);
                                }
                                else { Msg("未找到此皮肤文件的模型文件，不能进行预览", "", MessageBoxButtons.OK); }
                            }
                            else
                            {
                                Msg("解压模型文件出错，请检查", "", MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            Msg(this_SkinName + " 无正确的模型文件，不能预览", "", MessageBoxButtons.OK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 游戏内提取模型
        /// </summary>
        /// <param name="skinPath"></param>
        /// <param name="aimPath"></param>
        /// <param name="modelFile"></param>
        public void ExtractModelFromGame(string skinPath, string aimPath, ref LoLFileReader.ModelFileTransport modelFile)
        {
            // Archives are read in this order under Program.LoLPath + GamePath, and a match in a
            // later archive replaces one found earlier. A missing archive throws, which ends the
            // whole search with one message; paths already stored stay in modelFile because it is
            // passed by ref.
            List<string> gamezips = new List<string>();
            gamezips.Add("Aatrox.zip");
            gamezips.Add("Yasuo.zip");
            gamezips.Add("Lucian.zip");
            gamezips.Add("Jinx.zip");
            gamezips.Add("Characters.zip");
            gamezips.Add("CharacterSkins.zip");
            gamezips.Add("CharacterSkins1.zip");

            try
            {
                for (int i = 0; i < gamezips.Count; i++)
                {
                    ZipStorer zip = ZipStorer.Open(Program.LoLPath + GamePath + gamezips[i], FileAccess.Read);
                    List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                    foreach (ZipStorer.ZipFileEntry entry in dir)
                    {
                        // Entry names are made lowercase with backslashes so they can be compared
                        // with skinPath, which the caller built from lowercased paths.
                        string gamePath = entry.FilenameInZip.ToLower();
                        gamePath = gamePath.Replace("/", "\\");

                        // Entries for which IsInsideFolder(aimPath, gamePath) is false are skipped
                        // before anything is extracted.
                        if (!IsInsideFolder(aimPath, gamePath))
                        {
                            continue;
                        }

                        // Plain substring match, so skinPath "data\characters\foo\" accepts every
                        // entry in that folder and any deeper one.
                        if (gamePath.ToLower().Contains(skinPath.Replace("/", "\\")))
                        {
                            // Any skeleton entry is extracted to the same relative path under
                            // aimPath and taken, and a later one overwrites the choice.
                            if (Path.GetExtension(gamePath).Contains(".skl"))
                            {
                                zip.ExtractFile(entry, aimPath + gamePath);
                                modelFile.skl = aimPath + gamePath;
                            }
                            // A listed skeleton is extracted again over the copy above, and the
                            // break ends the scan of this archive, so later entries in it,
                            // including meshes, are not seen; the loop goes on to the next
                            // archive.
                            if (isMainModel(gamePath, "skl"))
                            {
                                zip.ExtractFile(entry, aimPath + gamePath);
                                modelFile.skl = aimPath + gamePath;
                                break;
                            }
                            if (Path.GetExtension(gamePath).Contains(".skn"))
                            {
                                zip.ExtractFile(entry, aimPath + gamePath);
                                modelFile.skn = aimPath + gamePath;
                            }
                            // Same for listed meshes: the break stops this archive's scan once one
                            // is taken.
                            if (isMainModel(gamePath, "skn"))
                            {
                                zip.ExtractFile(entry, aimPath + gamePath);
                                modelFile.skn = aimPath + gamePath;
                                break;
                            }
                        }
                    }
                    zip.Close();
                }
            }
            catch (Exception)
            {
                Msg("游戏中提取模型文件出错，请确认游戏路径正确", "", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Case-insensitive substring test against four fixed base texture names; returns true on
        /// the first one contained in the path.
        /// </summary>
        public bool isChampionMainTexture(string fullName)
        {
            List<string> mainTextures = new List<string>();
            mainTextures.Add("zed_base_tx_cm.dds");
            mainTextures.Add("fiora_base_tx_cm.dds");
            mainTextures.Add("nami_base_tx_cm.dds");
            mainTextures.Add("jinx_base_tx_cm.dds");

            for (int i = 0; i < mainTextures.Count; i++)
            {
                if (fullName.ToLower().Contains(mainTextures[i].ToLower()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With an empty modelStyle it acts as a filter: false when the path contains any name in
        /// MainModels (ignoring case), otherwise true. With "skn" or "skl" it is true only when the
        /// path contains a listed mesh or skeleton name. Any other style returns true. E.g.
        /// "...\elisespider.skn" with "" gives false; "...\jinx.skn" with "skn" gives true.
        /// </summary>
        public bool isMainModel(string fullName, string modelStyle = "")
        {
            List<string> MainModels = new List<string>();
            MainModels.Add("Nidalee_Cougar");
            MainModels.Add("TeemoMushroom");
            MainModels.Add("ShyvanaDragon");
            MainModels.Add("UdyrTurtle");
            MainModels.Add("UdyrTiger");
            MainModels.Add("UdyrPhoenix");
            MainModels.Add("ThreshLantern");
            MainModels.Add("ShacoBox");
            MainModels.Add("EliseSpider");
            MainModels.Add("EliseSpiderling");
            MainModels.Add("AnnieTibbers");
            MainModels.Add("FizzShark");

            List<string> MainSkinModels = new List<string>();
            MainSkinModels.Add("draven.skn");
            MainSkinModels.Add("jinx.skn");

            List<string> MainSkeletonModels = new List<string>();
            MainSkeletonModels.Add("draven.skl");
            MainSkeletonModels.Add("jinx.skl");

            if (modelStyle == "")
            {
                for (int i = 0; i < MainModels.Count; i++)
                {
                    if (fullName.ToLower().Contains(MainModels[i].ToLower()))
                    {
                        return false;
                    }
                }
                return true;
            }
            else if (modelStyle.ToLower() == "skn")
            {
                for (int i = 0; i < MainSkinModels.Count; i++)
                {
                    if (fullName.ToLower().Contains(MainSkinModels[i].ToLower()))
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (modelStyle.ToLower() == "skl")
            {
                for (int i = 0; i < MainSkeletonModels.Count; i++)
                {
                    if (fullName.ToLower().Contains(MainSkeletonModels[i].ToLower()))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Show is not modal, so the window is 500 by 500 and the method returns at once; several
        /// previews can be open together.
        /// </summary>
        public void CallModelViewer(LoLFileReader.ModelFileTransport modelfile)
        {
            ModelViewer viewer = new ModelViewer(modelfile);
            viewer.Height = 500;
            viewer.Width = viewer.Height;
            viewer.Show();
        }
        #endregion

        #region 预览--预览大厅背景、图标
        /// <summary>
        /// 预览图标
        /// </summary>
        /// <param name="Champion"></param>
        /// <param name="zipFileName"></param>
        /// <param name="AddOrRemove"></param>
        /// <returns></returns>
        public bool AddPreviewToAir(string Champion, string zipFileName, bool AddOrRemove = true)
        {
            // Paths are joined by plain concatenation, so Program.LoLPath must end with a
            // backslash.
            string ChampionPath = Program.LoLPath + @"Air\assets\images\champions\";

            string SrcSkinIconPath = ChampionPath + Champion + "_0.jpg";
            string AimSkinIconPath = ChampionPath + Champion + "_0_tmp.jpg";

            zipFileName = System.IO.Path.GetFileNameWithoutExtension(zipFileName);

            // The original icon is kept beside it as "<Champion>_ccBackup.jpg" and is what the
            // remove path restores.
            string SrcChampLogFile = ChampionPath + Champion + "_ccBackup.jpg";

            // Remove copies the backup over the icon and returns true; it returns false when
            // either file is missing. The backup is kept, so a later add reuses it.
            if (!AddOrRemove)
            {
                if (System.IO.File.Exists(SrcSkinIconPath))
                {
                    if (System.IO.File.Exists(SrcChampLogFile))
                    { System.IO.File.Copy(SrcChampLogFile, SrcSkinIconPath, true); return true; }
                    else
                    { return false; }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (System.IO.File.Exists(SrcSkinIconPath))
                {
                    try
                    {
                        // The backup is made only the first time, so an icon that was already
                        // replaced never overwrites the original copy.
                        if (!System.IO.File.Exists(SrcChampLogFile))
                        { System.IO.File.Copy(SrcSkinIconPath, SrcChampLogFile, true); }

                        // The current back buffer of the shared Direct3D device is saved as a
                        // temporary JPEG, scaled onto the icon path, and then deleted. Any
                        // exception returns false, possibly after the backup was already made.
                        Surface surface = d3d_device.GetBackBuffer(0, 0, BackBufferType.Mono);
                        SurfaceLoader.Save(AimSkinIconPath, ImageFileFormat.Jpg, surface);
                        ChangeJpgSize(AimSkinIconPath, SrcSkinIconPath);
                        System.IO.File.Delete(AimSkinIconPath);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 替换大厅背景
        /// </summary>
        /// <param name="splashFileName"></param>
        /// <param name="Champion"></param>
        /// <param name="zipFileName"></param>
        /// <param name="AddOrRemove"></param>
        /// <returns></returns>
        public bool AddSplashToAir(string splashFileName, string Champion, string zipFileName, bool AddOrRemove = true)
        {
            // Same layout as AddPreviewToAir, but for the lobby splash image.
            string ChampionPath = Program.LoLPath + @"Air\assets\images\champions\";

            string SrcSkinSplashPath = ChampionPath + Champion + "_splash_0.jpg";

            zipFileName = System.IO.Path.GetFileNameWithoutExtension(zipFileName);

            string SrcChampSplashLogFile = ChampionPath + Champion + "_splash_ccBackup.jpg";
            // Remove restores the splash from "<Champion>_splash_ccBackup.jpg"; it returns false
            // when the splash or the backup is missing, and the backup is kept.
            if (!AddOrRemove)
            {
                if (System.IO.File.Exists(SrcSkinSplashPath))
                {
                    if (System.IO.File.Exists(SrcChampSplashLogFile))
                    { System.IO.File.Copy(SrcChampSplashLogFile, SrcSkinSplashPath, true); return true; }
                    else
                    { return false; }
                }
                else
                {
                    return false;
                }

            }
            else
            {
                if (System.IO.File.Exists(SrcSkinSplashPath))
                {
                    try
                    {
                        // The backup is taken only once; after that splashFileName is copied over
                        // the game's splash, and a failed copy, such as a missing source file,
                        // returns false.
                        if (!System.IO.File.Exists(SrcChampSplashLogFile))
                        { System.IO.File.Copy(SrcSkinSplashPath, SrcChampSplashLogFile, true); }

                        System.IO.File.Copy(splashFileName, SrcSkinSplashPath, true);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 修改图片大小
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="aimFile"></param>
        public void ChangeJpgSize(string sourceFile, string aimFile)
        {
            // The source is loaded from its full path and stretched into a fixed 308 by 560 bitmap
            // without keeping its aspect ratio; e.g. an 800 by 600 image is scaled 0.385 across
            // and about 0.933 down.
            Bitmap image = new Bitmap(Path.GetFullPath(sourceFile));
            Bitmap bmp = new Bitmap(308, 560);
            Graphics g = Graphics.FromImage(bmp);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, new Rectangle(0, 0, 308, 560),
                new Rectangle(0, 0, image.Width, image.Height),
                GraphicsUnit.Pixel);
            bmp.Save(Path.GetFullPath(aimFile), ImageFormat.Jpeg);
            // The source bitmap is disposed here, which releases its file so the caller can delete
            // the temporary image afterwards.
            g.Dispose();
            image.Dispose();
            bmp.Dispose();
        }
        #endregion

        #region 应用皮肤挂载
        /// <summary>
        /// 厍垽皮肤挂载
        /// </summary>
        /// <param name="zipFileName"></param>
        /// <param name="AddOrRemove"></param>
        /// <returns></returns>
        public bool InstallSkin(string zipFileName, bool AddOrRemove = true)
        {
            // A missing archive only shows a message and returns false, on remove as well as on
            // add.
            if (System.IO.File.Exists(zipFileName))
            {
                try
                {
                    // The skin folder inside the game folder is created when needed; copy or
                    // delete errors are reported as needing administrator rights and return false.
                    if (!System.IO.Directory.Exists(Program.LoLPath + GamePath + talnoNexGameSkinPath))
                    {
                        System.IO.Directory.CreateDirectory(Program.LoLPath + GamePath + talnoNexGameSkinPath);
                    }
                    // Add copies the archive in, overwriting any older copy; remove deletes the
                    // copy by the same file name.
                    if (AddOrRemove)
                    {
                        System.IO.File.Copy(zipFileName, Program.LoLPath + GamePath + talnoNexGameSkinPath + System.IO.Path.GetFileName(zipFileName), true);
                    }
                    else
                    {
                        System.IO.File.Delete(Program.LoLPath + GamePath + talnoNexGameSkinPath + System.IO.Path.GetFileName(zipFileName));
                    }
                }
                catch (Exception ex)
                {
                    Msg("皮肤文件读写失败，请使用管理员权限运行软件\r\n" + ex.ToString(), "", MessageBoxButtons.OK);
                    return false;
                }

                // Each line of the list file names one archive relative to GamePath. Lines that
                // are empty, null or equal (ignoring case) to this skin's entry are not counted.
                string[] zipsPath = System.IO.File.ReadAllLines(Program.LoLPath + GamePath + ClientZipsTxT);
                int num = 0;

                foreach (string k in zipsPath)
                {
                    if (k.ToLower() != talnoNexGameSkinPath.ToLower() + System.IO.Path.GetFileName(zipFileName).ToLower() && k != "\r\n" && k != null && k != "")
                    {
                        num++;
                    }
                }

                // A count of zero is taken as a broken list file and nothing is written; the
                // archive copy or delete done above stays as it is.
                if (num > 0)
                {
                    // One spare slot is left for this skin's entry. E.g. three lines, one of them
                    // this skin: num is 2 and the array has 3. Add fills index 2; remove leaves it
                    // null, which WriteAllLines writes as an empty line that the filter above
                    // skips next time.
                    string[] tempZipsPath = new string[num + 1];
                    int num2 = 0;
                    foreach (string k in zipsPath)
                    {
                        if (k.ToLower() != talnoNexGameSkinPath.ToLower() + System.IO.Path.GetFileName(zipFileName).ToLower() && k != "\r\n" && k != null && k != "")
                        {
                            tempZipsPath[num2] = k;
                            num2++;
                        }
                    }

                    // Because this skin's old line was filtered out, add always puts it at the end
                    // exactly once, and remove leaves it out.
                    if (AddOrRemove)
                    {
                        tempZipsPath[num2] = talnoNexGameSkinPath + System.IO.Path.GetFileName(zipFileName);
                    }

                    // The .bak copy is made only once, so it keeps the list file as it was before
                    // the first change.
                    if (!System.IO.File.Exists(Program.LoLPath + GamePath + ClientZipsTxT + ".bak"))
                    {
                        System.IO.File.Copy(Program.LoLPath + GamePath + ClientZipsTxT, Program.LoLPath + GamePath + ClientZipsTxT + ".bak", true);
                    }
                    // The list file is deleted and rewritten from the filtered array.
                    System.IO.File.Delete(Program.LoLPath + GamePath + ClientZipsTxT);
                    System.IO.File.WriteAllLines(Program.LoLPath + GamePath + ClientZipsTxT, tempZipsPath);

                    return true;
                }
                else
                {
                    Msg(ClientZipsTxT + "源文件错误，请检查游戏文件。", "", MessageBoxButtons.OK);
                    return false;
                }
            }
            else
            {
                Msg("皮肤文件丢失，挂载失败", "", MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// 安装其他资源文件
        /// </summary>
        /// <param name="zipFileName"></param>
        /// <param name="AddOrRemove"></param>
        /// <returns></returns>
        bool InstallOtherSkin(string zipFileName, bool AddOrRemove = true)
        {
            try
            {
                if (System.IO.File.Exists(zipFileName))
                {
                    try
                    {
                        // Setup errors for the temp and backup folders are reported as needing
                        // administrator rights and return false before any game file is touched.
                        if (!System.IO.Directory.Exists(Program.LoLPath + GamePath + qualeTixTemp))
                        {
                            System.IO.Directory.CreateDirectory(Program.LoLPath + GamePath + qualeTixTemp);
                        }
                        else
                        {
                            System.IO.Directory.Delete(Program.LoLPath + GamePath + qualeTixTemp, true);
                            System.IO.Directory.CreateDirectory(Program.LoLPath + GamePath + qualeTixTemp);
                        }
                        if (!System.IO.Directory.Exists(Program.LoLPath + GamePath + talnoNexGameBackup))
                        {
                            System.IO.Directory.CreateDirectory(Program.LoLPath + GamePath + talnoNexGameBackup);
                        }
                    }
                    catch (Exception ex)
                    {
                        Msg("文件读写失败，请使用管理员权限运行软件\r\n" + ex.ToString(), "", MessageBoxButtons.OK);
                        return false;
                    }

                    // Each entry's Type, FilePath and FileName place one game file under LoLPath
                    // and its backup under ApplicationPath + talnoNexGameBackup + Type.
                    champNameOthers ChampNameOthers = new champNameOthers();
                    ChampNameOthers.MakeChampNameOthersList();

                    foreach (champNameOthersDetail cnod in ChampNameOthers.List)
                    {
                        // Backups are taken only for files not backed up yet, so repeated installs
                        // keep the first original. A missing game file makes Copy throw, which
                        // goes to the outer catch and returns false.
                        string backupFile = ApplicationPath + talnoNexGameBackup + cnod.Type + "\\" + cnod.FilePath + cnod.FileName;
                        if (!System.IO.File.Exists(backupFile))
                        {
                            if (!System.IO.Directory.Exists(Path.GetDirectoryName(backupFile)))
                            {
                                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
                            }
                            System.IO.File.Copy(LoLPath + cnod.FilePath + cnod.FileName, backupFile, true);
                        }
                    }

                    string endPath = "";
                    if (AddOrRemove)
                    {
                        // ArchiveFactory picks the format from the file. An entry is written when
                        // its lowercased path contains a listed FileName; the test is
                        // case-sensitive on the list side, so only lowercase FileName values can
                        // match. The file goes to LoLPath + FilePath under the entry's own file
                        // name.
                        IArchive a = SharpCompress.Archives.ArchiveFactory.Open(zipFileName);
                        foreach (SharpCompress.Archives.IArchiveEntry e in a.Entries)
                        {
                            if (!e.IsDirectory)
                            {
                                string filePath = e.Key.ToLower();
                                filePath = filePath.Replace("/", "\\");

                                foreach (champNameOthersDetail curFile in ChampNameOthers.List)
                                {
                                    if (filePath.ToLower().Contains(curFile.FileName))
                                    {
                                        // endPath keeps only the Type of the last match, so the
                                        // follow-up ACL call after the loop depends on that last
                                        // entry alone.
                                        endPath = curFile.Type;
                                        if (endPath == "LoginUI")
                                        {
                                            //不修改会导致无法覆盖，权限不足...文件已被使用
                                            //修改会导致进入游戏后皮肤失效
                                            Functions.SetFolderACL(LoLPath + @"TCLS\UI\",
                                                Environment.UserDomainName + "\\" + Environment.UserName,
                                                FileSystemRights.Write, AccessControlType.Deny, true);
                                        }
                                        e.WriteToFile(LoLPath + curFile.FilePath + Path.GetFileName(filePath), new ExtractionOptions { Overwrite = true });
                                    }
                                }
                            }
                        }
                        // The archive is disposed before the ACL call so its file handle is
                        // released before returning.
                        a.Dispose();
                        if (endPath == "LoginUI")
                        {
                            Functions.SetFolderACL(LoLPath + @"TCLS\UI\",
                                Environment.UserDomainName + "\\" + Environment.UserName,
                                FileSystemRights.Write, AccessControlType.Deny, false);
                        }
                        return true;
                    }
                    else
                    {
                        // Remove copies back every file that has a backup and returns true if at
                        // least one was restored; the backups are kept for later installs.
                        bool isRemoveSkin = false;
                        foreach (champNameOthersDetail curFile in ChampNameOthers.List)
                        {
                            string backupFile = ApplicationPath + talnoNexGameBackup + curFile.Type + "\\" + curFile.FilePath + curFile.FileName;
                            if (System.IO.File.Exists(backupFile))
                            {
                                if (curFile.Type == "LoginUI")
                                {
                                    //不修改会导致无法覆盖，权限不足...文件已被使用
                                    //修改会导致进入游戏后皮肤失效
                                    Functions.SetFolderACL(LoLPath + @"TCLS\UI\",
                                        Environment.UserDomainName + "\\" + Environment.UserName,
                                        FileSystemRights.Write, AccessControlType.Deny, true);
                                }
                                System.IO.File.Copy(backupFile, LoLPath + curFile.FilePath + curFile.FileName, true);
                                isRemoveSkin = true;
                            }
                        }
                        return isRemoveSkin;
                    }
                }
                else
                {
                    Msg("皮肤文件丢失，挂载失败", "", MessageBoxButtons.OK);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "", MessageBoxButtons.OK);
                return false;
            }
        }
        #endregion

        #region 窗体事件
        void qualeTixInstallerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The preview timer is stopped first so no tick uses the device while it and the
            // sprite and texture are disposed.
            timerD3DPreview.Enabled = false;
            d3d_device.Dispose();
            sprite.Dispose();
            texture.Dispose();

            // Deleting the preview and list temp folders is best effort; any error is ignored so
            // the settings are still written below.
            try
            {
                //释放大厅3D召唤师预览文件夹
                if (System.IO.Directory.Exists(ApplicationPath + talnoNexPreviewD3DPath))
                {
                    System.IO.Directory.Delete(ApplicationPath + talnoNexPreviewD3DPath, true);
                }
                if (System.IO.Directory.Exists(ApplicationPath + listFileTemp))
                {
                    System.IO.Directory.Delete(ApplicationPath + listFileTemp, true);
                }
            }
            catch (Exception)
            {

            }
            WriteInI();
        }
        #endregion

        #region DataGridView1
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // All spaces are removed before the test, so a value made only of spaces counts as
            // empty; then the save button is hidden and the edit is cancelled.
            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(" ", "") == "")
            {
                buttonSave.Visible = false;
                Msg("修改可以，但不能为空", "", MessageBoxButtons.OK);
                dataGridView1.CancelEdit();
            }
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any committed cell change shows the save button again.
            buttonSave.Visible = true;
        }
        #endregion
        #region 更新
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            CheckUpdate();
        }
        private void CheckUpdate()
        {
            try
            {
                try
                {
                    // Leftover temp copies of the updater and its .rsm file are removed; errors
                    // such as a locked file are ignored.
                    System.IO.File.Delete(ApplicationPath + upDateEXETemp);
                    System.IO.File.Delete(ApplicationPath + System.IO.Path.GetFileNameWithoutExtension(upDateEXETemp) + ".rsm");
                }
                catch { }

                notifyIcon1.ShowBalloonTip(20, "检查新版本", "正在获取版本信息，请等候...", ToolTipIcon.Info);
                // The request is made synchronously on the UI thread, so the form waits until the
                // server answers or the request fails.
                System.Net.WebRequest myWebRequest = System.Net.WebRequest.Create(upDateURL); //实例化WebRequest对象

                System.Net.WebResponse myWebResponse = myWebRequest.GetResponse(); //创建WebResponse对象

                // ContentLength is -1 when the server does not send it, so only an explicit zero
                // length skips reading.
                if (myWebResponse.ContentLength != 0)
                {
                    List<string> lists = new List<string>();

                    System.IO.Stream respStream = myWebResponse.GetResponseStream();
                    System.IO.StreamReader respStreamReader = new System.IO.StreamReader(respStream, Encoding.UTF8);

                    while (respStreamReader.Peek() >= 0)
                    { lists.Add(respStreamReader.ReadLine()); }
                    myWebResponse.Close();
                    try
                    {
                        if (lists.Count > 0)
                        {
                            // Versions are compared as invariant-culture floats, e.g. "1.25" beats
                            // "1.2", but "1.10" reads as 1.1 and is lower than "1.9".
                            float ver = float.Parse(lists[0], System.Globalization.CultureInfo.InvariantCulture);
                            string url = lists[1];
                            string homepage = lists[2];
                            string info = string.Empty;
                            for (int i = 3; i < lists.Count; i++)
                            {
                                info += lists[i] + Environment.NewLine;
                            }
                            if (ver > float.Parse(Program.updateVersionNow, System.Globalization.CultureInfo.InvariantCulture))
                            {
                                // The update dialog is shown first, then the updater and its .rsm
                                // are copied to their temp names, and only then is the choice
                                // acted on.
                                DialogResult result = ShowUpdateForm(url, homepage, info, "", "", MessageBoxButtons.YesNo);
                                try
                                {
                                    File.Copy(ApplicationPath + upDateEXE, ApplicationPath + upDateEXETemp, true);
                                    File.Copy(ApplicationPath + System.IO.Path.GetFileNameWithoutExtension(upDateEXE) + ".rsm",
                                        ApplicationPath + System.IO.Path.GetFileNameWithoutExtension(upDateEXETemp) + ".rsm", true);
                                }
                                catch { }
                                // Yes opens the download URL and No opens the homepage, each
                                // followed by exiting the process; any other result keeps the
                                // program running.
                                if (result == DialogResult.Yes)
                                {
                                    openUrl(url);
                                    Environment.Exit(0);
                                }
                                else if (result == DialogResult.No)
                                {
                                    openUrl(homepage);
                                    Environment.Exit(0);
                                }
                            }
                            else
                                notifyIcon1.ShowBalloonTip(1, "检查新版本", "您使用的是最新版", ToolTipIcon.Info);
                        }
                    }
                    catch
                    {
                        notifyIcon1.ShowBalloonTip(20, "更新服务器连接失败", "抱歉，请检测网络或稍后再试", ToolTipIcon.Info);
                        return;
                    }
                }

            }
            catch
            {
                notifyIcon1.ShowBalloonTip(20, "更新服务器连接失败", "抱歉，请检测网络或稍后再试", ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Shows the dialog modally and returns the button the form recorded in CYReturnButton, not
        /// the ShowDialog result.
        /// </summary>
        DialogResult ShowUpdateForm(string remoteDiskURLNormal = "", string remoteDiskURLFull = "", string whatsNewContent = "", string Text = "", string Title = "", MessageBoxButtons btn = MessageBoxButtons.OK, ContentAlignment align = ContentAlignment.MiddleLeft)
        {
            UpdateForm uf = new UpdateForm(remoteDiskURLNormal, remoteDiskURLFull, whatsNewContent, Text, Title, btn, align);
            uf.ShowDialog();
            return uf.CYReturnButton;
        }
        #endregion

        #region 菜单
        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // The offset equal to the button's height places the menu's top-left corner at the
            // button's bottom-left edge.
            Point location = new Point(0, buttonMenu.Height);
            contextMenuStrip1.Show(buttonMenu, location);
        }

        private void LeagueCraftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string homepagerURL = "http://homepage.example/";
            openUrl(homepagerURL);
        }

        private void buttonMenu_MouseLeave(object sender, EventArgs e)
        {
            // Moving focus to the title label when the mouse leaves takes the focus cue off the
            // menu button.
            labelFormTitle.Focus();
        }
        #endregion

        #region 将配置写入ini
        /// <summary>
        /// 将配置写入ini
        /// </summary>
        public void WriteInI()
        {
            try
            {
                // Keys are the ini names; Program values are written as stored, and AutoUpdate
                // becomes "1" or "0" from the menu item's check state.
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("path", Program.LoLPath);
                if (loginAutoUpdateToolStripMenuItem.Checked)
                {
                    data.Add("AutoUpdate", "1");
                }
                else { data.Add("AutoUpdate", "0"); }
                data.Add("updateVersion", Program.updateVersionNow);
                data.Add("GridViewRowHeight", dataGridView1.RowTemplate.Height.ToString());
                data.Add("LoLRunFile", Program.LoLRunFile);
                data.Add("LoLBoxRunFile", Program.LoLBoxRunFile);
                data.Add("TGPRunFile", Program.TGPRunFile);
                data.Add("AfterRunAPP", Program.AfterRunAPP);
                data.Add("defaultRunAPP", Program.defaultRunAPP);
                data.Add("IfMsgInstall", Program.IfMsgInstall);
                data.Add("IfMsgUnInstall", Program.IfMsgUnInstall);
                data.Add("IfMsgDelete", Program.IfMsgDelete);
                data.Add("IfMsgExport", Program.IfMsgExport);
                data.Add("IfMsgImport", Program.IfMsgImport);
                // One "<Name> Skin" key per champion holds its Selected value. Dictionary.Add
                // throws on a repeated key, e.g. two champions with the same Name, and then
                // nothing is written and only the message is shown.
                if (AllSkinsForm.Champions != null)
                {
                    foreach (Champion c in AllSkinsForm.Champions.List)
                    {
                        data.Add(c.Name + " Skin", c.Selected.ToString());
                    }
                }
                // The whole dictionary is handed to ini.Write in one call, at the ini file path
                // under ApplicationPath.
                ini.Write(ApplicationPath + Program.iniFile, data);
            }
            catch (Exception ex)
            {
                Msg(ex.Message, "", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}

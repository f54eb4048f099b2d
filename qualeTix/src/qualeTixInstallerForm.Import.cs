/*
 * Imports dropped skin archives (zip or rar) on a BackgroundWorker, stores each as a package under
 * the program's folder and records it as a row in an SQLite table. The drop handler checks
 * ExtractZipContents, resets isFinishDrop and passes the dropped paths to the worker. One of two
 * DoWork variants then handles each path: it unwraps a nested "game\...zip", guesses the target
 * name (skinDir) from entry paths, extracts files into the temp folder, copies a preview image and
 * a splash picture, writes the package and inserts the record. Progress follows a small protocol:
 * a positive value sets the bar maximum, 0 advances it one step and -1 resets it.
 * RunWorkerCompleted deletes the temp folders, re-enables the controls, reloads the list and warns
 * when isFinishDrop was never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace qualeTix
{
    public partial class qualeTixInstallerForm : Form
    {
        /// <summary>
        /// 处理拖拽的皮肤
        /// </summary>
        private void backgroundWorker1_DoWorkNew(object sender, DoWorkEventArgs e)
        {
            // The outer try catches failures outside the per-archive try, such as the cast of
            // e.Argument. On that path isFinishDrop stays false, so RunWorkerCompleted also shows
            // its load-error message.
            try
            {
                // This is the same string array the drop handler passed to RunWorkerAsync. An
                // element can be replaced below by the path of an inner zip extracted beside the
                // original.
                string[] filePaths = (string[])e.Argument;

                for (int i = 0; i < filePaths.Length; i++)
                {
                    string currExt = Path.GetExtension(filePaths[i]);

                    // Per-archive results, where an empty string means "not found yet". They are
                    // reset on every iteration so one archive's name, preview or splash cannot
                    // carry over to the next.
                    string skinDir = "";
                    string smallPicFile = "";
                    string jpgFile = "";
                    // The extension is lowercased before comparing, so ".ZIP" and ".Rar" are
                    // accepted. Any other extension only shows a message, and the loop moves on to
                    // the next path.
                    if (currExt.ToLower() == ".zip" || currExt.ToLower() == ".rar")
                    {
                        // The temp folder is cleared before each archive because the repack step
                        // below zips every file found under qualeTixTemp, so leftovers from an
                        // earlier archive would end up in this package. If clearing fails, the
                        // return ends the whole batch and leaves isFinishDrop false.
                        if (!DelTempFolder())
                        {
                            Msg("临时文件夹删除失败，请检查是否正在使用", "皮肤识别错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            return;
                        }
                        try
                        {
                            // First pass: find a nested .zip whose path contains "game\". The
                            // first one found is written next to the source as "<name>_cc.zip",
                            // and filePaths[i] is redirected to it. Example: D:\s\foo.rar holding
                            // Game\a.zip becomes D:\s\foo_cc.zip, and every later step reads that
                            // inner archive instead.
                            var archive1 = ArchiveFactory.Open(filePaths[i]);
                            foreach (var entry in archive1.Entries)
                            {
                                if (!entry.IsDirectory)
                                {
                                    // Keys are lowercased and their slashes turned into
                                    // backslashes. All later matching relies on this single form:
                                    // the "game\" test, the regexes written with "\\", and the
                                    // file-name comparisons.
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    if (entryPath.Contains(@"game\")
                                        && Path.GetExtension(entryPath) == ".zip")
                                    {
                                        string zipPath = Path.GetDirectoryName(filePaths[i])
                                                             + @"\"
                                                             + Path.GetFileNameWithoutExtension(filePaths[i])
                                                             + "_cc.zip";
                                        entry.WriteToFile(zipPath, new ExtractionOptions { Overwrite = true });
                                        filePaths[i] = zipPath;
                                        break;
                                    }
                                }
                            }
                            // The first archive is disposed before reopening, because filePaths[i]
                            // may now name a different file.
                            archive1.Dispose();

                            var archive = ArchiveFactory.Open(filePaths[i]);

                            // A positive value makes ProgressChanged use the entry count as the
                            // bar maximum. The main pass below then reports 0 once per entry, so
                            // the bar fills exactly to that maximum.
                            backgroundWorker1.ReportProgress(archive.Entries.Count());
                            // wsydUse counts the entries actually extracted; wsydAll counts the
                            // entries that have an extension. Both appear as "used/all" in the
                            // completion message.
                            int wsydUse = 0;
                            int wsydAll = 0;

                            // Name detection: entries are tried in order until
                            // GetChampNameFromFilePath returns a non-empty name, and the loop
                            // breaks at the next file entry. Example: if the first entry yields ""
                            // and the second yields "X", skinDir is "X".
                            foreach (var entry in archive.Entries)
                            {
                                if (!entry.IsDirectory)
                                {
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    if (skinDir == "")
                                    {
                                        skinDir = GetChampNameFromFilePath(entryPath);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // The main pass reports progress for every entry, including
                            // directories, to match the count reported above.
                            foreach (var entry in archive.Entries)
                            {
                                backgroundWorker1.ReportProgress(0);

                                if (!entry.IsDirectory)
                                {
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    currExt = Path.GetExtension(entryPath);
                                    if (currExt != "") wsydAll += 1;
                                    //当文件为皮肤包里的皮肤文件时
                                    if (currExt == ".dds"
                                        || currExt == ".skl"
                                        || currExt == ".skn"
                                        || currExt == ".anm"
                                        || currExt == ".tga"
                                        || currExt == ".inibin"
                                        || currExt == ".ini"
                                        || currExt == ".ttf"
                                        || currExt == ".cfg"
                                        || currExt == ".otf"
                                        || currExt == ".txt"
                                        || currExt == ".xml"
                                        || currExt == ".sco"
                                        || currExt == ".troybin"
                                        || currExt == ".list"
                                        )
                                    {
                                        string fileName = Path.GetFileName(entryPath).ToLower();
                                        // "错误" is the marker for "no destination". An entry whose
                                        // outDir still equals this literal at the check below is
                                        // not extracted.
                                        string outDir = "错误";
                                        // The info file is sent to the temp root ("\\") so
                                        // ini.Read can find it after the loop, and the repack step
                                        // excludes it by name.
                                        if (fileName != talnoNexInfoFileName.ToLower())
                                        {
                                            // skinDir is still empty here only when the detection
                                            // pass found nothing, so this entry's own path is
                                            // tried.
                                            if (skinDir == "")
                                            {
                                                skinDir = GetChampNameFromFilePath(entryPath);
                                            }

                                            // ifParticlesFromFilePath picks which mode
                                            // GetFilePathFromZipContents uses to build the
                                            // destination; the boolean flag is the only difference
                                            // between the two calls.
                                            if (ifParticlesFromFilePath(entryPath))
                                            {
                                                outDir = GetFilePathFromZipContents(entryPath, skinDir, true);
                                            }
                                            else
                                            {
                                                outDir = GetFilePathFromZipContents(entryPath, skinDir, false);
                                            }
                                        }
                                        else
                                        {
                                            outDir = "\\";
                                        }

                                        if (outDir != "错误")
                                        {
                                            wsydUse += 1;
                                            // The folder is created before extraction so the write
                                            // does not fail on a missing directory. smallPicFile
                                            // below is built as outDir plus the bare file name, so
                                            // it assumes the entry lands directly inside this
                                            // folder.
                                            Directory.CreateDirectory(ApplicationPath + qualeTixTemp + outDir + "\\");
                                            entry.WriteToDirectory(ApplicationPath + qualeTixTemp + outDir + "\\", new ExtractionOptions { Overwrite = true });

                                            //遍历第一遍为空再定义skinDir
                                            if (skinDir == "" && outDir != "\\")
                                            {
                                                skinDir = GetSpectraChampName(fileName);
                                            }

                                            //防止复用其他皮肤的骨骼文件
                                            if (skinDir == "" && outDir != "\\" && currExt != ".skl" && currExt != ".skn")
                                            {
                                                skinDir = GetChampName(outDir);
                                            }


                                            // A .skl or .skn entry always resets skinDir from its
                                            // own folder and overrides any earlier guess. When
                                            // several appear, the last one processed decides the
                                            // name.
                                            if (currExt == ".skl" || currExt == ".skn")
                                            {
                                                skinDir = GetChampName(outDir);
                                            }

                                            // The first file that matches one of these name checks
                                            // becomes the preview, and later matches are ignored.
                                            // The loadscreen case also requires ".dds" in the
                                            // name; the other cases match exact file-name
                                            // fragments.
                                            if (smallPicFile == "" && outDir != "\\")
                                            {
                                                if (fileName.Contains("loadscreen") && fileName.Contains(".dds"))
                                                {
                                                    smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                                }
                                                else if (fileName.Contains("hudatlas.tga") || fileName.Contains("hudatlas2.tga"))
                                                {
                                                    smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                                }
                                                else if (fileName.Contains("circularrangeindicator.dds") || fileName.Contains("aoe.dds"))
                                                {
                                                    smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                                }
                                                else if (fileName.Contains("hand1.tga") || fileName.Contains("hand2.tga") || fileName.Contains("hoverenemy.tga"))
                                                {
                                                    smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                                }
                                            }
                                        }

                                    }
                                    //背景大图 jpg 如果重复取第一个
                                    else if (currExt == ".jpg")
                                    {
                                        // Only the first .jpg whose name contains "_splash_" is
                                        // kept. It goes to talnoNexArchiveTemp rather than
                                        // qualeTixTemp, so it stays out of the repacked zip. The
                                        // file-time prefix keeps files distinct, e.g.
                                        // "x_splash_0.jpg" becomes "<filetime>x_splash_0.jpg".
                                        if (jpgFile == "")
                                        {

                                            string fileName = Path.GetFileName(entryPath).ToLower();
                                            if (fileName.Contains("_splash_"))
                                            {
                                                wsydUse += 1;
                                                Directory.CreateDirectory(ApplicationPath + talnoNexArchiveTemp + @"\");
                                                string newFileName = DateTime.Now.ToFileTime().ToString();
                                                entry.WriteToFile(ApplicationPath + talnoNexArchiveTemp + @"\" + newFileName + fileName, new ExtractionOptions { Overwrite = true });
                                                jpgFile = ApplicationPath + talnoNexArchiveTemp + @"\" + newFileName + fileName;
                                            }
                                        }
                                    }
                                    //登录界面素材
                                    else if (currExt == ".mp3" || currExt == ".swf" || currExt == ".png")
                                    {
                                        // mp3, swf and png entries are extracted to the temp root
                                        // only when skinDir has already been set to "LoginUI" or
                                        // "Lobby"; otherwise they are ignored.
                                        if (skinDir == "LoginUI" || skinDir == "Lobby")
                                        {
                                            wsydUse += 1;
                                            string outDir = ApplicationPath + qualeTixTemp + @"\";
                                            Directory.CreateDirectory(outDir);
                                            entry.WriteToDirectory(outDir, new ExtractionOptions { Overwrite = true });
                                        }
                                    }

                                }
                            }

                            archive.Dispose();

                            // Without a name no package can be named, so the archive is skipped:
                            // no zip, preview or database row is created, and the batch continues.
                            if (skinDir == "")
                            {
                                Msg("1.请确认此文件为游戏皮肤文件" + System.Environment.NewLine + "2.此皮肤已过期", "皮肤提取错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                continue;
                            }

                            //生成皮肤压缩包（x文件目录，x皮肤预览，x皮肤入场）
                            {
                                // One file-time string is the shared suffix for the package,
                                // preview and splash files, so they can be paired by name.
                                // Example: skinDir "X" gives pccZip + "X_<filetime>.zip", pccZip +
                                // "X_<filetime>.dds" and pccZip + "X_<filetime>.jpg".
                                DateTime dtnow = DateTime.Now;
                                string dtstr = dtnow.ToFileTime().ToString();
                                string zipFile = pccZip + skinDir + "_" + dtstr + ".zip";
                                string newZipPath = ApplicationPath + qualeTixPath + zipFile;

                                // Any existing file at this path is removed so ZipStorer.Create
                                // starts from an empty archive.
                                if (File.Exists(newZipPath))
                                {
                                    File.Delete(newZipPath);
                                }

                                {
                                    // The preview copy always gets a .dds extension, even when the
                                    // chosen source file was a .tga.
                                    if (smallPicFile != "")
                                    {
                                        File.Copy(smallPicFile, ApplicationPath + talnoNexPreviewPath + pccZip + skinDir + "_" + dtstr + ".dds", true);
                                    }
                                    if (jpgFile != "")
                                    {
                                        File.Copy(jpgFile, ApplicationPath + talnoNexSplashPath + pccZip + skinDir + "_" + dtstr + ".jpg", true);
                                    }
                                }

                                // Every file under the temp folder except the info file is added
                                // with Deflate. Its stored name is its full path with the temp
                                // root's full path removed, which keeps the folder layout relative
                                // to the temp root. GetFullPath normalises the root so the Replace
                                // matches fi.FullName.
                                ZipStorer zip = ZipStorer.Create(newZipPath, "");
                                FileInfo[] fileList = GetFilelist(ApplicationPath + qualeTixTemp);
                                foreach (FileInfo fi in fileList)
                                {
                                    if (Path.GetFileName(fi.FullName).ToLower() != talnoNexInfoFileName.ToLower())
                                    {
                                        zip.AddFile(ZipStorer.Compression.Deflate,
                                                    fi.FullName,
                                                    fi.FullName.Replace(Path.GetFullPath(ApplicationPath + qualeTixTemp), ""),
                                                    "");
                                    }
                                }
                                // Closing finishes the archive file before it is recorded in the
                                // database.
                                zip.Close();


                                // Defaults are used when the info file is missing or lacks a key.
                                // The default name comes from filePaths[i], which may already
                                // point to the "_cc" inner zip. Values are read by the keys for
                                // skin name, author and description.
                                string iniSkinName = Path.GetFileNameWithoutExtension(filePaths[i]);
                                string iniSkinAuthor = "未知";
                                string iniSkinInfo = "无";

                                if (File.Exists(ApplicationPath + qualeTixTemp + talnoNexInfoFileName))
                                {
                                    Dictionary<string, string> infoValues = ini.Read(ApplicationPath + qualeTixTemp + talnoNexInfoFileName);
                                    if (infoValues.ContainsKey("皮肤名称"))
                                    {
                                        iniSkinName = infoValues["皮肤名称"];
                                    }
                                    if (infoValues.ContainsKey("皮肤作者"))
                                    {
                                        iniSkinAuthor = infoValues["皮肤作者"];
                                    }
                                    if (infoValues.ContainsKey("皮肤说明"))
                                    {
                                        iniSkinInfo = infoValues["皮肤说明"];
                                    }
                                }


                                // The row only gathers the values for the INSERT and is not added
                                // to the table here. The visible list is reloaded by RefreshDB
                                // when the worker completes.
                                DataRow row = dataSet1.Tables[talnoNexCustomTableName].NewRow();

                                row["Icon"] = GetChampIcon(skinDir);
                                row["SkinName"] = iniSkinName;
                                row["Author"] = iniSkinAuthor;
                                row["Champion"] = skinDir;
                                row["InstallDate"] = "未挂载";
                                // AddDate is stored as a formatted local-time string, not as a
                                // date value.
                                row["AddDate"] = DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分");
                                row["zipFileName"] = zipFile;
                                row["Info"] = iniSkinInfo;

                                {

                                    // Values are bound as parameters, while the table name is
                                    // concatenated into the SQL text. An insert failure shows the
                                    // exception and the batch continues; the package and image
                                    // files already written stay in place.
                                    try
                                    {
                                        SQLiteConnection cn = new SQLiteConnection(DBConnString);
                                        cn.Open();
                                        SQLiteCommand sqlcmd = new SQLiteCommand(cn);
                                        string sqlstr = "INSERT INTO " + talnoNexCustomTableName + " (Icon, SkinName, Author, Champion, InstallDate, AddDate, zipFileName, Info) VALUES(@Icon, @SkinName, @Author, @Champion, @InstallDate, @AddDate, @zipFileName, @Info);";
                                        sqlcmd.CommandText = sqlstr;
                                        sqlcmd.Parameters.AddWithValue("@Icon", row["Icon"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@SkinName", row["SkinName"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Author", row["Author"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Champion", row["Champion"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@InstallDate", row["InstallDate"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@AddDate", row["AddDate"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@zipFileName", row["zipFileName"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Info", row["Info"].ToString());
                                        sqlcmd.ExecuteNonQuery();
                                        cn.Close();
                                        cn.Dispose();
                                    }
                                    catch (Exception err)
                                    {
                                        Msg(err.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                    }

                                    // The per-archive summary, with the used/all counts, is shown
                                    // only when Program.IfMsgImport is "1".
                                    if (Program.IfMsgImport == "1")
                                    {
                                        Msg(Path.GetFileNameWithoutExtension(filePaths[i])
                                        + " 皮肤加载完毕"
                                        + "\r\n皮肤文件使用率(" + wsydUse.ToString() + "/" + wsydAll.ToString() + ")"
                                        , "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                    }
                                }
                            }
                            // -1 resets the bar to zero before the next archive reports its own
                            // maximum.
                            backgroundWorker1.ReportProgress(-1);
                        }
                        catch (Exception)
                        {
                            // Any failure while opening, extracting or packaging this archive
                            // shows a generic damaged-archive message and skips to the next path.
                            // The -1 reset above is not reached on this path.
                            Msg("压缩包错误，请确认文件完整", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            continue;
                        }
                    }
                    else
                    {
                        Msg("本程序目前仅支持zip、rar标准格式皮肤，请重新检查压缩包", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                    }

                }
                // Reached only when the loop runs to the end without the early return. This tells
                // RunWorkerCompleted that the batch was not cut short.
                isFinishDrop = true;
            }
            catch (Exception)
            {
                Msg("1.请确认使用的是完整版的FrameWork .Net 2.0" + System.Environment.NewLine + "2.拖入的压缩包不是皮肤文件或错误", "皮肤加载错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// 处理手动加载的皮肤
        /// </summary>
        private void backgroundWorker1_DoWorkManual(object sender, DoWorkEventArgs e)
        {
            // Same per-archive flow as DoWorkNew, with two differences. The stored package is a
            // plain copy of the archive (or of its inner "_cc" zip) instead of a repack. Only the
            // preview image, the info file and the splash picture are extracted.
            try
            {
                // Argument handling, the per-archive reset and the temp-folder clearing below
                // follow DoWorkNew, including the early return when the temp folder cannot be
                // deleted.
                string[] filePaths = (string[])e.Argument;

                for (int i = 0; i < filePaths.Length; i++)
                {
                    string currExt = Path.GetExtension(filePaths[i]);

                    string skinDir = "";
                    string smallPicFile = "";
                    string jpgFile = "";

                    if (currExt.ToLower() == ".zip" || currExt.ToLower() == ".rar")
                    {
                        if (!DelTempFolder())
                        {
                            Msg("临时文件夹删除失败，请检查是否正在使用", "皮肤识别错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            return;
                        }
                        try
                        {
                            // The inner "game\...zip" is unwrapped exactly as in DoWorkNew, and
                            // filePaths[i] is redirected to the "_cc" copy.
                            var archive1 = ArchiveFactory.Open(filePaths[i]);
                            foreach (var entry in archive1.Entries)
                            {
                                if (!entry.IsDirectory)
                                {
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    if (entryPath.Contains(@"game\")
                                        && Path.GetExtension(entryPath) == ".zip")
                                    {
                                        string zipPath = Path.GetDirectoryName(filePaths[i])
                                                             + @"\"
                                                             + Path.GetFileNameWithoutExtension(filePaths[i])
                                                             + "_cc.zip";
                                        entry.WriteToFile(zipPath, new ExtractionOptions { Overwrite = true });
                                        filePaths[i] = zipPath;
                                        break;
                                    }
                                }
                            }
                            archive1.Dispose();

                            var archive = ArchiveFactory.Open(filePaths[i]);

                            backgroundWorker1.ReportProgress(archive.Entries.Count());

                            foreach (var entry in archive.Entries)
                            {
                                if (!entry.IsDirectory)
                                {
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    string fileName = Path.GetFileName(entryPath).ToLower();
                                    // Detection differs from DoWorkNew. The first entry with a
                                    // path-derived name sets skinDir. After that, each following
                                    // entry with a non-empty GetSpectraChampName overrides it, and
                                    // the first entry without one stops the loop. Example: paths
                                    // give "", then "X"; the next file gives "Y", and the one
                                    // after gives "" → skinDir "Y".
                                    string skinNameTemp = GetSpectraChampName(fileName);
                                    if (skinDir == "")
                                    {
                                        skinDir = GetChampNameFromFilePath(entryPath);
                                    }
                                    else
                                    {
                                        if (skinNameTemp != "")
                                        {
                                            skinDir = skinNameTemp;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }


                            foreach (var entry in archive.Entries)
                            {
                                backgroundWorker1.ReportProgress(0);

                                if (!entry.IsDirectory)
                                {
                                    string entryPath = entry.Key.ToLower();
                                    entryPath = entryPath.Replace("/", "\\");
                                    currExt = Path.GetExtension(entryPath);
                                    // All extracted preview images share a single "ManualSkin"
                                    // folder. The folder is created for every .dds or .tga entry,
                                    // even when nothing is written to it.
                                    string outDir = "ManualSkin";
                                    if (currExt == ".dds" || currExt == ".tga")
                                    {
                                        Directory.CreateDirectory(ApplicationPath + qualeTixTemp + outDir + "\\");
                                        string fileName = Path.GetFileName(entryPath).ToLower();
                                        //遍历第一遍为空再定义smallPicFile
                                        if (smallPicFile == "")
                                        {
                                            if (fileName.Contains("loadscreen") && fileName.Contains(".dds"))
                                            {
                                                smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                            }
                                            else if (fileName.Contains("hudatlas.tga") || fileName.Contains("hudatlas2.tga"))
                                            {
                                                smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                            }
                                            else if (fileName.Contains("circularrangeindicator.dds") || fileName.Contains("aoe.dds"))
                                            {
                                                smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                            }
                                            else if (fileName.Contains("hand1.tga") || fileName.Contains("hand2.tga") || fileName.Contains("hoverenemy.tga"))
                                            {
                                                smallPicFile = ApplicationPath + qualeTixTemp + outDir + "\\" + fileName;
                                            }
                                            // Only the file chosen as preview is written; every
                                            // other image in the archive stays unextracted.
                                            if (smallPicFile != "")
                                            {
                                                entry.WriteToFile(smallPicFile, new ExtractionOptions { Overwrite = true });
                                            }
                                        }
                                    }
                                    else if (Path.GetFileName(entryPath) == talnoNexInfoFileName.ToLower())
                                    {
                                        Directory.CreateDirectory(ApplicationPath + qualeTixTemp);
                                        entry.WriteToFile(ApplicationPath + qualeTixTemp + talnoNexInfoFileName, new ExtractionOptions { Overwrite = true });
                                    }
                                    else if (currExt == ".jpg" && jpgFile == "")
                                    {
                                        string fileName = Path.GetFileName(entryPath).ToLower();
                                        if (fileName.Contains("_splash_"))
                                        {
                                            // As in DoWorkNew, the first "_splash_" .jpg is kept
                                            // under a file-time prefix in talnoNexArchiveTemp.
                                            string newFileName = DateTime.Now.ToFileTime().ToString();
                                            Directory.CreateDirectory(ApplicationPath + talnoNexArchiveTemp + @"\");
                                            entry.WriteToFile(ApplicationPath + talnoNexArchiveTemp + @"\" + newFileName + fileName, new ExtractionOptions { Overwrite = true });
                                            jpgFile = ApplicationPath + talnoNexArchiveTemp + @"\" + newFileName + fileName;
                                        }
                                    }
                                }

                            }
                            archive.Dispose();

                            // With no detected name, the archive is skipped without copying
                            // anything.
                            if (skinDir == "")
                            {
                                Msg("1.请确认此文件为游戏皮肤文件" + System.Environment.NewLine + "2.此皮肤已过期", "皮肤提取错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                continue;
                            }

                            //生成皮肤压缩包（x文件目录，x皮肤预览，x皮肤入场）
                            {
                                DateTime dtnow = DateTime.Now;
                                string dtstr = dtnow.ToFileTime().ToString();
                                // The naming scheme matches DoWorkNew, so preview, splash and
                                // package share one pccZip + skinDir + "_" + file-time stem.
                                string zipFile = pccZip + skinDir + "_" + dtstr + ".zip";
                                string newZipPath = ApplicationPath + qualeTixPath + zipFile;

                                if (File.Exists(newZipPath))
                                {
                                    File.Delete(newZipPath);
                                }

                                {
                                    if (smallPicFile != "")
                                    {
                                        File.Copy(smallPicFile, ApplicationPath + talnoNexPreviewPath + pccZip + skinDir + "_" + dtstr + ".dds", true);
                                    }
                                    if (jpgFile != "")
                                    {
                                        File.Copy(jpgFile, ApplicationPath + talnoNexSplashPath + pccZip + skinDir + "_" + dtstr + ".jpg", true);
                                    }
                                }
                                // The source archive is copied unchanged as the stored package,
                                // overwriting any file with the same name.
                                File.Copy(filePaths[i], newZipPath, true);

                                string iniSkinName = Path.GetFileNameWithoutExtension(filePaths[i]);
                                string iniSkinAuthor = "未知";
                                // The default description warns that this is a manually loaded
                                // package and may not display correctly; an info file's
                                // description replaces it.
                                string iniSkinInfo = "此为手动加载包，可能显示不正常，请注意！";
                                if (File.Exists(ApplicationPath + qualeTixTemp + talnoNexInfoFileName))
                                {
                                    Dictionary<string, string> infoValues = ini.Read(ApplicationPath + qualeTixTemp + talnoNexInfoFileName);
                                    if (infoValues.ContainsKey("皮肤名称"))
                                    {
                                        iniSkinName = infoValues["皮肤名称"];
                                    }
                                    if (infoValues.ContainsKey("皮肤作者"))
                                    {
                                        iniSkinAuthor = infoValues["皮肤作者"];
                                    }
                                    if (infoValues.ContainsKey("皮肤说明"))
                                    {
                                        iniSkinInfo = infoValues["皮肤说明"];
                                    }
                                }

                                // As in DoWorkNew, the row only carries the values for the
                                // parameterised INSERT; the list is refreshed on completion.
                                DataRow row = dataSet1.Tables[talnoNexCustomTableName].NewRow();

                                row["Icon"] = GetChampIcon(skinDir);
                                row["SkinName"] = iniSkinName;
                                row["Author"] = iniSkinAuthor;
                                row["Champion"] = skinDir;
                                row["InstallDate"] = "未挂载";
                                row["AddDate"] = DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分");
                                row["zipFileName"] = zipFile;
                                row["Info"] = iniSkinInfo;

                                {

                                    try
                                    {
                                        SQLiteConnection cn = new SQLiteConnection(DBConnString);
                                        cn.Open();
                                        SQLiteCommand sqlcmd = new SQLiteCommand(cn);
                                        string sqlstr = "INSERT INTO " + talnoNexCustomTableName + " (Icon, SkinName, Author, Champion, InstallDate, AddDate, zipFileName, Info) VALUES(@Icon, @SkinName, @Author, @Champion, @InstallDate, @AddDate, @zipFileName, @Info);";
                                        sqlcmd.CommandText = sqlstr;
                                        sqlcmd.Parameters.AddWithValue("@Icon", row["Icon"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@SkinName", row["SkinName"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Author", row["Author"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Champion", row["Champion"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@InstallDate", row["InstallDate"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@AddDate", row["AddDate"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@zipFileName", row["zipFileName"].ToString());
                                        sqlcmd.Parameters.AddWithValue("@Info", row["Info"].ToString());
                                        sqlcmd.ExecuteNonQuery();
                                        cn.Close();
                                        cn.Dispose();

                                    }
                                    catch (Exception err)
                                    {
                                        Msg(err.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                    }

                                    // This summary gives no usage counts, because this variant
                                    // does not track them.
                                    if (Program.IfMsgImport == "1")
                                    {
                                        Msg(Path.GetFileNameWithoutExtension(filePaths[i]) + " 皮肤手动加载完毕！", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                                    }
                                }
                            }
                            backgroundWorker1.ReportProgress(-1);
                        }
                        catch (Exception errr)
                        {
                            // Unlike DoWorkNew, this message includes the exception text; the
                            // batch then continues with the next path.
                            Msg("压缩包错误，请确认文件完整\r\n" + errr.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                            continue;
                        }
                    }
                    else
                    {
                        Msg("本程序目前仅支持zip、rar标准格式皮肤，请重新检查压缩包", "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                    }

                }
                // Set only after every path has been handled without the early return.
                isFinishDrop = true;
            }
            catch (Exception)
            {
                Msg("1.请确认使用的是完整版的FrameWork .Net 2.0" + System.Environment.NewLine + "2.拖入的压缩包不是皮肤文件或错误", "皮肤加载错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// Decodes the worker's progress protocol. A positive value becomes the bar maximum (the
        /// entry count), -1 resets the value to zero, and 0 advances one step. Each archive's main
        /// pass sends one 0 per entry after setting the maximum to the entry count, so the value
        /// stays within range.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage != 0 && e.ProgressPercentage != -1)
            {
                this.progressBar1.Maximum = e.ProgressPercentage;
            }
            else if (e.ProgressPercentage == -1)
            {
                this.progressBar1.Value = 0;
            }
            else
            {
                this.progressBar1.Value += 1;
            }
        }

        /// <summary>
        /// Runs on the UI thread after either DoWork variant. It deletes zipContentsDir, the temp
        /// folder and talnoNexArchiveTemp in turn; each failure shows TipsFileErr without stopping
        /// the remaining steps. It then re-enables the controls, hides and resets the bar, restores
        /// the drop label and reloads the list through RefreshDB.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Directory.Exists(ApplicationPath + zipContentsDir))
            {
                try
                {
                    Directory.Delete(ApplicationPath + zipContentsDir, true);
                }
                catch (Exception)
                {
                    Msg(TipsFileErr, "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                }
            }
            if (!DelTempFolder())
            {
                Msg(TipsFileErr, "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
            if (Directory.Exists(ApplicationPath + talnoNexArchiveTemp))
            {
                try
                {
                    Directory.Delete(ApplicationPath + talnoNexArchiveTemp, true);
                }
                catch (Exception)
                {
                    Msg(TipsFileErr, "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                }
            }

            ChangeControlsStatus(true);
            progressBar1.Visible = false;
            progressBar1.Value = 0;
            labelDropText.Text = "请将皮肤压缩包拖拽到此（zip、rar格式）";
            RefreshDB();
            // isFinishDrop is still false when the worker returned early or threw outside the
            // per-archive handling, so the load error is reported here as well.
            if (!isFinishDrop)
            {
                Msg("1.请确认使用的是完整版的FrameWork .Net 2.0" + System.Environment.NewLine + "2.拖入的压缩包不是皮肤文件或错误", "皮肤加载错误", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// The drop handler starts an import only when ExtractZipContents returns true; otherwise
        /// it shows TipsFileErr and does nothing else. It shows the bar with a placeholder maximum
        /// of 1 until the worker reports the real entry count, and disables controls until
        /// RunWorkerCompleted.
        /// </summary>
        private void panelDropSkin_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (ExtractZipContents())
                {
                    string[] fileArr = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                    progressBar1.Visible = true;
                    progressBar1.Maximum = 1;

                    ChangeControlsStatus(false);
                    labelDropText.Text = "正在提取皮肤，请稍候...";
                    // Cleared before the worker starts, so only a batch that reaches its end can
                    // set it back to true.
                    isFinishDrop = false;
                    backgroundWorker1.RunWorkerAsync(fileArr);
                }
                else
                {
                    Msg(TipsFileErr, "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
                }

            }
            catch (Exception err)
            {
                Msg(err.ToString(), "", MessageBoxButtons.OK, ContentAlignment.MiddleCenter);
            }
        }

        //单英雄获得名称
        public string GetChampNameFromFilePath(string filePath)
        {
            // Returns "" unless isMainModel accepts the path for "characters". Otherwise the first
            // folder name after "characters\" wins. Example: "data\characters\foo\foo.skn" →
            // "foo". The pattern uses backslashes, so callers pass paths already converted from
            // "/".
            string champName = "";

            if (isMainModel(filePath, "characters"))
            {
                string pattern = @"characters\\(\w*)\\";
                MatchCollection match = Regex.Matches(filePath, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
                if (match.Count > 0)
                {
                    champName = match[0].Groups[1].ToString();
                    return champName;
                }

                // When no characters folder is captured, known path fragments map to fixed names:
                // "2dlevelminimap" → "Map", "loadingscreen" → "LoadScreen".
                if (filePath.ToLower().Contains("2dlevelminimap"))
                {
                    champName = "Map";
                    return champName;
                }

                if (filePath.ToLower().Contains("loadingscreen"))
                {
                    champName = "LoadScreen";
                    return champName;
                }

                // The lookup list is rebuilt on every call. The first entry whose FileName occurs
                // in the lowercased path supplies the name, so FileName values can only match in
                // lowercase.
                champNameOthers temp = new champNameOthers();
                temp.MakeChampNameOthersList();
                foreach (champNameOthersDetail tempOthers in temp.List)
                {
                    if (filePath.ToLower().Contains(tempOthers.FileName))
                    {
                        champName = tempOthers.Type;
                        return champName;
                    }
                }
            }
            return champName;
        }

        public bool ifParticlesFromFilePath(string filePath)
        {
            string pattern = @"^(game\\)?(data\\)?(shared\\)?particles\\" + Regex.Escape(Path.GetFileName(filePath)) + ".*$";

            MatchCollection match = Regex.Matches(filePath, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
            if (match.Count > 0)
            {
                return true;
            }

            if (filePath.ToLower().Contains("particles"))
            {
                return true;
            }

            return false;
        }

    }
}

/*
 * Checks how skin packages come into the manager. Each test builds a temporary Workspace and
 * starts the form. It then feeds in archives, either by Drop or by calling the private
 * AddSkinFiles with a chosen background worker handler. Finally it checks the rows of w.Table, the
 * files written under w.Root and the texts collected by Dialogs. AkaliPackage supplies a common
 * package of two character textures and a root-level splash image, and tests can add extra entries
 * to it. Every test calls Start before its first import, and using blocks dispose the Workspace
 * and Dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace qualeTix.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Builds a zip called name with the akali texture, the loading-screen texture (Dds 8x8)
        /// and a splash image at the archive root, with any extra entries appended after them by
        /// Concat. It returns the path from w.Package, which callers pass to Drop or AddSkinFiles.
        /// </summary>
        static string AkaliPackage(Workspace w, string name, params Tuple<string, byte[]>[] more)
        {
            return w.Package(name, new[] {
                Workspace.Entry("data/characters/akali/akali.dds", Workspace.Dds(4, 4)),
                Workspace.Entry("data/characters/akali/AkaliLoadScreen.dds", Workspace.Dds(8, 8)),
                Workspace.Entry("akali_splash_5.jpg", "jpg") }.Concat(more).ToArray());
        }

        [Fact]
        public void DropAddsARowWithTheFilesUnderTheirGamePaths()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                // The archive name without its extension becomes the skin name: 红色阿卡丽.zip gives
                // the SkinName 红色阿卡丽.
                w.Drop(AkaliPackage(w, "红色阿卡丽.zip"));

                DataRow row = w.Table.Rows.Cast<DataRow>().Single();
                Assert.Equal("akali", row["Champion"]);
                Assert.Equal("红色阿卡丽", row["SkinName"]);
                // A package with no info file gets the placeholder author and the unmounted
                // install marker.
                Assert.Equal("未知", row["Author"]);
                Assert.Equal("未挂载", row["InstallDate"]);
                string zip = row["zipFileName"].ToString();
                // The stored zip keeps only the game files, renamed to the listed casing
                // (data/characters/akali becomes DATA/Characters/Akali), and the splash entry is
                // left out. The ordinal sort fixes the expected order, because after the common
                // prefix 'A' (65) comes before 'a' (97).
                Assert.Equal(new[] { "DATA/Characters/Akali/AkaliLoadScreen.dds", "DATA/Characters/Akali/akali.dds" },
                             Workspace.ZipNames(w.Root + "Skins/" + zip).OrderBy(n => n, StringComparer.Ordinal));
                // The preview and the splash are stored under the zip's base name, so all three
                // files share one key.
                Assert.True(File.Exists(w.Root + "Preview/" + Path.GetFileNameWithoutExtension(zip) + ".dds"));
                Assert.True(File.Exists(w.Root + "Splash/" + Path.GetFileNameWithoutExtension(zip) + ".jpg"));
                // An empty All means the import raised no dialog at all.
                Assert.Equal("", dialogs.All);
            }
        }

        [Fact]
        public void ManualAddKeepsThePackageAsItIsThenDropIsBackToNormal()
        {
            using (Workspace w = new Workspace())
            using (new Dialogs())
            {
                w.Start();
                string package = AkaliPackage(w, "manual.zip");
                // Binds the form's private manual-import handler, so AddSkinFiles runs that worker
                // instead of the normal one.
                DoWorkEventHandler manual = (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), w.Form, "backgroundWorker1_DoWorkManual");
                w.Call("AddSkinFiles", new[] { package }, manual);
                // AddSkinFiles starts background work, so the test waits for it to finish before
                // the next drop.
                w.WaitForImport();
                w.Drop(AkaliPackage(w, "dropped.zip"));

                DataRow manualRow = w.Table.Select("SkinName = 'manual'").Single();
                Assert.Equal("此为手动加载包，可能显示不正常，请注意！", manualRow["Info"]);
                // Byte equality shows the manual path stores the package unchanged instead of
                // rebuilding it with game paths.
                Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(w.Root + "Skins/" + manualRow["zipFileName"]));
                // The later drop gets the ordinary info text, so the manual import does not carry
                // over to normal imports.
                Assert.Equal("无", w.Table.Select("SkinName = 'dropped'").Single()["Info"]);
            }
        }

        [Fact]
        public void AMenuImportWhileOneRunsIsRefusedAndTheNextImportRunsOnce()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                Func<string, DoWorkEventHandler> work = name => (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), w.Form, name);
                // The first import is still running when the second one starts. BackgroundWorker
                // refuses a busy start, and the InvalidOperationException text ends up in a dialog
                // instead of escaping the test.
                w.Call("AddSkinFiles", new[] { AkaliPackage(w, "first.zip") }, work("backgroundWorker1_DoWorkNew"));
                w.Call("AddSkinFiles", new[] { AkaliPackage(w, "busy.zip") }, work("backgroundWorker1_DoWorkManual"));
                Assert.Contains("InvalidOperationException", dialogs.All);
                w.WaitForImport();
                w.Call("AddSkinFiles", new[] { AkaliPackage(w, "next.zip") }, work("backgroundWorker1_DoWorkNew"));
                w.WaitForImport();

                // Exactly one "next" row, and one stored zip per row, show that the refused import
                // left nothing behind and that the third import ran once.
                Assert.Single(w.Table.Select("SkinName = 'next'"));
                Assert.Equal(w.Table.Rows.Count, Directory.GetFiles(w.Root + "Skins").Length);
            }
        }

        [Fact]
        public void InfoFileGivesNameAuthorAndInfo()
        {
            using (Workspace w = new Workspace())
            using (new Dialogs())
            {
                w.Start();
                // The info file holds key=value lines. Its three keys override the skin name,
                // author and info, so the zip name "a" no longer shows.
                w.Drop(AkaliPackage(w, "a.zip", Workspace.Entry("qualeTixInfo.txt", "皮肤名称=星空阿卡丽\n皮肤作者=小明\n皮肤说明=蓝色星空")));

                DataRow row = w.Table.Rows.Cast<DataRow>().Single();
                Assert.Equal("星空阿卡丽", row["SkinName"]);
                Assert.Equal("小明", row["Author"]);
                Assert.Equal("蓝色星空", row["Info"]);
            }
        }

        [Fact]
        public void APackageOutsideTheCharactersIsNamedByItsGameFolder()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                // The path has no characters folder, so the champion column takes the folder that
                // holds the file: data/menu/cursors gives Cursors.
                w.Drop(w.Package("cursor.zip", Workspace.Entry("data/menu/cursors/hand1.tga", "tga")));
                Assert.Equal("Cursors", w.Table.Rows.Cast<DataRow>().Single()["Champion"]);
                Assert.Equal("", dialogs.All);
            }
        }

        [Fact]
        public void FilesThatAreNoSkinPackageAddNoRow()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                File.WriteAllText(w.Root + "notes.txt", "text");
                // A plain text file and a zip with no game files are both rejected, each with its
                // own message, and no row is added.
                w.Drop(w.Root + "notes.txt", w.Package("nothing.zip", Workspace.Entry("readme.doc", "doc")));

                Assert.Empty(w.Table.Rows);
                Assert.Contains("本程序目前仅支持zip、rar标准格式皮肤", dialogs.All);
                Assert.Contains("请确认此文件为游戏皮肤文件", dialogs.All);
            }
        }

        [Fact]
        public void GamePathIsFoundFromTheZipContentsListsThenFromData()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                // ExtractZipContents has to succeed first, because it provides the lists under
                // ZipContents that the lookups read.
                Assert.True((bool)w.Call("ExtractZipContents"));
                // Converts the result to backslashes with no trailing one, so results written with
                // either separator compare equal.
                Func<string, string, string> find = (file, champ) =>
                    ((string)w.Call("GetFilePathFromZipContents", file, champ, false)).Replace('/', '\\').TrimEnd('\\');

                // A path that already sits inside the package resolves through its data/characters
                // part to the listed casing.
                Assert.Equal(@"DATA\Characters\Akali", find(@"mod\data\characters\akali\akali.skn", "akali"));
                Assert.Equal(@"DATA\Characters\Akali", find("akaliloadscreen.dds", "akali"));
                // For ashe.dds the answer keeps the lower-case data\characters\ashe form, unlike
                // the listed akali.
                Assert.Equal(@"data\characters\ashe", find("ashe.dds", "ashe"));
                // With no match and no character name, the lookup returns the marker 错误 instead of
                // throwing.
                Assert.Equal("错误", find("unknown.dds", ""));

                // the lists stay closed after a lookup; a list without the file (Characters.txt, read first
                // here), then one naming it for two characters
                File.AppendAllText(w.Root + "ZipContents/Characters.txt", "DATA\\Characters\\Ashe\\Ashe.skn\r\n");
                File.WriteAllText(w.Root + "ZipContents/Ahri.txt", "DATA\\Characters\\Ahri\\glow.dds\r\nDATA\\Characters\\Akali\\glow.dds\r\n");
                // glow.dds is listed under both Ahri and Akali, and the character argument picks
                // the Akali line.
                Assert.Equal(@"DATA\Characters\Akali", find("glow.dds", "akali"));
                Assert.Equal("", dialogs.All);
            }
        }
    }
}

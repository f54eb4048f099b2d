/*
 * Checks mounting, unmounting, deleting, exporting and the menu tools against a fake game folder
 * at w.Game. WithSkins imports two Akali skins and a lobby package. Zip, State and ClientZips read
 * a row's stored zip, its install marker, and the non-empty lines of Game/ClientZips.txt, where a
 * mounted zip gets listed. Dialogs answers message boxes with the reply it is given, so each test
 * decides whether confirmations are accepted. Tests pick rows with w.Select before invoking a
 * button handler by name with w.Click, because the handlers act on the current selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace qualeTix.Tests
{
    public class MountTests
    {
        /// <summary>Starts the manager and imports Akali skins "a" and "b" and a Lobby package.</summary>
        static Workspace WithSkins(string ini = "")
        {
            Workspace w = new Workspace(ini);
            w.Start();
            foreach (string name in new[] { "a", "b" })
                w.Drop(w.Package(name + ".zip", Workspace.Entry("data/characters/akali/akali.dds", Workspace.Dds(4, 4)),
                                 Workspace.Entry("data/characters/akali/akaliloadscreen.dds", Workspace.Dds(8, 8)),
                                 Workspace.Entry("akali_splash_" + name + ".jpg", "splash " + name)));
            w.Drop(w.Package("lobby.zip", Workspace.Entry("air/mod/chrome/themes/parchment/chromeassets.swf", "new chrome")));
            return w;
        }

        /// <summary>
        /// Finds the row by SkinName through DataTable.Select. Single throws when the name matches
        /// no row or more than one.
        /// </summary>
        static string Zip(Workspace w, string skin) { return w.Table.Select("SkinName = '" + skin + "'").Single()["zipFileName"].ToString(); }

        static string State(Workspace w, string skin) { return w.Table.Select("SkinName = '" + skin + "'").Single()["InstallDate"].ToString(); }

        /// <summary>
        /// Blank lines are dropped, so a trailing empty line does not change the counts.
        /// </summary>
        static string[] ClientZips(Workspace w) { return File.ReadAllLines(w.Game + "Game/ClientZips.txt").Where(l => l != "").ToArray(); }

        [Fact]
        public void MountCopiesTheZipListsItAndPutsPreviewAndSplashIntoAir()
        {
            using (Workspace w = WithSkins())
            using (Dialogs dialogs = new Dialogs("是"))
            {
                w.Select("a");
                w.Click("buttonInstall_Click");

                string zip = Zip(w, "a");
                // Mounting copies the stored zip into Game/qualeTixs and appends its relative path
                // after the two base entries.
                Assert.True(File.Exists(w.Game + "Game/qualeTixs/" + zip));
                Assert.Equal(new[] { "Characters.zip", "CharacterSkins.zip", @"qualeTixs\" + zip }, ClientZips(w));
                Assert.NotEqual("未挂载", State(w, "a"));
                // The original Air portrait is kept under a ccBackup name before it is replaced.
                Assert.Equal("original", w.Read("Air/assets/images/champions/akali_ccBackup.jpg"));
                // The mounted portrait is written at 308 by 560, not at the 8x8 size of the source
                // texture.
                using (Bitmap preview = new Bitmap(w.Game + "Air/assets/images/champions/akali_0.jpg"))
                    Assert.Equal(new Size(308, 560), preview.Size);
                Assert.Equal("splash a", w.Read("Air/assets/images/champions/akali_splash_0.jpg"));
                Assert.Equal("original", w.Read("Air/assets/images/champions/akali_splash_ccBackup.jpg"));

                w.Select("b");
                w.Click("buttonInstall_Click");
                // Mounting b for the same character first asks about the already mounted a, naming
                // it. The reply 是 accepts, so b is mounted too.
                Assert.Contains("发现此英雄已经存在挂载中的皮肤：【a】", dialogs.All);
                Assert.NotEqual("未挂载", State(w, "b"));

                w.Select("lobby");
                w.Click("buttonInstall_Click");
                // The lobby package writes straight into the game's Air folder, and the original
                // is kept under GameBackup/Lobby in the manager's root.
                Assert.Equal("new chrome", w.Read("Air/mod/chrome/themes/parchment/chromeassets.swf"));
                Assert.Equal("original", File.ReadAllText(w.Root + "GameBackup/Lobby/Air/mod/chrome/themes/parchment/chromeassets.swf"));
                Assert.NotEqual("未挂载", State(w, "lobby"));
            }
        }

        [Fact]
        public void DecliningTheSecondSkinOfACharacterLeavesItUnmounted()
        {
            using (Workspace w = WithSkins())
            using (new Dialogs("否"))
            {
                w.Select("a");
                w.Click("buttonInstall_Click");
                w.Select("b");
                w.Click("buttonInstall_Click");
                // Answering 否 leaves b unmounted, and the list stays at the two base lines plus
                // a's line.
                Assert.Equal("未挂载", State(w, "b"));
                Assert.Equal(3, ClientZips(w).Length);
            }
        }

        [Fact]
        public void UnmountRemovesTheZipAndItsLineAndRestoresAir()
        {
            using (Workspace w = WithSkins())
            using (new Dialogs("是"))
            {
                w.Select("a", "b");
                w.Click("buttonInstall_Click");
                // With two skins mounted the list has four lines. ClientZips.txt.bak holds the
                // list as it was before any mount.
                Assert.Equal(4, ClientZips(w).Length);
                Assert.Equal("Characters.zip\r\nCharacterSkins.zip\r\n", File.ReadAllText(w.Game + "Game/ClientZips.txt.bak"));

                w.Select("a");
                w.Click("buttonUnInstall_Click");
                // Unmounting a removes only its line and its copied zip.
                Assert.Equal(new[] { "Characters.zip", "CharacterSkins.zip", @"qualeTixs\" + Zip(w, "b") }, ClientZips(w));
                Assert.False(File.Exists(w.Game + "Game/qualeTixs/" + Zip(w, "a")));
                Assert.Equal("未挂载", State(w, "a"));
                // The Air portrait is restored, and the unmount leaves the .bak file as it was.
                Assert.Equal("original", w.Read("Air/assets/images/champions/akali_0.jpg"));
                Assert.Equal("Characters.zip\r\nCharacterSkins.zip\r\n", File.ReadAllText(w.Game + "Game/ClientZips.txt.bak"));
            }
        }

        [Fact]
        public void AMissingZipIsNeitherMountedNorUnmounted()
        {
            using (Workspace w = WithSkins())
            using (Dialogs dialogs = new Dialogs())
            {
                // With the stored zip gone, the mount fails with a message and writes nothing, so
                // the list keeps only its two base lines.
                File.Delete(w.Root + "Skins/" + Zip(w, "a"));
                w.Select("a");
                w.Click("buttonInstall_Click");
                Assert.Contains("皮肤文件丢失，挂载失败", dialogs.All);
                Assert.Equal("未挂载", State(w, "a"));
                Assert.Equal(2, ClientZips(w).Length);

                w.Select("b");
                w.Click("buttonInstall_Click");
                // Removing b's stored zip after it was mounted makes the unmount fail as well: the
                // row stays mounted and its list line stays.
                File.Delete(w.Root + "Skins/" + Zip(w, "b"));
                w.Select("b");
                w.Click("buttonUnInstall_Click");
                Assert.Contains("皮肤 b 卸载失败", dialogs.All);
                Assert.NotEqual("未挂载", State(w, "b"));
                Assert.Contains(@"qualeTixs\" + Zip(w, "b"), ClientZips(w));
            }
        }

        [Fact]
        public void DeleteUnmountsAndRemovesFilesAndRowAskingWhenSet()
        {
            using (Workspace w = WithSkins())
            using (Dialogs dialogs = new Dialogs("否"))
            {
                string zip = Zip(w, "a");
                w.Select("a");
                w.Click("buttonInstall_Click");
                // IfMsgDelete "1" asks before deleting, and the 否 reply cancels, so the row
                // remains.
                Program.IfMsgDelete = "1";
                w.Click("buttonDelete_Click");
                Assert.Contains("确定要删除 a 皮肤吗？", dialogs.All);
                Assert.Single(w.Table.Select("SkinName = 'a'"));

                // With "0" the delete runs without asking. It unmounts the skin and removes the
                // row, the stored zip and the preview, and the list falls back to two lines.
                Program.IfMsgDelete = "0";
                w.Select("a");
                w.Click("buttonDelete_Click");
                Assert.Empty(w.Table.Select("SkinName = 'a'"));
                Assert.False(File.Exists(w.Root + "Skins/" + zip));
                Assert.False(File.Exists(w.Root + "Preview/" + Path.GetFileNameWithoutExtension(zip) + ".dds"));
                Assert.Equal(2, ClientZips(w).Length);
            }
        }

        [Fact]
        public void EditedNamesAreSaved()
        {
            using (Workspace w = WithSkins())
            using (Dialogs dialogs = new Dialogs())
            {
                // Editing a cell shows the save button. Because RefreshDB reloads after the save,
                // the new author proves the value was written and not just held in the grid.
                w.Grid.Rows[0].Cells["ColumnAuthor"].Value = "新作者";
                Assert.True(Ui.Field<System.Windows.Forms.Button>(w.Form, "buttonSave").Visible);
                w.Click("buttonSave_Click");
                w.Call("RefreshDB");
                Assert.Equal("新作者", w.Table.Rows[0]["Author"]);
                Assert.Contains("数据保存完毕", dialogs.All);
            }
        }

        [Fact]
        public void ExportWritesTheFilesInfoAndSplash()
        {
            using (Workspace w = WithSkins())
            using (new Dialogs())
            {
                w.Select("a");
                w.Click("buttonExport_Click");
                // The export name is the skin name followed by a fixed suffix.
                string export = w.Root + "Export/a-cc英雄联盟皮肤管理器导出皮肤文件.zip";
                // The export holds the game files, the splash renamed to akali_splash_0.jpg, and a
                // generated qualeTixInfo.txt.
                Assert.Equal(new[] { "DATA/Characters/Akali/akali.dds", "DATA/Characters/Akali/akaliloadscreen.dds", "akali_splash_0.jpg", "qualeTixInfo.txt" },
                             Workspace.ZipNames(export).OrderBy(n => n, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void ExportTakesFilesWhoseFoldersDifferInCase()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                // The game already has this file in upper-case folders before Start.
                w.Write("Game/DATA/Characters/Draven/Draven_Axe.dds", "dds");
                w.Start();
                w.Drop(w.Package("斧头德莱文.zip", Workspace.Entry("DATA/Characters/Draven/Draven.dds", Workspace.Dds(4, 4)),
                                 Workspace.Entry("DATA/Characters/Draven/Draven_Axe.dds", Workspace.Dds(8, 8))));
                // After import the two entries sit in folders that differ only in case, and the
                // export has to pick up both of them.
                Assert.Equal(new[] { "DATA/Characters/Draven/Draven.dds", "data/characters/draven/Draven_Axe.dds" },
                             Workspace.ZipNames(w.Root + "Skins/" + Zip(w, "斧头德莱文")).OrderBy(n => n, StringComparer.Ordinal));
                w.Select("斧头德莱文");
                w.Click("buttonExport_Click");

                // Only file names are compared, so the folder case inside the export does not
                // affect the result.
                Assert.Equal(new[] { "Draven.dds", "Draven_Axe.dds", "qualeTixInfo.txt" },
                             Workspace.ZipNames(w.Root + "Export/斧头德莱文-cc英雄联盟皮肤管理器导出皮肤文件.zip").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                // The completion message is the only dialog shown.
                Assert.Equal("皮肤导出完毕\n", dialogs.All);
            }
        }

        [Fact]
        public void AGameFolderChosenFromTheMenuIsWhereTheLobbyMounts()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs("是"))
            {
                w.Start();
                w.Drop(w.Package("lobby.zip", Workspace.Entry("air/mod/chrome/themes/parchment/chromeassets.swf", "new chrome")));
                // Copies the whole game folder to other/ and gives that copy its own lobby file.
                // The copy is then chosen as the game path through the menu's folder dialog.
                string other = w.Root + "other/";
                foreach (string file in Directory.GetFiles(w.Game, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(other + file.Substring(w.Game.Length)));
                    File.Copy(file, other + file.Substring(w.Game.Length));
                }
                File.WriteAllText(other + "Air/mod/chrome/themes/parchment/chromeassets.swf", "original other");
                dialogs.Other = Dialogs.Folder(other.TrimEnd('/'));
                w.Click("setupGamePathToolStripMenuItem_Click");
                w.Select("lobby");
                w.Click("buttonInstall_Click");

                // The mount lands in the chosen copy, the first game folder is untouched, and the
                // backup holds the copy's original file.
                Assert.Equal("new chrome", File.ReadAllText(other + "Air/mod/chrome/themes/parchment/chromeassets.swf"));
                Assert.Equal("original", w.Read("Air/mod/chrome/themes/parchment/chromeassets.swf"));
                Assert.Equal("original other", File.ReadAllText(w.Root + "GameBackup/Lobby/Air/mod/chrome/themes/parchment/chromeassets.swf"));
            }
        }

        [Fact]
        public void BackUpKeepsEveryCopyOfTheDatabase()
        {
            using (Workspace w = WithSkins())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Click("BackUPToolStripMenuItem_Click");
                // The 5 ms pause separates the two backups. The assert then expects two files,
                // each byte-equal to qualeTixs.db.
                System.Threading.Thread.Sleep(5);
                w.Click("BackUPToolStripMenuItem_Click");
                string[] copies = Directory.GetFiles(w.Root + "皮肤数据备份");
                Assert.Equal(2, copies.Length);
                Assert.All(copies, c => Assert.Equal(File.ReadAllBytes(w.Root + "qualeTixs.db"), File.ReadAllBytes(c)));
                Assert.Contains("皮肤数据已备份到", dialogs.All);
            }
        }

        [Fact]
        public void RepairRewritesClientZipsAndMarksEveryRowUnmounted()
        {
            using (Workspace w = WithSkins())
            using (new Dialogs("是"))
            {
                w.Select("a", "b");
                w.Click("buttonInstall_Click");
                // A stray ][cc_ file in Game/DATA, which the repair removes, as the last assert
                // checks.
                w.Write("Game/DATA/][cc_old.zip", "old");
                w.Click("RepairClientZipsToolStripMenuItem_Click");

                // No server is set up here, so the repair writes a list of 30 lines that includes
                // Characters.zip. It also marks every row unmounted and removes the qualeTixs
                // folder.
                Assert.Equal(30, ClientZips(w).Length);
                Assert.Contains("Characters.zip", ClientZips(w));
                Assert.All(w.Table.Rows.Cast<DataRow>(), r => Assert.Equal("未挂载", r["InstallDate"]));
                Assert.False(Directory.Exists(w.Game + "Game/qualeTixs"));
                Assert.False(File.Exists(w.Game + "Game/DATA/][cc_old.zip"));
            }
        }

        [Fact]
        public void CloseGoesToTheTrayWhichRestoresAndItsExitClosesAndWritesTheIni()
        {
            using (Workspace w = new Workspace())
            {
                w.Start();
                // Closing hides the form from the taskbar instead of exiting, and a click on the
                // tray icon brings it back at normal size.
                w.Click("panelFormClose_Click");
                Assert.False(w.Form.ShowInTaskbar);
                w.Click("notifyIcon1_Click");
                Assert.True(w.Form.ShowInTaskbar);
                Assert.Equal(System.Windows.Forms.FormWindowState.Normal, w.Form.WindowState);

                // Exiting through the tray menu disposes the form and writes the ini again, so the
                // deleted file comes back holding the game path.
                File.Delete(w.Root + Program.iniFile);
                w.Click("ExitToolStripMenuItem_Click");
                Assert.True(w.Form.IsDisposed);
                Assert.Equal(w.Game, qualeTix.ini.Read(w.Root + Program.iniFile)["path"]);
            }
        }
    }
}

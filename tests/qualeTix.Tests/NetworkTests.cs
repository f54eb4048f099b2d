/*
 * Checks the parts that talk to the program's server: rotating tips, the update check and its
 * dialog, the served copy of ClientZips.txt, and the separate updater form. A WebServer or
 * ChunkedServer is handed to the Workspace as its proxy, so requests for the example hosts get the
 * bodies set up in the test. Tests without a server check the offline behaviour. Serve can replace
 * a file between clicks, so a single workspace can see an older and then a newer version.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using qualeTixUpdater;
using Xunit;

namespace qualeTix.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Runs one tick of the tips timer by hand and returns the status label text afterwards.
        /// </summary>
        static string Tip(Workspace w)
        {
            w.Call("timerTips_Tick", w.Form, EventArgs.Empty);
            return Ui.Field<ToolStripStatusLabel>(w.Form, "toolStripStatusLabelTips").Text;
        }

        [Fact]
        public void TipsFromTheServerTurnInTheStatusBar()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            using (Workspace w = new Workspace(proxy: web.Proxy))
            {
                web.Serve("skinmanager.example/Tips.txt", "提示一\r\n提示二\r\n提示三\r\n");
                w.Start();
                // Each tick shows the next line of Tips.txt, and after the third line it starts
                // again at the first.
                Assert.Equal(new[] { "提示一", "提示二", "提示三", "提示一" }, new[] { Tip(w), Tip(w), Tip(w), Tip(w) });
            }
        }

        [Fact]
        public void WithoutTipsTheStatusBarStaysAsItIs()
        {
            using (Workspace w = new Workspace())
            {
                w.Start();
                // With no tips served, the label stays empty.
                Assert.Equal("", Tip(w));
            }
        }

        [Fact]
        public void ANewerVersionOpensTheUpdateDialogWithItsNotesAnOlderOneDoesNot()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            using (Workspace w = new Workspace(proxy: web.Proxy))
            using (Dialogs dialogs = new Dialogs())
            {
                // The served file's first line is the version, and 0.5 is older than this build,
                // so the button opens no dialog.
                web.Serve("skinmanager.example/UpDate.txt", "0.5\nhttp://downloads.example/new.zip\nhttp://skinmanager.example/\n旧版本\n");
                w.Start();
                w.Click("buttonUpdate_Click");
                Assert.Equal("", dialogs.All);

                // A newer version opens the update dialog, with the lines after the third shown as
                // notes. Line endings are normalised before the search so either joining matches.
                web.Serve("skinmanager.example/UpDate.txt", "9.9\nhttp://downloads.example/new.zip\nhttp://skinmanager.example/\n新功能一\n新功能二\n");
                w.Click("buttonUpdate_Click");
                Assert.Contains("新功能一\r\n新功能二", dialogs.All.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                Assert.Contains("更新自动支援程式", dialogs.All);
            }
            // The same check again, through a ChunkedServer and with AutoUpdate=0, so only the
            // button's check shows the notes.
            using (ChunkedServer chunked = new ChunkedServer(NewVersion))
            using (Workspace w = new Workspace("AutoUpdate=0\n", chunked.Proxy))
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                w.Click("buttonUpdate_Click");
                Assert.Contains("新功能一", dialogs.All);
            }
        }

        const string NewVersion = "9.9\nhttp://downloads.example/new.zip\nhttp://skinmanager.example/\n新功能一\n";

        /// <summary>
        /// Counts the dialogs that carry the notes. The lock guards Texts while another thread may
        /// still be adding to it.
        /// </summary>
        static int UpdateDialogs(Dialogs dialogs) { lock (dialogs.Texts) return dialogs.Texts.Count(t => t.Contains("新功能一")); }

        [Fact]
        public void TheCheckAtStartFollowsTheSettingWhileTheMenuAlwaysChecks()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            {
                web.Serve("skinmanager.example/UpDate.txt", NewVersion);
                foreach (string auto in new[] { "0", "1" })
                    using (Workspace w = new Workspace("AutoUpdate=" + auto + "\n", web.Proxy))
                    using (Dialogs dialogs = new Dialogs())
                    {
                        w.Start();
                        // AutoUpdate=1 adds one dialog at Start and 0 adds none. The button adds
                        // one more in both cases, giving 1 or 2.
                        Assert.Equal(auto == "1" ? 1 : 0, UpdateDialogs(dialogs));
                        w.Click("buttonUpdate_Click");
                        Assert.Equal(auto == "1" ? 2 : 1, UpdateDialogs(dialogs));
                    }
            }
        }

        [Fact]
        public void TheUpdateDialogsCloseButtonLeavesAWorkingManager()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            using (Workspace w = new Workspace(proxy: web.Proxy))
            using (Dialogs dialogs = new Dialogs())
            {
                web.Serve("skinmanager.example/UpDate.txt", NewVersion);
                w.Start();
                w.Click("buttonUpdate_Click");
                // Two dialogs appear: one from the check at Start, which the default empty ini
                // leaves on, and one from the button.
                Assert.Equal(2, UpdateDialogs(dialogs));
                // After both dialogs are closed, the form is still shown, still bound to its
                // table, and its menu button still opens the context menu.
                Assert.True(w.Form.Visible);
                Assert.Same(w.Table, w.Grid.DataSource);
                w.Click("buttonMenu_Click");
                Assert.True(Ui.Field<ContextMenuStrip>(w.Form, "contextMenuStrip1").Visible);
            }
        }

        [Fact]
        public void TheUpdateDialogsButtonsGiveYesAndNo()
        {
            foreach (string answer in new[] { "是", "否" })
                using (new Dialogs(answer))
                {
                    // The dialog is built directly with Yes/No buttons. The Dialogs reply presses
                    // one of them, and CYReturnButton reports which.
                    UpdateForm dialog = new UpdateForm("http://downloads.example/new.zip", "http://skinmanager.example/", "新功能", "", "", MessageBoxButtons.YesNo, ContentAlignment.MiddleLeft);
                    dialog.ShowDialog();
                    Assert.Equal(answer == "是" ? DialogResult.Yes : DialogResult.No, dialog.CYReturnButton);
                }
        }

        [Fact]
        public void RepairWritesTheListTheServerGives()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            using (Workspace w = new Workspace(proxy: web.Proxy))
            using (new Dialogs("是"))
            {
                // With a server, the repair writes the served list instead of the built-in one.
                web.Serve("downloads.example/ClientZips.txt", "Served1.zip\r\nServed2.zip\r\n");
                w.Start();
                w.Click("RepairClientZipsToolStripMenuItem_Click");
                Assert.Equal(new[] { "Served1.zip", "Served2.zip" }, File.ReadAllLines(w.Game + "Game/ClientZips.txt"));
            }
            // The same repair through a ChunkedServer body still yields the served line.
            using (ChunkedServer chunked = new ChunkedServer("Served1.zip\r\n"))
            using (Workspace w = new Workspace("AutoUpdate=0\n", chunked.Proxy))
            using (new Dialogs("是"))
            {
                w.Start();
                w.Click("RepairClientZipsToolStripMenuItem_Click");
                Assert.Equal(new[] { "Served1.zip" }, File.ReadAllLines(w.Game + "Game/ClientZips.txt"));
            }
        }

        [Fact]
        public void TheUpdaterOffersOnlyTheLinksItFoundAndAFailedDownloadCanBeTriedAgain()
        {
            using (WebServer web = new WebServer(Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/"))
            using (Workspace w = new Workspace(proxy: web.Proxy))
            {
                // The updater gets a single page address, and the private fields below stand for
                // one link found in the first slot.
                UpdateForm updater = new UpdateForm(new[] { "http://updates.example/download.html" });
                // the page's links, as its browser would have found them (Mono's WebBrowser loads no page)
                typeof(UpdateForm).GetField("isFinded", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(updater, true);
                typeof(UpdateForm).GetField("downloadURL1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(updater, "http://downloads.example/missing.zip");
                updater.Show();
                Label text = (Label)updater.Controls.Find("labelText", true)[0];
                Button[] buttons = new[] { "buttonUpdate1", "buttonUpdate2", "buttonUpdate3" }.Select(b => (Button)updater.Controls.Find(b, true)[0]).ToArray();
                // GetReady4DownLoad runs on its own thread while the test polls the label for up
                // to 10 seconds.
                new Thread(() => Ui.Call(updater, "GetReady4DownLoad")).Start();
                Assert.True(Ui.WaitFor(() => text.Text == "未偵測到任何更新", 10000));
                // Only the first of the three buttons is enabled, which matches the single link
                // that was set.
                Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.Enabled));

                // Clicking disables the button during the download. The missing file makes the
                // download fail, the label shows the retry message, and the button is enabled
                // again for another try.
                buttons[0].PerformClick();
                Assert.False(buttons[0].Enabled);
                Assert.True(Ui.WaitFor(() => text.Text == "連線錯誤5~30分鐘後重試" && buttons[0].Enabled));
                updater.Dispose();
            }
        }
    }
}

/*
 * Checks the settings dialog, the game launcher, the game-folder check, the Ctrl+wheel row height
 * and the first-start prompts. The tests drive private handlers by name and read the static
 * Program fields, which Program.ReadInI reloads from the ini file. A Dialogs created with an other
 * callback fills in and closes the forms that open during a click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace qualeTix.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsStoredByTheDialogReachTheIniAndComeBackWhileCancelKeepsThemOut()
        {
            using (Workspace w = new Workspace())
            {
                w.Start();
                using (new Dialogs(other: form =>
                {
                    // OK stores every field: three launcher paths, the third launcher choice, the
                    // second after-run choice and all the message checks.
                    TextBox[] files = Ui.Field<TextBox[]>(form, "textBoxRunFiles");
                    files[0].Text = "/games/client"; files[1].Text = "/games/box"; files[2].Text = "/games/tgp";
                    Ui.Field<RadioButton[]>(form, "radioRunAPP")[2].Checked = true;
                    Ui.Field<RadioButton[]>(form, "radioAfterRun")[1].Checked = true;
                    foreach (CheckBox check in Ui.Field<CheckBox[]>(form, "checkMsgs")) check.Checked = true;
                    Ui.Field<Button>(form, "buttonOK").PerformClick();
                }))
                    w.Click("SetupToolStripMenuItem_Click");
                // A second visit changes some values and then cancels, and the final assert shows
                // none of them were stored.
                using (new Dialogs(other: form =>
                {
                    Ui.Field<TextBox[]>(form, "textBoxRunFiles")[0].Text = "/games/other";
                    Ui.Field<RadioButton[]>(form, "radioRunAPP")[0].Checked = true;
                    Ui.Field<Button>(form, "buttonCancel").PerformClick();
                }))
                    w.Click("SetupToolStripMenuItem_Click");
                w.Form.Close();

                // The static fields are cleared first, so the values that come back must have been
                // read from the ini and not left in memory.
                Program.LoLRunFile = Program.LoLBoxRunFile = Program.TGPRunFile = Program.defaultRunAPP = Program.AfterRunAPP = "";
                Program.IfMsgInstall = Program.IfMsgUnInstall = Program.IfMsgDelete = Program.IfMsgExport = Program.IfMsgImport = "";
                Program.ReadInI();
                // Radio choices are stored as their index (the third launcher is 2, the second
                // after-run choice is 1), and checked boxes are stored as 1.
                Assert.Equal(new[] { "/games/client", "/games/box", "/games/tgp", "2", "1", "1", "1", "1", "1", "1" },
                             new[] { Program.LoLRunFile, Program.LoLBoxRunFile, Program.TGPRunFile, Program.defaultRunAPP, Program.AfterRunAPP,
                                     Program.IfMsgInstall, Program.IfMsgUnInstall, Program.IfMsgDelete, Program.IfMsgExport, Program.IfMsgImport });
            }
        }

        [Fact]
        public void StartRunsTheChosenLauncherThenHidesAndAMissingOneIsSaid()
        {
            using (Workspace w = new Workspace("defaultRunAPP=1\nAfterRunAPP=0\n"))
            using (Dialogs dialogs = new Dialogs())
            {
                string mark = w.Root + "box-ran";
                // The box launcher is a shell script, made executable, that creates a mark file,
                // so the test can see it ran.
                File.WriteAllText(w.Root + "box.sh", "#!/bin/sh\ntouch '" + mark + "'\n");
                Program.LoLBoxRunFile = w.Root + "box.sh";
                Program.LoLRunFile = w.Root + "client.sh";
                System.Diagnostics.Process.Start("chmod", "+x " + w.Root + "box.sh").WaitForExit();
                w.Start();

                w.Click("buttonRunGame_Click");
                // defaultRunAPP=1 picks the box launcher, and with AfterRunAPP=0 the form hides
                // after starting it.
                Assert.True(Ui.WaitFor(() => File.Exists(mark), 10000));
                Assert.False(w.Form.Visible);

                // Choice 0 is the client, whose script was never written, so a message asks for
                // the path to be set again.
                Program.defaultRunAPP = "0";
                w.Click("buttonRunGame_Click");
                Assert.Contains("请在【菜单】-【软件设置】-【路径设置】中重新设置", dialogs.All);
            }
        }

        [Fact]
        public void TheGameFolderMustHoldTheClientFile()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                string other = w.Root + "other";
                Directory.CreateDirectory(other);
                // Only the real game folder is accepted, and it is stored with a trailing
                // backslash. An empty folder or the inner Game folder leaves LoLPath as it was.
                foreach (string folder in new[] { other, w.Game + "Game", w.Game.TrimEnd('/') })
                {
                    dialogs.Other = Dialogs.Folder(folder);
                    Program.LoLPath = "unchanged";
                    w.Click("setupGamePathToolStripMenuItem_Click");
                    Assert.Equal(folder == other || folder.EndsWith("Game") ? "unchanged" : folder + @"\", Program.LoLPath);
                }
                // Each refused folder shows the path prompt once, two times in all.
                Assert.Equal(2, dialogs.Texts.Count(t => t.Contains("请指定英雄联盟游戏路径")));
            }
        }

        [Fact]
        public void CtrlWheelGrowsAndShrinksRowsByTwoWithinBounds()
        {
            using (Workspace w = new Workspace())
            using (new Dialogs())
            {
                w.Start();
                w.Drop(w.Package("a.zip", Workspace.Entry("data/characters/akali/akali.dds", Workspace.Dds(4, 4))));
                MouseEventArgs up = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120), down = new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120);
                // Without Ctrl held, the wheel leaves the height at 24.
                w.Call("qualeTixInstallerForm_MouseWheel", w.Grid, up);
                Assert.Equal(24, w.Grid.RowTemplate.Height);

                // With Ctrl down, each notch up adds 2 to the template and to existing rows alike.
                w.Call("qualeTixInstallerForm_KeyDown", w.Form, new KeyEventArgs(Keys.ControlKey));
                w.Call("qualeTixInstallerForm_MouseWheel", w.Grid, up);
                Assert.Equal(26, w.Grid.RowTemplate.Height);
                Assert.Equal(26, w.Grid.Rows[0].Height);
                // Thirty notches stop at 66 going up and at 18 going down, so the height stays
                // within 18 to 66.
                for (int i = 0; i < 30; i++) w.Call("qualeTixInstallerForm_MouseWheel", w.Grid, up);
                Assert.Equal(66, w.Grid.RowTemplate.Height);
                for (int i = 0; i < 30; i++) w.Call("qualeTixInstallerForm_MouseWheel", w.Grid, down);
                Assert.Equal(18, w.Grid.RowTemplate.Height);
                // Once Ctrl is released, the wheel no longer changes the height.
                w.Call("qualeTixInstallerForm_KeyUp", w.Form, new KeyEventArgs(Keys.ControlKey));
                w.Call("qualeTixInstallerForm_MouseWheel", w.Grid, up);
                Assert.Equal(18, w.Grid.RowTemplate.Height);
            }
        }

        [Fact]
        public void FirstStartShowsTheTutorialAndTheNotesOnceANewVersionTheNotesOnce()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                string log = w.Root + "opened.txt";
                // The test reads the file named by XDG_OPEN_LOG to see which address was opened.
                Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
                // No ini and an old recorded version make this start count as a first start.
                File.Delete(w.Root + Program.iniFile);
                Program.updateVersionOld = "0";
                Program.ReadInI();
                w.Start();
                Assert.Contains("第一次使用本软件，请观看视频教程", dialogs.All);
                Assert.Contains("更新说明", dialogs.All);
                Assert.True(Ui.WaitFor(() => File.Exists(log)));
                // The tutorial address reaches the opener.
                Assert.Contains("http://v.youku.com/v_show/id_XNjk4NTg1Mjk2.html", File.ReadAllText(log));
                w.Form.Close();

                // A second start with the saved ini shows neither message.
                dialogs.Texts.Clear();
                Program.ReadInI();
                w.Start();
                Assert.Equal("", dialogs.All);
                w.Form.Close();

                // An ini that records an older updateVersion brings back only the notes, not the
                // tutorial prompt.
                File.WriteAllText(w.Root + Program.iniFile, "updateVersion=0.5\npath=" + w.Game);
                Program.ReadInI();
                w.Start();
                Assert.Contains("更新说明", dialogs.All);
                Assert.DoesNotContain("第一次使用本软件", dialogs.All);
            }
        }
    }
}

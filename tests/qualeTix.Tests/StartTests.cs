/*
 * Builds a workspace from settings text, starts it, closes its form, then rereads the settings
 * file and expects every passed value back, alongside the updater version and zeroed flags.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace qualeTix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheSkinTableAndCloseWritesEverySettingBack()
        {
            // The input sets three run-file paths, both app choices, a row height of 30 and
            // AutoUpdate off; each is asserted again after closing.
            using (Workspace w = new Workspace("LoLRunFile=/games/client\nLoLBoxRunFile=/games/box\nTGPRunFile=/games/tgp\n"
                                               + "defaultRunAPP=2\nAfterRunAPP=1\nGridViewRowHeight=30\nAutoUpdate=0\n"))
            {
                w.Start();
                Assert.True(File.Exists(w.Root + "qualeTixs.db"));
                Assert.Same(w.Table, w.Grid.DataSource);
                Assert.Equal(30, w.Grid.RowTemplate.Height);

                // The settings file is read only after the form closes, because the write-back is
                // expected on close.
                w.Form.Close();
                Dictionary<string, string> ini = qualeTix.ini.Read(w.Root + Program.iniFile);
                Assert.Equal(w.Game, ini["path"]);
                Assert.Equal("0", ini["AutoUpdate"]);
                Assert.Equal(Program.updateVersionNow, ini["updateVersion"]);
                Assert.Equal("30", ini["GridViewRowHeight"]);
                Assert.Equal("/games/client", ini["LoLRunFile"]);
                Assert.Equal("/games/box", ini["LoLBoxRunFile"]);
                Assert.Equal("/games/tgp", ini["TGPRunFile"]);
                Assert.Equal("2", ini["defaultRunAPP"]);
                Assert.Equal("1", ini["AfterRunAPP"]);
                // These five flags and the skin key are absent from the input text, yet each must
                // read "0".
                foreach (string key in new[] { "IfMsgInstall", "IfMsgUnInstall", "IfMsgDelete", "IfMsgExport", "IfMsgImport" })
                    Assert.Equal("0", ini[key]);
                Assert.Equal("0", ini["Akali Skin"]);
            }
        }
    }
}

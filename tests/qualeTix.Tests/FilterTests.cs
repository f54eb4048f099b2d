/*
 * Drives the installer's character filter and skin catalogue through the form's private handlers,
 * called by reflection. Each test builds a Workspace and imports packages through the simulated
 * drop path. A Dialogs instance answers any modal window along the way. Results are read from the
 * grid's champion column, or from the catalogue's static state after a restart.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace qualeTix.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Imports four packages, each holding one 4×4 texture under its own character folder. Each
        /// Drop waits for the background import to finish before the next one starts.
        /// </summary>
        static Workspace WithCharacters()
        {
            Workspace w = new Workspace();
            w.Start();
            foreach (string name in new[] { "akali", "ashe", "wolf", "giantwolf" })
                w.Drop(w.Package(name + ".zip", Workspace.Entry("data/characters/" + name + "/" + name + ".dds", Workspace.Dds(4, 4))));
            return w;
        }

        /// <summary>
        /// Sorted, so the assertions don't depend on the grid's row order.
        /// </summary>
        static string[] Shown(Workspace w)
        {
            return w.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnChampion"].Value.ToString()).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void RightClickOffersTheListsCharactersAndAChosenOneFiltersTheList()
        {
            using (Workspace w = WithCharacters())
            using (new Dialogs())
            {
                // A right click on the grid opens the character chooser. Ui.Open then takes the
                // last CharactersForm found among the open forms.
                w.Call("dataGridView1_MouseDown", w.Grid, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                CharactersForm characters = Ui.Open<CharactersForm>();
                Ui.Pump(100);
                // Buttons come in control order: the two fixed entries, then one per character
                // group. Wolf and giantwolf share one group, so four packages give three names.
                Button[] entries = Ui.All(characters).OfType<Button>().ToArray();
                Assert.Equal(new[] { "显示全部", "显示挂载", "阿卡丽", "艾希", "三狼" }, entries.Select(b => b.Text));

                // Clicking a character filters the grid down to its rows and disposes the chooser.
                entries.Single(b => b.Text == "阿卡丽").PerformClick();
                Assert.Equal(new[] { "akali" }, Shown(w));
                Assert.True(characters.IsDisposed);

                // the filter clears the selection; the row click arrives before the grid selects the row
                w.Call("dataGridView1_CellClick", w.Grid, new DataGridViewCellEventArgs(1, 0));
                Assert.True(w.Grid.Rows[0].Selected);
                w.Click("buttonInstall_Click");
                // The install-date cell no longer reads 未挂载, which shows the install acted on the
                // one row the filter kept.
                Assert.NotEqual("未挂载", w.Grid.Rows[0].Cells["ColumnInstallDate"].Value.ToString());

                // CharactersFormClick takes the entry's text directly, so a filter can be chosen
                // without opening the chooser.
                w.Call("CharactersFormClick", "显示全部");
                Assert.Equal(4, Shown(w).Length);
            }
        }

        [Fact]
        public void GroupsKeepBothChampionsUnknownNamesNoneMountedOnlyMounted()
        {
            using (Workspace w = WithCharacters())
            using (new Dialogs())
            {
                // One group entry keeps the rows of both characters it covers.
                w.Call("CharactersFormClick", "三狼");
                Assert.Equal(new[] { "giantwolf", "wolf" }, Shown(w));
                // A name that matches no group leaves the grid empty rather than failing.
                w.Call("CharactersFormClick", "没有的名字");
                Assert.Empty(Shown(w));

                w.Call("CharactersFormClick", "显示全部");
                w.Select("ashe");
                w.Click("buttonInstall_Click");
                // 显示挂载 keeps only installed rows, here the single row installed just before.
                w.Call("CharactersFormClick", "显示挂载");
                Assert.Equal(new[] { "ashe" }, Shown(w));
            }
        }

        [Fact]
        public void ACataloguePickSurvivesCloseAndANewStart()
        {
            using (Workspace w = new Workspace())
            {
                w.Start();
                // A right mouse-up on that menu item opens the skin catalogue held in the
                // talnoNexAllSkinsForm field.
                w.Call("AlipayToolStripMenuItem_MouseUp", w.Form, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                AllSkinsForm catalogue = Ui.Field<AllSkinsForm>(w.Form, "talnoNexAllSkinsForm");
                Assert.True(catalogue.Visible);
                // Choosing the second champion fills the skin list with exactly that champion's
                // skins.
                Ui.Field<ListBox>(catalogue, "listBoxChampions").SelectedIndex = 1;
                ListView skins = Ui.Field<ListView>(catalogue, "listViewSkins");
                Assert.Equal(AllSkinsForm.Champions.List[1].Skins.Count, skins.Items.Count);
                // Selecting the third skin records index 2 as the champion's Selected value.
                skins.Items[2].Selected = true;
                Assert.Equal(2, AllSkinsForm.Champions.List[1].Selected);
                w.Form.Close();

                // The static catalogue is cleared and the ini reread before the next Start. The
                // pick asserted afterwards therefore can't be left over in memory.
                AllSkinsForm.Champions = null;
                Program.ReadInI();
                w.Start();
                Assert.Equal(2, AllSkinsForm.Champions.List[1].Selected);
                // The untouched first champion keeps its default of 0.
                Assert.Equal(0, AllSkinsForm.Champions.List[0].Selected);
            }
        }
    }
}

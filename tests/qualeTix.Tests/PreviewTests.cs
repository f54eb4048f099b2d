/*
 * Checks the preview paths. Clicking a grid row loads that skin's stored preview into a Direct3D
 * texture, the model button opens a ModelViewer on a mesh, and SKNFile.Read checks a file's magic.
 * ClickRow selects a row, fires the private cell-click handler, and returns the width of the
 * loaded texture's top level, which is how the tests tell the images apart.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using qualeTix.LoLFileReader;
using Xunit;

namespace qualeTix.Tests
{
    public class PreviewTests
    {
        static int ClickRow(Workspace w, string skin)
        {
            w.Select(skin);
            int row = w.Grid.SelectedRows[0].Index;
            // Fires the handler for column 2 of the selected row, passing the row index the
            // handler reads from the event args.
            w.Call("dataGridView1_CellClick", w.Grid, new DataGridViewCellEventArgs(2, row));
            return w.Field<Texture>("texture").GetLevelDescription(0).Width;
        }

        [Fact]
        public void RowClickLoadsThatRowsPreviewOrTheLogo()
        {
            using (Workspace w = new Workspace())
            using (new Dialogs())
            {
                w.Start();
                Assert.True(w.Field<Timer>("timerD3DPreview").Enabled);
                w.Drop(w.Package("a.zip", Workspace.Entry("data/characters/akali/akaliloadscreen.dds", Workspace.Dds(8, 6))));
                w.Drop(w.Package("b.zip", Workspace.Entry("data/characters/akali/akaliloadscreen.dds", Workspace.Dds(16, 6))));
                w.Drop(w.Package("lobby.zip", Workspace.Entry("air/mod/chrome/themes/parchment/chromeassets.swf", "swf")));

                // The widths 8 and 16 come from the loading-screen textures of a and b.
                Assert.Equal(8, ClickRow(w, "a"));
                Assert.Equal(16, ClickRow(w, "b"));
                // The lobby row has no preview, so the 128-wide logo is loaded. The same happens
                // after a preview file is overwritten with text.
                Assert.Equal(128, ClickRow(w, "lobby"));
                string zip = w.Table.Select("SkinName = 'a'").Single()["zipFileName"].ToString();
                File.WriteAllText(w.Root + "Preview/" + Path.GetFileNameWithoutExtension(zip) + ".dds", "not a picture");
                Assert.Equal(128, ClickRow(w, "a"));
                // The preview timer is still running after the bad file.
                Assert.True(w.Field<Timer>("timerD3DPreview").Enabled);
            }
        }

        [Fact]
        public void ModelPreviewOpensTheViewerOnTheSkinsMeshOrTheGames()
        {
            using (Workspace w = new Workspace())
            using (Dialogs dialogs = new Dialogs())
            {
                w.Start();
                w.Drop(w.Package("model.zip", Workspace.Entry("data/characters/akali/akali.dds", Workspace.Dds(4, 4)),
                                 Workspace.Entry("data/characters/akali/akali.skl", "skl"),
                                 Workspace.Entry("data/characters/akali/akali.skn", Workspace.Skn(6, 4))));
                w.Drop(w.Package("texture.zip", Workspace.Entry("data/characters/akali/akali.dds", Workspace.Dds(4, 4))));

                w.Select("model");
                w.Click("buttonPreviewD3D_Click");
                ModelViewer viewer = Ui.Open<ModelViewer>();
                // A skin with its own .skn is shown with that mesh: Skn(6, 4) gives 6 indices and
                // 4 vertices.
                Assert.Equal(6, viewer.Mesh.Indices.Length);
                Assert.Equal(4, viewer.Mesh.Vertices.Length);
                viewer.Close();

                w.Select("texture");
                w.Click("buttonPreviewD3D_Click");
                viewer = Ui.Open<ModelViewer>();
                // A package with no mesh opens the viewer on the game's mesh, which has 3 vertices
                // in this workspace.
                Assert.Equal(3, viewer.Mesh.Vertices.Length);
                viewer.Close();
                Assert.Equal("", dialogs.All);
            }
        }

        [Fact]
        public void TheReaderRefusesAFileOfAnotherMagic()
        {
            string path = Path.GetTempFileName();
            // A magic other than the expected one, 0x12345678 here, makes Read throw
            // InvalidDataException.
            File.WriteAllBytes(path, Workspace.Skn(3, 3, 0x12345678));
            Assert.Throws<System.IO.InvalidDataException>(() => SKNFile.Read(path));
            File.Delete(path);
        }
    }
}

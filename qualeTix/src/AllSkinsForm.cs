using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace qualeTix
{
    /// <summary>
    /// 所有官方皮肤：左侧英雄，右侧该英雄的皮肤，选中的皮肤记入Selected
    /// </summary>
    public class AllSkinsForm : Form
    {
        public static Champions Champions;

        ListBox listBoxChampions = new ListBox();
        ListView listViewSkins = new ListView();
        ImageList imageListSkins = new ImageList();

        public AllSkinsForm()
        {
            // Champions is static, so only the first form builds the catalogue and reads saved
            // choices; later forms reuse the in-memory Selected values.
            if (Champions == null)
            {
                // Picture paths become Program.LoLPath followed by this folder and the file,
                // ending in "Air\assets\images\champions\Akali_0.jpg", so LoLPath must end with a
                // backslash.
                Champions = new Champions(Program.LoLPath, @"Air\assets\images\champions\", "");
                foreach (Champion c in Champions.List)
                {
                    // TryParse writes 0 when the stored text is not a number, so an unreadable
                    // value selects the first look.
                    int.TryParse(Program.Value(c.Name + " Skin", "0"), out c.Selected);
                }
            }

            Text = "官方皮肤";
            BackColor = Program.colorBack;
            ForeColor = Program.colorFore;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(760, 480);

            listBoxChampions.Dock = DockStyle.Left;
            listBoxChampions.Width = 180;
            listBoxChampions.BackColor = Program.colorBack;
            listBoxChampions.ForeColor = Program.colorFore;
            // List box positions equal Champions.List positions, and both handlers index the list
            // with SelectedIndex, so the list box must not be sorted.
            foreach (Champion c in Champions.List)
            {
                listBoxChampions.Items.Add(c.Title);
            }
            listBoxChampions.SelectedIndexChanged += listBoxChampions_SelectedIndexChanged;

            imageListSkins.ImageSize = new Size(154, 90);
            imageListSkins.ColorDepth = ColorDepth.Depth32Bit;
            listViewSkins.Dock = DockStyle.Fill;
            listViewSkins.LargeImageList = imageListSkins;
            listViewSkins.MultiSelect = false;
            listViewSkins.HideSelection = false;
            listViewSkins.BackColor = Program.colorBack;
            listViewSkins.ForeColor = Program.colorFore;
            listViewSkins.ItemSelectionChanged += listViewSkins_ItemSelectionChanged;

            // The Fill view is added before the left-docked list so the list is laid out first and
            // the view takes the remaining space.
            Controls.Add(listViewSkins);
            Controls.Add(listBoxChampions);
            FormClosing += AllSkinsForm_FormClosing;
        }

        private void listBoxChampions_SelectedIndexChanged(object sender, EventArgs e)
        {
            listViewSkins.Items.Clear();
            // Item image indexes are positions in imageListSkins, so both are cleared together and
            // refilled in step.
            imageListSkins.Images.Clear();
            if (listBoxChampions.SelectedIndex < 0) return;
            Champion champion = Champions.List[listBoxChampions.SelectedIndex];
            foreach (Skin skin in champion.Skins)
            {
                imageListSkins.Images.Add(LoadImage(skin.Image));
                listViewSkins.Items.Add(skin.Name, imageListSkins.Images.Count - 1);
            }
            // A stored index may exceed this character's looks, such as 7 for Ashe's looks 0 to 6.
            // It is then left unselected.
            if (champion.Selected >= 0 && champion.Selected < listViewSkins.Items.Count)
            {
                listViewSkins.Items[champion.Selected].Selected = true;
            }
        }

        private void listViewSkins_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Deselection events are ignored, so switching items or clearing the view never
            // overwrites the stored choice.
            if (e.IsSelected && listBoxChampions.SelectedIndex >= 0)
            {
                Champions.List[listBoxChampions.SelectedIndex].Selected = e.ItemIndex;
            }
        }

        /// <summary>
        /// 读不到的图片显示空白
        /// </summary>
        private static Image LoadImage(string path)
        {
            try
            {
                // Reading the bytes first means the bitmap holds a copy in memory rather than an
                // open file.
                return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (Exception)
            {
                // A blank of the ImageSize dimensions still adds one image per look, so item and
                // image indexes stay aligned.
                return new Bitmap(154, 90);
            }
        }

        private void AllSkinsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the form and keeps its choices for the next show.
            // Other close reasons go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace qualeTix
{
    /// <summary>
    /// 角色筛选窗口：显示全部、显示挂载、列表中的英雄与其他类型，点击后交给主窗口筛选
    /// </summary>
    public class CharactersForm : Form
    {
        SortedList<int, Button> characters = new SortedList<int, Button>();
        SortedList<int, Button> others = new SortedList<int, Button>();
        FlowLayoutPanel panelEntries = new FlowLayoutPanel();

        public CharactersForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            BackColor = Program.colorBack;
            ForeColor = Program.colorFore;
            panelEntries.Dock = DockStyle.Fill;
            panelEntries.Padding = new Padding(4);
            Controls.Add(panelEntries);
            Load += CharactersForm_Load;
            Deactivate += delegate { Close(); };
        }

        public void addCharacter(SkinName skinName, Image image, int index)
        {
            characters.Add(index, NewEntry(skinName.NameCH, image));
        }

        public void addOther(SkinName skinName, Image image, int index)
        {
            others.Add(index, NewEntry(skinName.NameCH, image));
        }

        private Button NewEntry(string name, Image image)
        {
            Button button = new Button();
            button.Text = name;
            button.Size = new Size(118, 28);
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = Color.Black;
            button.BackColor = Program.colorBack;
            button.ForeColor = Program.colorFore;
            if (image != null)
            {
                button.Image = new Bitmap(image, new Size(20, 20));
                button.ImageAlign = ContentAlignment.MiddleLeft;
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            button.Click += delegate
            {
                ((qualeTixInstallerForm)Owner).CharactersFormClick(name);
                Close();
            };
            return button;
        }

        private void CharactersForm_Load(object sender, EventArgs e)
        {
            List<Button> entries = new List<Button>();
            entries.Add(NewEntry("显示全部", null));
            entries.Add(NewEntry("显示挂载", null));
            entries.AddRange(characters.Values);
            entries.AddRange(others.Values);
            foreach (Button entry in entries)
            {
                panelEntries.Controls.Add(entry);
            }
            panelEntries.SetFlowBreak(entries[1], true);
            if (characters.Count > 0 && others.Count > 0)
            {
                panelEntries.SetFlowBreak(characters.Values[characters.Count - 1], true);
            }
            int rows = 1 + (characters.Count + 2) / 3 + (others.Count + 2) / 3;
            ClientSize = new Size(3 * 124 + 8, rows * 34 + 8);
        }
    }
}

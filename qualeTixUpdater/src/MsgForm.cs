/*
 * Shows a borderless dialog that stands in for MessageBox. It has a title label on top, the
 * message in the middle and a bottom row of flat buttons built from a MessageBoxButtons value.
 * Results turns that value into DialogResult values, and ButtonText gives each one its caption.
 * Each button's click stores its result in CYReturnButton and closes the form, so callers read
 * that field afterwards. Colours come from Program's shared colorBack and colorFore fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualeTixUpdater
{
    /// <summary>
    /// 友善訊息框: a borderless dialog in the programs' colours, one button per choice of
    /// MessageBoxButtons; the button pressed is left in CYReturnButton.
    /// </summary>
    public class MsgForm : Form
    {
        /// <summary>
        /// Starts as Cancel, so closing the form any way other than a button click reports Cancel.
        /// </summary>
        public DialogResult CYReturnButton = DialogResult.Cancel;

        public MsgForm(string text, string title, MessageBoxButtons btn, ContentAlignment align)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Program.colorBack;
            ForeColor = Program.colorFore;
            Font = new Font("微软雅黑", 9F);
            Text = title;

            Label labelTitle = new Label { Text = title, Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 6, 0, 0) };
            // Measures the text wrapped at 520 px, with height left open to grow; this is used
            // only to size the form below.
            Size textSize = TextRenderer.MeasureText(text, Font, new Size(520, 0), TextFormatFlags.WordBreak);
            Label labelText = new Label { Text = text, Dock = DockStyle.Fill, TextAlign = align, Padding = new Padding(16, 0, 16, 0) };
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            DialogResult[] results = Results(btn);
            // Iterates backwards because the panel flows right to left, so the last result added
            // sits furthest left; YesNo therefore reads 是, 否 from left to right.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                // Each click delegate captures its own local copy; capturing the shared loop index
                // would not give each button its own result.
                DialogResult result = results[i];
                Button button = new Button { Text = ButtonText(result), FlatStyle = FlatStyle.Flat, BackColor = Program.colorBack, ForeColor = Program.colorFore, Size = new Size(80, 26) };
                button.FlatAppearance.BorderColor = Color.Black;
                button.Click += delegate { CYReturnButton = result; Close(); };
                panelButtons.Controls.Add(button);
            }
            // The Fill label is added first, so it is docked last and takes only the space left by
            // the title and button bar.
            Controls.Add(labelText);
            Controls.Add(labelTitle);
            Controls.Add(panelButtons);
            // The width is at least 320, plus 40 for padding; e.g. text of 200×34 gives a 320×134
            // client area.
            ClientSize = new Size(Math.Max(320, textSize.Width + 40), textSize.Height + 100);
            // Draws a 1 px black outline, since the form has no border.
            Paint += delegate(object sender, PaintEventArgs e) { e.Graphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1); };
        }

        /// <summary>The results a MessageBoxButtons choice offers, in the order they are shown.</summary>
        public static DialogResult[] Results(MessageBoxButtons btn)
        {
            // OK and any unlisted value fall through to a single OK button.
            switch (btn)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// The default caption covers OK and any other result.
        /// </summary>
        public static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Yes: return "是";
                case DialogResult.No: return "否";
                case DialogResult.Cancel: return "取消";
                case DialogResult.Abort: return "中止";
                case DialogResult.Retry: return "重试";
                case DialogResult.Ignore: return "忽略";
                default: return "确定";
            }
        }
    }
}

using System.Windows.Forms;

namespace qualeTix
{
    /// <summary>
    /// 皮肤下载窗口：打开皮肤论坛的下载页
    /// </summary>
    public class SkinDownloaderForm : Form
    {
        WebBrowser webBrowser1 = new WebBrowser();

        public SkinDownloaderForm()
        {
            Text = "皮肤下载";
            BackColor = Program.colorBack;
            ForeColor = Program.colorFore;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(960, 600);
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.ScriptErrorsSuppressed = true;
            Controls.Add(webBrowser1);
            webBrowser1.Navigate("http://www.skinforum.example/forum.php?mod=forumdisplay&fid=2");
        }
    }
}

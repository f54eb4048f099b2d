// Stand-in for the ad service, which is not rebuilt: ADForm is a plain form with the public
// webBrowser1 that showAD navigates, CanShowAD answers yes (the service that decided is not here,
// and showAD never shows the form it makes, so yes lets showAD's own code run), and VoiceAD4YY,
// the voice ad, plays nothing.
using System.Windows.Forms;

namespace qualeTix
{
    public class ADForm : Form
    {
        public WebBrowser webBrowser1 = new WebBrowser();

        public ADForm()
        {
            webBrowser1.Dock = DockStyle.Fill;
            Controls.Add(webBrowser1);
        }
    }

    public partial class qualeTixInstallerForm : Form
    {
        private bool CanShowAD()
        {
            return true;
        }

        private void VoiceAD4YY()
        {
        }
    }
}

using System.Windows.Forms;
using SharpCompress.Archives;
using SharpCompress.Common;

namespace qualeTix
{
    public partial class qualeTixInstallerForm : Form
    {
        /// <summary>
        /// The game folder is Program.LoLPath itself, so a folder chosen later reaches every reader at once.
        /// </summary>
        public static string LoLPath { get { return Program.LoLPath; } }

        public static string ClientZipsURL = "http://downloads.example/ClientZips.txt";
    }
}

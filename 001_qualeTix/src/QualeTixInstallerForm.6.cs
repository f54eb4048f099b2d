using System.Windows.Forms;
using SharpCompress.Archives;
using SharpCompress.Common;

namespace qualeTix
{
    public partial class qualeTixInstallerForm : Form
    {
        /// <summary>
        /// Read once when this class first initializes; later Program changes aren't reflected.
        /// </summary>
        public static string LoLPath = Program.LoLPath;

        public static string ClientZipsURL = "http://downloads.example/ClientZips.txt";
    }
}

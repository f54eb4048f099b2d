/*
 * Starts the updater by enabling visual styles and running an UpdateForm built from the
 * command-line arguments. Two shared colours are parsed once from hex strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualeTixUpdater
{
    public static class Program
    {
        //#D0D0D0 图标自字灰, #4E4E4E 背景灰
        public static Color colorFore = ColorTranslator.FromHtml("#D0D0D0");
        public static Color colorBack = ColorTranslator.FromHtml("#4E4E4E");

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new UpdateForm(args));
        }
    }
}

/*
 * Returns the updater's embedded bitmaps, looking each up by name in the assembly's resource set
 * on every access. A missing name gives null.
 */
using System.Drawing;
using System.Resources;

namespace qualeTixUpdater.Properties
{
    internal class Resources
    {
        static readonly ResourceManager resourceMan = new ResourceManager("qualeTixUpdater.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap Close { get { return (Bitmap)resourceMan.GetObject("Close"); } }

        internal static Bitmap icon { get { return (Bitmap)resourceMan.GetObject("icon"); } }
    }
}

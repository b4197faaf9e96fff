using System.Drawing;

namespace BeltaBex.Properties
{
    /// <summary>
    /// Images embedded from the Resources folder; both are blank placeholders for the missing art.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap DummyItem
        {
            get { return Load("DummyItem.png"); }
        }

        internal static Bitmap Server
        {
            get { return Load("Server.png"); }
        }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("BeltaBex.Resources." + name));
        }
    }
}

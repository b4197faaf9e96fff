using System.Windows.Forms;

namespace BeltaBex.Admin
{
    /// <summary>
    /// Help shown for the plug-in's node in the Administration client and as its settings panel.
    /// </summary>
    public class HelpPage : UserControl
    {
        public HelpPage()
        {
            Label helpLbl = new Label();
            helpLbl.AutoSize = true;
            helpLbl.Text = "BeltaBex shows face recognition and thermal camera events in the Smart Client:\n" +
                "the newest face detection or comparison in the live view, and the temperature readings\n" +
                "beside it, where an over-temperature reading is red and a click opens its details.\n\n" +
                "Each camera is added as a device item of the plug-in's kind, under Hardware.";
            this.Controls.Add(helpLbl);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}

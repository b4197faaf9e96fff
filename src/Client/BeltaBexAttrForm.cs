/*
 * Shows one temperature reading: initData puts its scene image, zoomed, into a picture box that
 * fills the form and writes its values into a label docked below.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BeltaBex.Client
{
    /// <summary>
    /// Details of one temperature reading: the scene image large, with its values beneath.
    /// </summary>
    public class BeltaBexAttrForm : Form
    {
        private PictureBox scenePtb = new PictureBox();
        private Label valuesLbl = new Label();

        public BeltaBexAttrForm()
        {
            scenePtb.Dock = DockStyle.Fill;
            scenePtb.SizeMode = PictureBoxSizeMode.Zoom;
            valuesLbl.Dock = DockStyle.Bottom;
            valuesLbl.Height = 80;
            valuesLbl.Font = new Font("Arial", 10F);
            // Docking lays out the last-added control first, so the label takes its 80-pixel strip
            // at the bottom before the picture box fills what is left.
            this.Controls.Add(scenePtb);
            this.Controls.Add(valuesLbl);
            this.Size = new Size(480, 560);
            this.Text = "Temperature reading";
        }

        public void initData(PluginIntenalData.ThermalMeasureTemperatureData data)
        {
            scenePtb.Image = data.sceneImage;
            // ToLocalTime leaves a Local time unchanged and treats an Unspecified one as UTC.
            valuesLbl.Text = "Temperature: " + data.HighTemp + "\nHigh Temp: " + data.IsOverTemp + "\nLow Temp: " + data.IsUnderTemp +
                "\nTime: " + data.time.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

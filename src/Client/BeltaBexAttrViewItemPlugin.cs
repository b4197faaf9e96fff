/*
 * Supplies the temperature-list pane: the plugin's manager creates a user control whose Init
 * builds one BeltaBexAttrGroupBox for each reading in the static thermal history.
 */
using System;
using System.Drawing;
using VideoOS.Platform.Client;

namespace BeltaBex.Client
{
    /// <summary>
    /// View item that lists the temperature readings, one BeltaBexAttrGroupBox each.
    /// </summary>
    public class BeltaBexAttrViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexWorkSpaceViewItemPluginId; }
        }

        public override string Name
        {
            get { return "BeltaBex temperatures"; }
        }

        public override Image Icon
        {
            get { return BeltaBexDefinition.TreeNodeImage; }
        }

        public override void Init()
        {
        }

        public override void Close()
        {
        }

        public override ViewItemManager GenerateViewItemManager()
        {
            return new BeltaBexAttrViewItemManager();
        }
    }

    public class BeltaBexAttrViewItemManager : ViewItemManager
    {
        public override ViewItemUserControl GenerateViewItemUserControl()
        {
            return new BeltaBexAttrViewItemUserControl();
        }
    }

    public class BeltaBexAttrViewItemUserControl : ViewItemUserControl
    {
        public override void Init()
        {
            this.AutoScroll = true;
            // The history is read once, here, so readings added later show only in a control
            // created and initialised after them. AutoScroll lets a long list scroll within the
            // narrow column.
            foreach (PluginIntenalData.ThermalMeasureTemperatureData data in PluginIntenalData.ThermalHistoricalData.temperatureDataList)
            {
                BeltaBexAttrGroupBox attrGroupBox = new BeltaBexAttrGroupBox(data);
                attrGroupBox.initData();
                this.Controls.Add(attrGroupBox);
            }
        }
    }
}

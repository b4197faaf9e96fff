using System;
using System.Collections.Generic;
using VideoOS.Platform.Client;

namespace BeltaBex.Client
{
    /// <summary>
    /// The plug-in's workspace: its view is laid out as BeltaBexViewLayout, with the live view
    /// item in the large pane and the temperature list in the column.
    /// </summary>
    public class BeltaBexWorkSpacePlugin : WorkSpacePlugin
    {
        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexWorkSpacePluginId; }
        }

        public override string Name
        {
            get { return "BeltaBex"; }
        }

        public override void Init()
        {
            ViewAndLayoutItem.Layout = new BeltaBexViewLayout().Rectangles;
            ViewAndLayoutItem.InsertViewItemPlugin(0, new BeltaBexLiveViewItemPlugin(), new Dictionary<string, string>());
            ViewAndLayoutItem.InsertViewItemPlugin(1, new BeltaBexAttrViewItemPlugin(), new Dictionary<string, string>());
        }

        public override void Close()
        {
        }
    }
}

using System;
using System.Drawing;
using VideoOS.Platform.Client;

namespace BeltaBex.Client
{
    /// <summary>
    /// One large live pane and a narrow column beside it for the temperature list, on the
    /// 1000 x 1000 grid.
    /// </summary>
    public class BeltaBexViewLayout : ViewLayout
    {
        private Rectangle[] _rectangles = new Rectangle[]
        {
            new Rectangle(0, 0, 750, 1000),
            new Rectangle(750, 0, 250, 1000)
        };

        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexViewLayoutId; }
        }

        public override string DisplayName
        {
            get { return "BeltaBex live and temperatures"; }
        }

        public override Image Icon
        {
            get { return BeltaBexDefinition.TreeNodeImage; }
        }

        public override Rectangle[] Rectangles
        {
            get { return _rectangles; }
        }
    }
}

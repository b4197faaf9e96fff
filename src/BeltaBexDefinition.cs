/*
 * Registers the plug-in with the VideoOS platform by subclassing PluginDefinition. Static
 * identifiers and images describe it, Init fills private lists with the item node and plug-in
 * instances, and the overridden properties hand those same list objects back to the platform. Init
 * chooses entries by environment: the workspace, the two view item plug-ins and the settings panel
 * are added only in the Smart Client, while the item node and the background plug-in are added
 * everywhere. Close empties most lists, but the view layout list is filled once at construction.
 * Nothing in this class adds to the tab, toolbar, side panel, options or message lists.
 */
using System;  
using System.Collections.Generic;  
using System.Collections.ObjectModel;  
using System.Drawing;  

using System.Windows.Forms;  

using VideoOS.Platform;  
using VideoOS.Platform.Client;  
using VideoOS.Platform.Admin;  
using VideoOS.Platform.Background;

using Image = System.Drawing.Image;
using BeltaBex.Properties;

namespace BeltaBex  
{  
    /// <summary>  
    /// This class defines how PlugIns are added. Only class of this type found in the assembly (dll) will be used.  
    /// </summary>  
    public class BeltaBexDefinition : PluginDefinition  
    {  
        /// <summary>
        /// Used by the item node below as both its single-item and its group image, and exposed to
        /// other classes through TreeNodeImage.
        /// </summary>
        private static Image _treeNodeImage = Resources.DummyItem;  

        /// <summary>
        /// Each list is created once per instance and returned as the same object by its overriding
        /// property, so a caller that keeps a reference sees later additions and the clearing done
        /// by Close.
        /// </summary>
        private System.Collections.Generic.List<BackgroundPlugin> _backgroundPlugins = new System.Collections.Generic.List<BackgroundPlugin>();  
        private Collection<SettingsPanelPlugin> _settingsPanelPlugins = new Collection<SettingsPanelPlugin>();  
        private System.Collections.Generic.List<ViewItemPlugin> _viewItemPlugins = new System.Collections.Generic.List<ViewItemPlugin>();  
        private List<ItemNode> _itemNodes = new List<ItemNode>();  
        private System.Collections.Generic.List<SidePanelPlugin> _sidePanelPlugins = new System.Collections.Generic.List<SidePanelPlugin>();  
        /// <summary>
        /// Nothing in this class adds message IDs or security actions, so these two lists stay
        /// empty unless a caller fills the objects returned by PluginDefinedMessageIds and
        /// SecurityActions.
        /// </summary>
        private System.Collections.Generic.List<string> _messageIdStrings = new System.Collections.Generic.List<string>();  
        private System.Collections.Generic.List<SecurityAction> _securityActions = new System.Collections.Generic.List<SecurityAction>();  

        private System.Collections.Generic.List<WorkSpacePlugin> _workSpacePlugins = new System.Collections.Generic.List<WorkSpacePlugin>();  
        private System.Collections.Generic.List<TabPlugin> _tabPlugins = new System.Collections.Generic.List<TabPlugin>();  
        private System.Collections.Generic.List<ViewItemToolbarPlugin> _viewItemToolbarPlugins = new System.Collections.Generic.List<ViewItemToolbarPlugin>();  
        private System.Collections.Generic.List<WorkSpaceToolbarPlugin> _workSpaceToolbarPlugins = new System.Collections.Generic.List<WorkSpaceToolbarPlugin>();


        /// <summary>
        /// Returned by Icon as the plug-in's top-level image, separate from the item node image
        /// above.
        /// </summary>
        private static Image _topTreeNodeImage = Resources.Server;

        /// <summary>
        /// Id returns this value; the GUIDs are static, so every class in the assembly reads the
        /// same values from BeltaBexDefinition.
        /// </summary>
        internal static Guid BeltaBexPluginId = new Guid("74cf0fc6-78a2-461e-82c7-72631b197a33");
        internal static Guid BeltaBexKind = new Guid("54f60e64-4076-49b9-865d-f273efdb3672");
        internal static Guid BeltaBexSidePanel = new Guid("e57fa2d3-6286-4a17-98f8-1c2d0d0f38d1");
        internal static Guid BeltaBexViewItemPlugin = new Guid("abc2c969-b57d-4f6d-a18c-131a6ac10008");
        internal static Guid BeltaBexSettingsPanel = new Guid("f6a57499-86b7-412c-a0e4-edd700c2dcf3");
        internal static Guid BeltaBexBackgroundPlugin = new Guid("7a90a1f8-97c4-4120-b279-6ab0602f9fbf");

        internal static Guid BeltaBexWorkSpacePluginId = new Guid("b41fd065-ff2b-407b-98bd-e8ee41d223f4");
        internal static Guid BeltaBexWorkSpaceViewItemPluginId = new Guid("44db1044-cf9f-4017-9c0f-95ab80871a46");
        internal static Guid BeltaBexTabPluginId = new Guid("d425eddd-7ef1-426c-856c-58b7d1413dff");
        internal static Guid BeltaBexViewLayoutId = new Guid("e5a0ea37-3689-456f-9c8c-9309b654b781");
        internal static Guid BeltaBexWorkSpaceToolbarPluginId = new Guid("22222222-2222-2222-2222-222222222223");
        internal static Guid BeltaBexViewItemToolbarPluginId = new Guid("33333333-3333-3333-3333-333333333324");
        internal static Guid BeltaBexToolsOptionDialogPluginId = new Guid("44444444-4444-4444-4444-444444444422");

        internal static Guid SCAviSequenceExportPluginId = new Guid("0542256d-5baa-4523-a40c-991571549a83");
        internal static Guid SCAviSequenceExportSidePanel = new Guid("b9c3231a-9842-4645-903f-afe8d45c44fb");

        /// <summary>
        /// Each string is the class name followed by the field name, which gives a fixed key; this
        /// class does not read either one itself.
        /// </summary>
        internal static string FaceRecognitionCompareData = "BeltaBexDefinition.FaceRecognitionCompareData";
        internal static string FaceRecognitionDetectionData = "BeltaBexDefinition.FaceRecognitionDetectionData";
        /// <summary>
        /// A single static list shared by all users of BeltaBexDefinition; it starts empty, and
        /// nothing in this class adds to it or clears it, so Close leaves its contents in place.
        /// </summary>
        public static List<PluginIntenalData.FaceRecognitionDetectionData> faceDetectionData = new List<PluginIntenalData.FaceRecognitionDetectionData>();

        internal static Image TreeNodeImage
        {
            get { return _treeNodeImage; }
        }

        /// <summary>
        /// Each call appends to the lists without checking what they already hold, so the lists
        /// reflect a single Init only when Close has run between calls.
        /// </summary>
        public override void Init()
        {
            // Defines one item kind: BeltaBexKind with an empty parent GUID, the same image for
            // the singular and plural names, the Hardware category, and ItemsAllowed.Many so that
            // several items of this kind can exist.
            _itemNodes.Add(new ItemNode(BeltaBexKind, Guid.Empty, "MelnonexFaceRecognition", _treeNodeImage, "MelnonexFaceRecognitions", _treeNodeImage, Category.Hardware, true, ItemsAllowed.Many));

            // The client-side plug-ins are created only inside the Smart Client; in any other
            // environment these lists stay empty.
            if (EnvironmentManager.Instance.EnvironmentType == EnvironmentType.SmartClient)
            {
                _workSpacePlugins.Add(new BeltaBex.Client.BeltaBexWorkSpacePlugin());

                _viewItemPlugins.Add(new BeltaBex.Client.BeltaBexLiveViewItemPlugin());
                _viewItemPlugins.Add(new BeltaBex.Client.BeltaBexAttrViewItemPlugin());

                _settingsPanelPlugins.Add(new BeltaBex.Client.BeltaBexSettingsPanelPlugin());
            }
            // Added in every environment; the entry comes from the static Instance property rather
            // than from a new object.
            _backgroundPlugins.Add(Background.BeltaBexBackgroundPlugin.Instance);
        }

        /// <summary>
        /// Clears every list that Init fills, plus the tab, toolbar, side panel and options lists;
        /// the view layout, message ID and security action lists and the static faceDetectionData
        /// list keep their contents.
        /// </summary>
        public override void Close()
        {
            _itemNodes.Clear();
            _sidePanelPlugins.Clear();
            _viewItemPlugins.Clear();
            _settingsPanelPlugins.Clear();
            _backgroundPlugins.Clear();
            _workSpacePlugins.Clear();
            _tabPlugins.Clear();
            _viewItemToolbarPlugins.Clear();
            _workSpaceToolbarPlugins.Clear();
            _toolsOptionsDialogPlugins.Clear();

        }

        public override List<string> PluginDefinedMessageIds
        {
            get
            {
                return _messageIdStrings;
            }
        }

        public override System.Collections.Generic.List<SecurityAction> SecurityActions
        {
            get
            {
                return _securityActions;
            }
            // The setter discards the assigned value, so SecurityActions always returns the list
            // that was created with the field.
            set
            {
            }
        }


        public override Guid Id
        {
            get
            {
                return BeltaBexPluginId;
            }
        }

        public override System.Guid SharedNodeId
        {
            get
            {
                // Return DummyRootItemId if ItemNode should exist on DummyRootItem or an empty guid if ItemNode is located in root.                
                return System.Guid.Empty;
            }
        }

        public override string Name
        {
            get
            {
                return "MelnonexFaceRecognition";
            }
        }


        public override string Manufacturer
        {
            get
            {
                return "MelnoNex";
            }
        }


        public override string VersionString
        {
            get
            {
                return "1.0.0.0";
            }
        }


        public override Image Icon
        {
            get
            {
                return _topTreeNodeImage;
            }
        }


        public override List<ItemNode> ItemNodes
        {
            get
            {
                return _itemNodes;
            }
        }

        public override ICollection<TabPlugin> TabPlugins
        {
            get
            {
                return _tabPlugins;
            }
        }

        /// <summary>
        /// Like the other lists, this one is returned as the same object by its property and is
        /// emptied by Close.
        /// </summary>
        private List<ToolsOptionsDialogPlugin> _toolsOptionsDialogPlugins = new List<ToolsOptionsDialogPlugin>();
        public override List<ToolsOptionsDialogPlugin> ToolsOptionsDialogPlugins
        {
            get { return _toolsOptionsDialogPlugins; }
        }
       

        private UserControl _treeNodeInofUserControl;
        /// <summary>
        /// Builds a new Admin.HelpPage on every call and keeps only the latest one in the field,
        /// replacing any earlier reference.
        /// </summary>
        public override UserControl GenerateUserControl()
        {
            _treeNodeInofUserControl = new Admin.HelpPage();
            return _treeNodeInofUserControl;
        }

        /// <summary>
        /// Returning false means the control from GenerateUserControl is not stretched to fill the
        /// whole panel.
        /// </summary>
        public override bool UserControlFillEntirePanel
        {
            get
            {
                return false;
            }
        }

        public override List<ViewItemPlugin> ViewItemPlugins
        {
            get
            {
                return _viewItemPlugins;
            }
        }

        public override Collection<SettingsPanelPlugin> SettingsPanelPlugins
        {
            get
            {
                return _settingsPanelPlugins;
            }
        }

        public override List<SidePanelPlugin> SidePanelPlugins
        {
            get
            {
                return _sidePanelPlugins;
            }
        }

        public override List<WorkSpacePlugin> WorkSpacePlugins
        {
            get
            {
                return _workSpacePlugins;
            }
        }

        public override List<ViewItemToolbarPlugin> ViewItemToolbarPlugins
        {
            get
            {
                return _viewItemToolbarPlugins;
            }
        }

        public override List<WorkSpaceToolbarPlugin> WorkSpaceToolbarPlugins
        {
            get
            {
                return _workSpaceToolbarPlugins;
            }
        }

        /// <summary>
        /// Filled at construction with one BeltaBexViewLayout instead of in Init, so it is present
        /// in every environment and survives Close.
        /// </summary>
        private List<ViewLayout> _viewLayouts = new List<ViewLayout>
        {
            new BeltaBex.Client.BeltaBexViewLayout()
        };

        public override List<ViewLayout> ViewLayouts
        {
            get
            {
                return _viewLayouts;
            }
        }

        /// <summary>
        /// After Init this holds only the background plug-in, and after Close it is empty.
        /// </summary>
        public override List<BackgroundPlugin> BackgroundPlugins
        {
            get
            {
                return _backgroundPlugins;
            }
        }
    }  
}

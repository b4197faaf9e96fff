using System;
using System.Windows.Forms;
using VideoOS.Platform.Client;

namespace BeltaBex.Client
{
    /// <summary>
    /// The plug-in reads no setting, so its settings panel shows the help page and has nothing
    /// to save.
    /// </summary>
    public class BeltaBexSettingsPanelPlugin : SettingsPanelPlugin
    {
        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexSettingsPanel; }
        }

        public override string Name
        {
            get { return "BeltaBex"; }
        }

        public override void Init()
        {
        }

        public override void Close()
        {
        }

        public override UserControl GenerateUserControl()
        {
            return new Admin.HelpPage();
        }

        public override bool TrySaveChanges(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }
    }
}

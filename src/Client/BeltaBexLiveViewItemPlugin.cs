/*
 * Supplies the face recognition pane: the plugin's manager creates a user control that receives
 * detection and comparison messages from Init until Close and shows the newest one. Both receivers
 * format the record's fields and pass images and text to ShowRecord, which replaces whatever was
 * shown. A detection passes no database image, so it clears the side picture left by an earlier
 * comparison.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using Message = VideoOS.Platform.Messaging.Message;

namespace BeltaBex.Client
{
    /// <summary>
    /// View item that shows the newest face detection or comparison sent to the plug-in.
    /// </summary>
    public class BeltaBexLiveViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexViewItemPlugin; }
        }

        public override string Name
        {
            get { return "BeltaBex face recognition"; }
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
            return new BeltaBexLiveViewItemManager();
        }
    }

    public class BeltaBexLiveViewItemManager : ViewItemManager
    {
        public override ViewItemUserControl GenerateViewItemUserControl()
        {
            return new BeltaBexLiveViewItemUserControl();
        }
    }

    /// <summary>
    /// Receives the face recognition messages between Init and Close; the scene image fills the
    /// control, a comparison's database image stands beside it and the fields are listed below.
    /// </summary>
    public class BeltaBexLiveViewItemUserControl : ViewItemUserControl
    {
        private PictureBox scenePtb = new PictureBox();
        private PictureBox databasePtb = new PictureBox();
        private Label fieldsLbl = new Label();

        private object _detectionReceiver;
        private object _compareReceiver;

        /// <summary>
        /// Holds placeholders 0 to 6, and the comparison format appends 7 to 9 for name, similarity
        /// and face database, so the argument order must match. The time is formatted as stored,
        /// with no conversion to local time.
        /// </summary>
        private const string DetectionFields = "Time: {0:yyyy-MM-dd HH:mm:ss}\nGender: {1}\nAge: {2}\nGlasses: {3}\nMask: {4}\nBeard: {5}\nExpression: {6}";

        public BeltaBexLiveViewItemUserControl()
        {
            scenePtb.Dock = DockStyle.Fill;
            scenePtb.SizeMode = PictureBoxSizeMode.Zoom;
            databasePtb.Dock = DockStyle.Right;
            databasePtb.Width = 200;
            databasePtb.SizeMode = PictureBoxSizeMode.Zoom;
            fieldsLbl.Dock = DockStyle.Bottom;
            fieldsLbl.Height = 160;
            fieldsLbl.Font = new Font("Arial", 10F);
            // Docking takes the last-added control first: the label spans the full width at the
            // bottom, the database picture takes 200 pixels on the right above it, and the scene
            // fills the rest. The tests read the picture boxes in this add order.
            this.Controls.Add(scenePtb);
            this.Controls.Add(databasePtb);
            this.Controls.Add(fieldsLbl);
        }

        public override void Init()
        {
            // Until Init runs the control receives nothing; the returned tokens are what Close
            // unregisters.
            _detectionReceiver = EnvironmentManager.Instance.RegisterReceiver(DetectionReceiver, new MessageIdFilter(BeltaBexDefinition.FaceRecognitionDetectionData));
            _compareReceiver = EnvironmentManager.Instance.RegisterReceiver(CompareReceiver, new MessageIdFilter(BeltaBexDefinition.FaceRecognitionCompareData));
        }

        public override void Close()
        {
            // After Close, the last record shown stays on screen, and later messages no longer
            // reach this control.
            EnvironmentManager.Instance.UnRegisterReceiver(_detectionReceiver);
            EnvironmentManager.Instance.UnRegisterReceiver(_compareReceiver);
        }

        private object DetectionReceiver(Message message, FQID destination, FQID sender)
        {
            var data = (PluginIntenalData.FaceRecognitionDetectionData)message.Data;
            ShowRecord(data.sceneImage, null, string.Format(DetectionFields,
                data.time, data.gender, data.age, data.glasses, data.mask, data.beard, data.expression));
            return null;
        }

        private object CompareReceiver(Message message, FQID destination, FQID sender)
        {
            var data = (PluginIntenalData.FaceRecognitionCompareData)message.Data;
            // A comparison with similarity "92%" and database "Staff" adds lines such as
            // "Similarity: 92%" and "Face database: Staff" after the seven detection lines.
            ShowRecord(data.sceneImage, data.databaseImage, string.Format(DetectionFields + "\nName: {7}\nSimilarity: {8}\nFace database: {9}",
                data.time, data.gender, data.age, data.glasses, data.mask, data.beard, data.expression, data.name, data.simirality, data.faceDatabaseName));
            return null;
        }

        private void ShowRecord(Bitmap sceneImage, Bitmap databaseImage, string fields)
        {
            scenePtb.Image = sceneImage;
            databasePtb.Image = databaseImage;
            fieldsLbl.Text = fields;
        }
    }
}

/*
 * Records face recognition messages in static history lists while the single shared instance is
 * between Init and Close. Init registers one receiver per message id and keeps the returned
 * tokens, which Close hands back to unregister; each receiver casts the message data and appends
 * it.
 */
using System;
using System.Collections.Generic;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Messaging;

namespace BeltaBex.Background
{
    /// <summary>
    /// Runs in every environment and keeps each face recognition record that is sent as a message
    /// in PluginIntenalData.FaceRecognitionHistoricalData.
    /// </summary>
    public class BeltaBexBackgroundPlugin : BackgroundPlugin
    {
        /// <summary>
        /// The only instance, since the constructor is private; the tests check that the definition
        /// hands out this same object.
        /// </summary>
        public static BeltaBexBackgroundPlugin Instance = new BeltaBexBackgroundPlugin();

        private object _detectionReceiver;
        private object _compareReceiver;

        private BeltaBexBackgroundPlugin()
        {
        }

        public override Guid Id
        {
            get { return BeltaBexDefinition.BeltaBexBackgroundPlugin; }
        }

        public override string Name
        {
            get { return "BeltaBex face recognition history"; }
        }

        public override List<EnvironmentType> TargetEnvironments
        {
            // Lists every EnvironmentType value, so the plugin is started in any environment; a
            // new list is built on each read.
            get { return new List<EnvironmentType>((EnvironmentType[])Enum.GetValues(typeof(EnvironmentType))); }
        }

        public override void Init()
        {
            // A second Init without a Close would register twice and record each message twice.
            _detectionReceiver = EnvironmentManager.Instance.RegisterReceiver(DetectionReceiver, new MessageIdFilter(BeltaBexDefinition.FaceRecognitionDetectionData));
            _compareReceiver = EnvironmentManager.Instance.RegisterReceiver(CompareReceiver, new MessageIdFilter(BeltaBexDefinition.FaceRecognitionCompareData));
        }

        public override void Close()
        {
            EnvironmentManager.Instance.UnRegisterReceiver(_detectionReceiver);
            EnvironmentManager.Instance.UnRegisterReceiver(_compareReceiver);
        }

        private object DetectionReceiver(Message message, FQID destination, FQID sender)
        {
            // The data must be a FaceRecognitionDetectionData; any other type sent under this id
            // throws InvalidCastException.
            PluginIntenalData.FaceRecognitionHistoricalData.faceDetectionData.Add((PluginIntenalData.FaceRecognitionDetectionData)message.Data);
            return null;
        }

        private object CompareReceiver(Message message, FQID destination, FQID sender)
        {
            PluginIntenalData.FaceRecognitionHistoricalData.faceCompareData.Add((PluginIntenalData.FaceRecognitionCompareData)message.Data);
            return null;
        }
    }
}

/*
 * xUnit tests that drive the plug-in through the stubbed message bus: each one initialises a part,
 * sends messages with Send, closes the part and checks what was recorded or shown. The
 * environment, the history lists and the background plugin instance are static. Parallel runs are
 * therefore turned off, and the two tests that fill history lists clear them in a finally block.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeltaBex.Admin;
using BeltaBex.Background;
using BeltaBex.Client;
using VideoOS.Platform;
using Xunit;
using Message = VideoOS.Platform.Messaging.Message;

// The environment, the history lists and the background plug-in are static and shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeltaBex.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// SendMessage calls each matching registered receiver before returning, so its effects can
        /// be asserted right after the call.
        /// </summary>
        static void Send(string messageId, object data)
        {
            EnvironmentManager.Instance.SendMessage(new Message(messageId, data));
        }

        [Fact]
        public void DefinitionRegistersThePluginsOfItsEnvironmentOncePerInit()
        {
            var definition = new BeltaBexDefinition();
            // SmartClient comes twice so that the second Init, after a Close, is seen to rebuild
            // the lists rather than add to them.
            foreach (var environment in new[] { EnvironmentType.SmartClient, EnvironmentType.Administration, EnvironmentType.SmartClient })
            {
                EnvironmentManager.Instance.EnvironmentType = environment;
                definition.Init();
                // The expected counts, in order, are one item node, one workspace, two view items,
                // one settings panel and one background plugin in SmartClient. In Administration
                // only the item node and the background plugin remain.
                int client = environment == EnvironmentType.SmartClient ? 1 : 0;
                Assert.Equal(new[] { 1, client, 2 * client, client, 1 }, new[] { definition.ItemNodes.Count, definition.WorkSpacePlugins.Count,
                    definition.ViewItemPlugins.Count, definition.SettingsPanelPlugins.Count, definition.BackgroundPlugins.Count });
                var node = definition.ItemNodes[0];
                Assert.Equal(new object[] { BeltaBexDefinition.BeltaBexKind, Category.Hardware, ItemsAllowed.Many }, new object[] { node.Kind, node.Category, node.ItemsAllowed });
                Assert.Same(BeltaBexBackgroundPlugin.Instance, definition.BackgroundPlugins[0]);
                if (client == 1)
                    Assert.Equal(new[] { typeof(BeltaBexLiveViewItemPlugin), typeof(BeltaBexAttrViewItemPlugin) }, definition.ViewItemPlugins.Select(p => p.GetType()));
                definition.Close();
                // Close must leave all five lists empty.
                Assert.Empty(definition.ItemNodes.Concat<object>(definition.WorkSpacePlugins).Concat(definition.ViewItemPlugins)
                    .Concat(definition.SettingsPanelPlugins).Concat(definition.BackgroundPlugins));
            }
        }

        [Fact]
        public void WorkSpacePutsTheViewItemsInTheLayoutsPanes()
        {
            var workSpace = new BeltaBexWorkSpacePlugin();
            workSpace.Init();
            // The layout must match BeltaBexViewLayout, so pane 0 is the large live pane and pane
            // 1 is the narrow column.
            Assert.Equal(new BeltaBexViewLayout().Rectangles, workSpace.ViewAndLayoutItem.Layout);
            Assert.IsType<BeltaBexLiveViewItemPlugin>(workSpace.ViewAndLayoutItem.ViewItemPlugins[0]);
            Assert.IsType<BeltaBexAttrViewItemPlugin>(workSpace.ViewAndLayoutItem.ViewItemPlugins[1]);
        }

        [Fact]
        public void DefinitionAndSettingsPanelShowTheHelpPage()
        {
            Assert.IsType<HelpPage>(new BeltaBexDefinition().GenerateUserControl());
            Assert.IsType<HelpPage>(new BeltaBexSettingsPanelPlugin().GenerateUserControl());
        }

        [Fact]
        public void BackgroundPluginRecordsFaceMessagesUntilClosed()
        {
            var detection = new PluginIntenalData.FaceRecognitionDetectionData();
            var compare = new PluginIntenalData.FaceRecognitionCompareData();
            try
            {
                BeltaBexBackgroundPlugin.Instance.Init();
                Send(BeltaBexDefinition.FaceRecognitionDetectionData, detection);
                Send(BeltaBexDefinition.FaceRecognitionCompareData, compare);
                // The detection sent after Close must not be recorded, so each list holds exactly
                // the one record sent while initialised.
                BeltaBexBackgroundPlugin.Instance.Close();
                Send(BeltaBexDefinition.FaceRecognitionDetectionData, new PluginIntenalData.FaceRecognitionDetectionData());
                Assert.Equal(new[] { detection }, PluginIntenalData.FaceRecognitionHistoricalData.faceDetectionData);
                Assert.Equal(new[] { compare }, PluginIntenalData.FaceRecognitionHistoricalData.faceCompareData);
            }
            finally
            {
                // Clearing the shared lists keeps these records out of other tests, even when an
                // assertion fails.
                PluginIntenalData.FaceRecognitionHistoricalData.faceDetectionData.Clear();
                PluginIntenalData.FaceRecognitionHistoricalData.faceCompareData.Clear();
            }
        }

        [Fact]
        public void LiveControlShowsTheNewestRecordUntilClosed()
        {
            var control = new BeltaBexLiveViewItemUserControl();
            control.Init();
            // The detection is sent before the comparison, so the label must show the comparison's
            // fields; the detection sent after Close must not replace them.
            Send(BeltaBexDefinition.FaceRecognitionDetectionData, new PluginIntenalData.FaceRecognitionDetectionData { gender = "male" });
            var compare = new PluginIntenalData.FaceRecognitionCompareData { gender = "female", age = 29, name = "Ana Ruiz", simirality = "92%",
                faceDatabaseName = "Staff", sceneImage = new Bitmap(4, 4), databaseImage = new Bitmap(4, 4) };
            Send(BeltaBexDefinition.FaceRecognitionCompareData, compare);
            control.Close();
            Send(BeltaBexDefinition.FaceRecognitionDetectionData, new PluginIntenalData.FaceRecognitionDetectionData { gender = "male" });

            var text = control.Controls.OfType<Label>().Single().Text;
            foreach (var field in new[] { "Gender: female", "Age: 29", "Name: Ana Ruiz", "Similarity: 92%", "Face database: Staff" })
                Assert.Contains(field, text);
            // Picture boxes come in the order they were added: scene first, then database.
            Assert.Equal(new[] { compare.sceneImage, compare.databaseImage }, control.Controls.OfType<PictureBox>().Select(p => p.Image));
        }

        [Fact]
        public void AttrControlListsEachReadingAndOnlyExactTrueIsRed()
        {
            var readings = PluginIntenalData.ThermalHistoricalData.temperatureDataList;
            // The three readings differ only in IsOverTemp, and the expected true, false, false
            // means only the exact upper-case "TRUE" turns a box red.
            readings.AddRange(new[] { "TRUE", "true", "FALSE" }.Select(flag => new PluginIntenalData.ThermalMeasureTemperatureData { IsOverTemp = flag }));
            try
            {
                var control = new BeltaBexAttrViewItemUserControl();
                control.Init();
                // A box counts as red when any of its direct child controls has a red ForeColor.
                var red = control.Controls.OfType<BeltaBexAttrGroupBox>().Select(box => box.Controls.Cast<Control>().Any(c => c.ForeColor == Color.Red));
                Assert.Equal(new[] { true, false, false }, red);
            }
            finally
            {
                readings.Clear();
            }
        }

        [Fact]
        public void AttrFormShowsTheReadingItWasGiven()
        {
            // The time is Local-kind, so ToLocalTime leaves it unchanged and the expected text
            // holds in any time zone.
            var reading = new PluginIntenalData.ThermalMeasureTemperatureData { HighTemp = "38.4°C", IsOverTemp = "TRUE", IsUnderTemp = "FALSE",
                time = new DateTime(2026, 12, 13, 8, 3, 42, DateTimeKind.Local), sceneImage = new Bitmap(4, 4) };
            var form = new BeltaBexAttrForm();
            form.initData(reading);
            Assert.Same(reading.sceneImage, form.Controls.OfType<PictureBox>().Single().Image);
            // The label puts IsOverTemp after "High Temp" and IsUnderTemp after "Low Temp".
            Assert.Equal("Temperature: 38.4°C\nHigh Temp: TRUE\nLow Temp: FALSE\nTime: 2026-12-13 08:03:42", form.Controls.OfType<Label>().Single().Text);
        }
    }
}

/*
 * Runs the plug-in outside its host: the first argument picks the EnvironmentType, then the
 * definition and its matching background plugins are initialised, and a WinForms window stands in
 * for the host's views. In SmartClient, each workspace's view item controls are placed on its 1000
 * x 1000 layout and settings panels are stacked below. Other environments list the item node names
 * and the definition's own control. Every Init pushes its Close onto one stack, which is emptied
 * when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VideoOS.Platform;
using Message = VideoOS.Platform.Messaging.Message;

namespace BeltaBex.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in in the environment named by the first argument, shows
    /// what that environment shows, and feeds it the readings file named by the second argument,
    /// which stands in for the cameras.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Enum.Parse is case-sensitive here, so the argument must be spelled exactly like an
            // enum member. Any other text throws ArgumentException before anything starts, and
            // with no arguments SmartClient is used.
            var environment = args.Length > 0 ? (EnvironmentType)Enum.Parse(typeof(EnvironmentType), args[0]) : EnvironmentType.SmartClient;
            EnvironmentManager.Instance.EnvironmentType = environment;
            // Close actions are pushed as each part is initialised and popped on close, so parts
            // close in reverse order: view item controls first, the definition last.
            var closing = new Stack<Action>();
            var definition = new BeltaBexDefinition();
            definition.Init();
            closing.Push(definition.Close);
            // Only background plugins that list the chosen environment are started;
            // BeltaBexBackgroundPlugin lists every EnvironmentType value.
            foreach (var backgroundPlugin in definition.BackgroundPlugins.Where(b => b.TargetEnvironments.Contains(environment)))
            {
                backgroundPlugin.Init();
                closing.Push(backgroundPlugin.Close);
            }
            // Readings are read before any view item control is initialised, because thermal
            // records go straight into the static history, which the temperature list reads only
            // once, in its Init.
            var messages = args.Length > 1 ? ReadReadings(args[1]) : new List<Message>();

            var window = new Form { Text = definition.Name + " - " + environment, Size = new Size(1200, 800) };
            if (environment == EnvironmentType.SmartClient)
            {
                foreach (var workSpace in definition.WorkSpacePlugins)
                {
                    workSpace.Init();
                    closing.Push(workSpace.Close);
                    var view = new Panel { Dock = DockStyle.Fill };
                    foreach (var pane in workSpace.ViewAndLayoutItem.ViewItemPlugins)
                    {
                        pane.Value.Init();
                        closing.Push(pane.Value.Close);
                        var control = pane.Value.GenerateViewItemManager().GenerateViewItemUserControl();
                        control.BorderStyle = BorderStyle.FixedSingle;
                        // This is where the live control registers its message receivers, so it
                        // must run before the messages are sent on Shown.
                        control.Init();
                        closing.Push(control.Close);
                        var cell = workSpace.ViewAndLayoutItem.Layout[pane.Key];
                        // Cells are on a 1000 x 1000 grid and are scaled to the panel on each
                        // resize, multiplying before dividing to keep integer precision. For a
                        // 1200-wide panel, the cell (750, 0, 250, 1000) gets X 900 and width 300.
                        view.Resize += (sender, e) => control.Bounds = new Rectangle(cell.X * view.Width / 1000, cell.Y * view.Height / 1000,
                            cell.Width * view.Width / 1000, cell.Height * view.Height / 1000);
                        view.Controls.Add(control);
                    }
                    window.Controls.Add(view);
                }
                foreach (var settingsPanel in definition.SettingsPanelPlugins)
                {
                    settingsPanel.Init();
                    closing.Push(settingsPanel.Close);
                    var panel = new GroupBox { Text = settingsPanel.Name + " settings", Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    var control = settingsPanel.GenerateUserControl();
                    control.Location = panel.DisplayRectangle.Location;
                    panel.Controls.Add(control);
                    window.Controls.Add(panel);
                }
            }
            else
            {
                var page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                foreach (var itemNode in definition.ItemNodes)
                    page.Controls.Add(new Label { Text = "Item: " + itemNode.Name, AutoSize = true });
                page.Controls.Add(definition.GenerateUserControl());
                window.Controls.Add(page);
            }
            // Sending on Shown waits until every control has registered its receivers, and the
            // messages are delivered on the UI thread.
            window.Shown += (sender, e) => messages.ForEach(EnvironmentManager.Instance.SendMessage);
            window.FormClosed += (sender, e) => { while (closing.Count > 0) closing.Pop()(); };
            Application.Run(window);
        }

        /// <summary>
        /// One record a line: its kind, then field=value pairs separated by ';'. Thermal readings go
        /// straight into the history; face records come back as the messages to send.
        /// </summary>
        static List<Message> ReadReadings(string path)
        {
            var kinds = new Dictionary<string, Type>
            {
                { "thermal", typeof(PluginIntenalData.ThermalMeasureTemperatureData) },
                { "detection", typeof(PluginIntenalData.FaceRecognitionDetectionData) },
                { "compare", typeof(PluginIntenalData.FaceRecognitionCompareData) }
            };
            var messages = new List<Message>();
            foreach (var line in File.ReadAllLines(path).Where(l => l.Trim() != ""))
            {
                // Splits only at the first space: "compare gender=female; age=29" gives the kind
                // "compare" and one string of fields. An unknown kind throws KeyNotFoundException
                // on the next line.
                var parts = line.Trim().Split(new[] { ' ' }, 2);
                var record = Activator.CreateInstance(kinds[parts[0]]);
                // A line with only a kind has no second part, so its record keeps its default
                // values.
                foreach (var field in parts.Skip(1).SelectMany(p => p.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)))
                {
                    var nameValue = field.Split(new[] { '=' }, 2);
                    var property = record.GetType().GetProperty(nameValue[0].Trim());
                    var value = nameValue[1].Trim();
                    // A Bitmap value names an image file relative to the readings file's folder.
                    // Other values are converted with the invariant culture, so "36.5" parses the
                    // same under any machine locale.
                    property.SetValue(record, property.PropertyType == typeof(Bitmap) ? new Bitmap(Path.Combine(Path.GetDirectoryName(path), value))
                        : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                }
                // Thermal records are never sent as messages; face records become messages whose
                // id is picked by the record's type.
                if (record is PluginIntenalData.ThermalMeasureTemperatureData)
                    PluginIntenalData.ThermalHistoricalData.temperatureDataList.Add((PluginIntenalData.ThermalMeasureTemperatureData)record);
                else
                    messages.Add(new Message(record is PluginIntenalData.FaceRecognitionDetectionData ? BeltaBexDefinition.FaceRecognitionDetectionData
                        : BeltaBexDefinition.FaceRecognitionCompareData, record));
            }
            return messages;
        }
    }
}

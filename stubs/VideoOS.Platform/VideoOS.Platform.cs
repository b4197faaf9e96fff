// Stand-in for the host's VideoOS.Platform SDK, which can't be had here: only the types and members
// that the plug-in overrides or calls, and what the example (the host's part) reads back from them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Background;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using Message = VideoOS.Platform.Messaging.Message;

namespace VideoOS.Platform
{
    public enum EnvironmentType { SmartClient, Administration, Service }
    public enum Category { Hardware }
    public enum ItemsAllowed { Many }

    public class Item { }
    public class SecurityAction { }
    public class FQID { }

    public class ItemNode
    {
        /// <summary>
        /// This stub keeps only kind, name, category and itemsAllowed, dropping parentKind, both
        /// images, namePlural and includeInExport, which the SDK's ItemNode keeps.
        /// </summary>
        public ItemNode(Guid kind, Guid parentKind, string name, Image image, string namePlural, Image imagePlural,
            Category category, bool includeInExport, ItemsAllowed itemsAllowed)
        {
            Kind = kind;
            Name = name;
            Category = category;
            ItemsAllowed = itemsAllowed;
        }

        public Guid Kind { get; private set; }
        public string Name { get; private set; }
        public Category Category { get; private set; }
        public ItemsAllowed ItemsAllowed { get; private set; }
    }

    public abstract class PluginDefinition
    {
        public abstract void Init();
        public abstract void Close();
        public abstract Guid Id { get; }
        public abstract Guid SharedNodeId { get; }
        public abstract string Name { get; }
        public abstract string Manufacturer { get; }
        public abstract string VersionString { get; }
        public abstract Image Icon { get; }
        public abstract List<string> PluginDefinedMessageIds { get; }
        public abstract List<SecurityAction> SecurityActions { get; set; }
        public abstract List<ItemNode> ItemNodes { get; }
        public abstract ICollection<TabPlugin> TabPlugins { get; }
        public abstract List<ToolsOptionsDialogPlugin> ToolsOptionsDialogPlugins { get; }
        public abstract UserControl GenerateUserControl();
        public abstract bool UserControlFillEntirePanel { get; }
        public abstract List<ViewItemPlugin> ViewItemPlugins { get; }
        public abstract Collection<SettingsPanelPlugin> SettingsPanelPlugins { get; }
        public abstract List<SidePanelPlugin> SidePanelPlugins { get; }
        public abstract List<WorkSpacePlugin> WorkSpacePlugins { get; }
        public abstract List<ViewItemToolbarPlugin> ViewItemToolbarPlugins { get; }
        public abstract List<WorkSpaceToolbarPlugin> WorkSpaceToolbarPlugins { get; }
        public abstract List<ViewLayout> ViewLayouts { get; }
        public abstract List<BackgroundPlugin> BackgroundPlugins { get; }
    }

    /// <summary>
    /// The host's environment and message bus: a message goes to every receiver registered with a
    /// filter that names its id, on the sender's thread.
    /// </summary>
    public class EnvironmentManager
    {
        private class Registration
        {
            public MessageReceiver Receiver;
            public string MessageId;
        }

        private readonly List<Registration> _registrations = new List<Registration>();

        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        public EnvironmentType EnvironmentType { get; set; }

        public object RegisterReceiver(MessageReceiver receiver, MessageIdFilter filter)
        {
            var registration = new Registration { Receiver = receiver, MessageId = filter.MessageId };
            _registrations.Add(registration);
            return registration;
        }

        public void UnRegisterReceiver(object registration)
        {
            _registrations.Remove((Registration)registration);
        }

        public void SendMessage(Message message)
        {
            foreach (var registration in _registrations.ToArray())
            {
                if (registration.MessageId == message.MessageId)
                    registration.Receiver(message, null, null);
            }
        }
    }
}

namespace VideoOS.Platform.Messaging
{
    public delegate object MessageReceiver(Message message, FQID destination, FQID sender);

    public class Message
    {
        public Message(string messageId, object data)
        {
            MessageId = messageId;
            Data = data;
        }

        public string MessageId { get; private set; }
        public object Data { get; private set; }
    }

    public class MessageIdFilter
    {
        public MessageIdFilter(string messageId)
        {
            MessageId = messageId;
        }

        public string MessageId { get; private set; }
    }
}

namespace VideoOS.Platform.Client
{
    public abstract class ViewItemPlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract Image Icon { get; }
        public abstract void Init();
        public abstract void Close();
        public abstract ViewItemManager GenerateViewItemManager();
    }

    public abstract class ViewItemManager
    {
        public abstract ViewItemUserControl GenerateViewItemUserControl();
    }

    public class ViewItemUserControl : UserControl
    {
        public virtual void Init() { }
        public virtual void Close() { }
    }

    /// <summary>
    /// A workspace's one view: its panes on a 1000 x 1000 grid, and the view item plugin put in each.
    /// </summary>
    public class ViewAndLayoutItem
    {
        public Rectangle[] Layout { get; set; } = new Rectangle[0];
        public Dictionary<int, ViewItemPlugin> ViewItemPlugins { get; } = new Dictionary<int, ViewItemPlugin>();

        /// <summary>
        /// This stub ignores the properties argument; the SDK keeps it as the inserted view item's
        /// properties.
        /// </summary>
        public void InsertViewItemPlugin(int index, ViewItemPlugin viewItemPlugin, Dictionary<string, string> properties)
        {
            ViewItemPlugins[index] = viewItemPlugin;
        }
    }

    public abstract class WorkSpacePlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract void Init();
        public abstract void Close();
        public ViewAndLayoutItem ViewAndLayoutItem { get; } = new ViewAndLayoutItem();
    }

    public abstract class ViewLayout
    {
        public abstract Guid Id { get; }
        public abstract string DisplayName { get; }
        public abstract Image Icon { get; }
        public abstract Rectangle[] Rectangles { get; }
    }

    public abstract class SettingsPanelPlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract void Init();
        public abstract void Close();
        public abstract UserControl GenerateUserControl();
        public abstract bool TrySaveChanges(out string errorMessage);
    }

    public abstract class SidePanelPlugin { }
    public abstract class ViewItemToolbarPlugin { }
    public abstract class WorkSpaceToolbarPlugin { }
    public abstract class ToolsOptionsDialogPlugin { }
}

namespace VideoOS.Platform.Admin
{
    public abstract class TabPlugin { }
}

namespace VideoOS.Platform.Background
{
    public abstract class BackgroundPlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract void Init();
        public abstract void Close();
        public abstract List<EnvironmentType> TargetEnvironments { get; }
    }
}

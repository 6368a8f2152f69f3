// Stand-in for the host SDK (VideoOS.Platform core): items, plug-in definition, environment and configuration.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Util;

namespace VideoOS.Platform
{
    public enum FolderType { No, SystemDefined, UserDefined }

    public enum ItemHierarchy { SystemDefined, UserDefined }

    public enum Category { General }

    public enum ItemsAllowed { Many }

    public enum EnvironmentType { SmartClient, Administration }

    public delegate object MessageReceiver(Message message, FQID destination, FQID sender);

    public static class Kind
    {
        public static readonly Guid Camera = new Guid("4a13e671-34d5-431c-8398-660537bd3906");
        public static readonly Guid Server = new Guid("36e4b8f5-1a7f-4c61-9b38-b4e1e4f5d0a2");
    }

    public class ServerId
    {
        public Guid Id { get; set; }

        public override bool Equals(object obj) => obj is ServerId other && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();
    }

    public class FQID
    {
        public ServerId ServerId { get; set; }
        public Guid ObjectId { get; set; }
        public Guid Kind { get; set; }
        public FolderType FolderType { get; set; }

        public override string ToString() => $"Server:{ServerId?.Id} Kind:{Kind} Object:{ObjectId} Folder:{FolderType}";
    }

    public class Item
    {
        internal readonly List<Item> Children = new List<Item>();

        public Item() { }

        public Item(FQID fqid, string name)
        {
            FQID = fqid;
            Name = name;
        }

        public FQID FQID { get; set; }
        public string Name { get; set; }
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public List<Item> GetChildren() => Children.ToList();
    }

    public class ItemNode
    {
        public ItemNode(Guid kind, Guid parentKind, string name, Image image, string namePlural, Image imagePlural,
            Category category, bool userCreatable, ItemsAllowed itemsAllowed, ItemManager itemManager)
        {
            // Only kind, plural name and item manager are kept in this stub; name, parent kind,
            // images, category and the other flags are dropped, while the SDK's ItemNode keeps
            // them.
            Kind = kind;
            NamePlural = namePlural;
            ItemManager = itemManager;
        }

        public Guid Kind { get; }
        public string NamePlural { get; }
        public ItemManager ItemManager { get; }
    }

    public abstract class PluginDefinition
    {
        public AdminPlacementHint AdminPlacementHint { get; set; }
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract Image Icon { get; }
        public abstract Guid SharedNodeId { get; }
        public abstract string SharedNodeName { get; }
        public abstract string Manufacturer { get; }
        public abstract string VersionString { get; }
        public abstract List<ItemNode> ItemNodes { get; }
        public abstract List<Background.BackgroundPlugin> BackgroundPlugins { get; }
        public abstract List<WorkSpacePlugin> WorkSpacePlugins { get; }
        public abstract List<ViewItemPlugin> ViewItemPlugins { get; }
        public abstract Collection<SettingsPanelPlugin> SettingsPanelPlugins { get; }
        public abstract void Init();
        public abstract void Close();
        public abstract System.Windows.Forms.UserControl GenerateUserControl();
    }

    /// <summary>The host program sets EnvironmentType; messages sent here reach the receivers of this process at once.</summary>
    public class EnvironmentManager
    {
        private readonly List<Tuple<MessageReceiver, string>> _receivers = new List<Tuple<MessageReceiver, string>>();

        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        public EnvironmentType EnvironmentType { get; set; } = EnvironmentType.Administration;

        public FQID MasterSite => Configuration.Instance.ServerFQID;

        public object RegisterReceiver(MessageReceiver receiver, MessageIdFilter filter)
        {
            var registration = Tuple.Create(receiver, filter.MessageId);
            lock (_receivers) _receivers.Add(registration);
            return registration;
        }

        public void UnRegisterReceiver(object registration)
        {
            lock (_receivers) _receivers.Remove((Tuple<MessageReceiver, string>)registration);
        }

        public void SendMessage(Message message)
        {
            List<Tuple<MessageReceiver, string>> receivers;
            lock (_receivers) receivers = _receivers.Where(r => r.Item2 == message.MessageId).ToList();
            receivers.ForEach(r => r.Item1(message, null, null));
        }
    }

    /// <summary>Item and options configurations, kept in files of the stand-in's data folder.</summary>
    public class Configuration
    {
        private const string ItemsFile = "items.xml", OptionsFile = "options.xml";
        private readonly object _lock = new object();
        private XDocument _items;
        private string _itemsFolder;

        public static Configuration Instance { get; } = new Configuration();

        public FQID ServerFQID => Site.Current.ServerFQID;

        private XDocument Items
        {
            get
            {
                if (_items == null || _itemsFolder != StandInData.Folder)
                    RefreshConfiguration(Guid.Empty);
                return _items;
            }
        }

        /// <summary>
        /// The kind argument is ignored: every call rereads all item configurations from the data
        /// folder, whereas the SDK refreshes the given kind.
        /// </summary>
        public void RefreshConfiguration(Guid kind)
        {
            lock (_lock)
            {
                _itemsFolder = StandInData.Folder;
                _items = StandInData.Load(ItemsFile, "items");
            }
        }

        public List<Item> GetItemConfigurations(Guid pluginId, Item parentItem, Guid kind)
        {
            lock (_lock)
                return Items.Root.Elements().Where(e => (Guid)e.Attribute("plugin") == pluginId && (Guid)e.Attribute("kind") == kind)
                    .Select(ToItem).ToList();
        }

        public void SaveItemConfiguration(Guid pluginId, Item item)
        {
            lock (_lock)
            {
                Find(pluginId, item)?.Remove();
                Items.Root.Add(new XElement("item",
                    new XAttribute("plugin", pluginId),
                    new XAttribute("server", item.FQID.ServerId?.Id ?? Guid.Empty),
                    new XAttribute("kind", item.FQID.Kind),
                    new XAttribute("object", item.FQID.ObjectId),
                    new XAttribute("folder", item.FQID.FolderType),
                    new XAttribute("name", item.Name ?? string.Empty),
                    item.Properties.Select(p => new XElement("property", new XAttribute("key", p.Key), new XAttribute("value", p.Value ?? string.Empty)))));
                StandInData.Save(_items, ItemsFile);
            }
        }

        public void DeleteItemConfiguration(Guid pluginId, Item item)
        {
            lock (_lock)
            {
                Find(pluginId, item)?.Remove();
                StandInData.Save(_items, ItemsFile);
            }
        }

        public Item GetItem(FQID fqid) => GetItem(fqid.ObjectId, fqid.Kind);

        /// <summary>A saved item configuration or a camera of the site; null if none has this id and kind.</summary>
        public Item GetItem(Guid id, Guid kind)
        {
            lock (_lock)
            {
                var element = Items.Root.Elements().FirstOrDefault(e => (Guid)e.Attribute("object") == id && (Guid)e.Attribute("kind") == kind);
                return element != null ? ToItem(element) : Site.Current.Cameras.FirstOrDefault(c => c.FQID.ObjectId == id && c.FQID.Kind == kind);
            }
        }

        /// <summary>
        /// Camera hierarchies of the site: [0] is the root folder; a site file whose root says topLevel="children" lists the
        /// root's children instead (several top-level items, or none), as a host with several top-level items does.
        /// </summary>
        public List<Item> GetItemsByKind(Guid kind, ItemHierarchy hierarchy)
        {
            // Any kind but camera gives an empty list in this stub, unlike the SDK, which also
            // returns items of other kinds such as servers.
            if (kind != Kind.Camera)
                return new List<Item>();
            var root = hierarchy == ItemHierarchy.UserDefined ? Site.Current.UserDefinedRoot : Site.Current.SystemDefinedRoot;
            return (string)Site.Current.Root.Attribute("topLevel") == "children" ? root.GetChildren() : new List<Item> { root };
        }

        public XmlNode GetOptionsConfiguration(Guid id, bool userPrivate)
        {
            lock (_lock)
            {
                var option = FindOption(StandInData.Load(OptionsFile, "options"), id, userPrivate);
                if (option == null)
                    return null;
                var doc = new XmlDocument();
                doc.LoadXml(option.Elements().First().ToString());
                return doc.DocumentElement;
            }
        }

        public void SaveOptionsConfiguration(Guid id, bool userPrivate, XmlNode node)
        {
            lock (_lock)
            {
                var options = StandInData.Load(OptionsFile, "options");
                FindOption(options, id, userPrivate)?.Remove();
                options.Root.Add(new XElement("option", new XAttribute("id", id), new XAttribute("user", userPrivate ? Environment.UserName : string.Empty),
                    XElement.Parse(node.OuterXml)));
                StandInData.Save(options, OptionsFile);
            }
        }

        private static XElement FindOption(XDocument options, Guid id, bool userPrivate) =>
            options.Root.Elements().FirstOrDefault(e => (Guid)e.Attribute("id") == id && (string)e.Attribute("user") == (userPrivate ? Environment.UserName : string.Empty));

        private XElement Find(Guid pluginId, Item item) =>
            Items.Root.Elements().FirstOrDefault(e => (Guid)e.Attribute("plugin") == pluginId && (Guid)e.Attribute("object") == item.FQID.ObjectId);

        private static Item ToItem(XElement e)
        {
            var item = new Item(new FQID
            {
                ServerId = new ServerId { Id = (Guid)e.Attribute("server") },
                Kind = (Guid)e.Attribute("kind"),
                ObjectId = (Guid)e.Attribute("object"),
                FolderType = (FolderType)Enum.Parse(typeof(FolderType), (string)e.Attribute("folder"))
            }, (string)e.Attribute("name"));
            foreach (var p in e.Elements("property"))
                item.Properties[(string)p.Attribute("key")] = (string)p.Attribute("value");
            return item;
        }
    }

    public class ClientControl
    {
        public static ClientControl Instance { get; } = new ClientControl();

        /// <summary>The time zone the operator chose in the Smart Client; the machine's own until one is chosen.</summary>
        public TimeZoneInfo SelectedTimeZoneInfo { get; set; } = TimeZoneInfo.Local;

        public FQID GeneratePlaybackController() => new FQID { ServerId = Configuration.Instance.ServerFQID.ServerId, ObjectId = Guid.NewGuid() };

        public ViewControl GenerateViewControl(List<ViewControlItem> items, List<Rectangle> layout) => new ViewControl(items);
    }
}

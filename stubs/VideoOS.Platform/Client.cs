// Stand-in for the host SDK (VideoOS.Platform.Client and .Background): Smart Client plug-in bases, view controls and the live frame source.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml;

namespace VideoOS.Platform.Client
{
    /// <summary>
    /// Provides the plug-in bases and controls with only what callers use. Settings panel
    /// properties live in a dictionary, loaded from and saved to Configuration.Instance as XML;
    /// loading clears the dictionary first, so keys missing from the stored node disappear.
    /// BitmapSource captures the synchronization context at Init and falls back to a default one,
    /// which posts to the thread pool. LiveStart posts a single frame, which is dropped if LiveStop
    /// or Close came first or Selected is false. Close clears IsInitialized, so a later LiveStart
    /// throws until Init runs again.
    /// </summary>
    public abstract class ViewItemPlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract Image Icon { get; }
        public abstract ViewItemManager GenerateViewItemManager();
        public abstract void Init();
        public abstract void Close();
    }

    public abstract class ViewItemManager
    {
        protected ViewItemManager(string name) { }

        public abstract ViewItemWpfUserControl GenerateViewItemWpfUserControl();
    }

    public class ViewItemWpfUserControl : System.Windows.Controls.UserControl
    {
        public virtual void Init() { }

        public virtual void Close() { }
    }

    public abstract class WorkSpacePlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public virtual bool IsSetupStateSupported => false;
        public ViewAndLayoutItem ViewAndLayoutItem { get; } = new ViewAndLayoutItem();
        public abstract void Init();
        public abstract void Close();
    }

    public class ViewAndLayoutItem
    {
        public Rectangle[] Layout { get; set; }
        public string Name { get; set; }
        private readonly Dictionary<int, Tuple<ViewItemPlugin, Dictionary<string, string>>> _viewItems = new Dictionary<int, Tuple<ViewItemPlugin, Dictionary<string, string>>>();

        public void InsertViewItemPlugin(int index, ViewItemPlugin plugin, Dictionary<string, string> properties) => _viewItems[index] = Tuple.Create(plugin, properties);
    }

    /// <summary>Options page; its properties are kept as an options configuration under Id: &lt;properties&gt;&lt;property key value/&gt;...</summary>
    public abstract class SettingsPanelPlugin
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public abstract Guid Id { get; }
        public abstract string Title { get; }
        public abstract void Init();
        public abstract void Close();
        public abstract System.Windows.Controls.UserControl GenerateUserControl();
        public abstract void CloseUserControl();
        public abstract bool TrySaveChanges(out string errorMessage);

        public string GetProperty(string key) => _properties.TryGetValue(key, out var value) ? value : null;

        public void SetProperty(string key, string value) => _properties[key] = value;

        public void LoadProperties(bool userPrivate)
        {
            _properties.Clear();
            var node = Configuration.Instance.GetOptionsConfiguration(Id, userPrivate);
            foreach (XmlElement property in node?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
                _properties[property.GetAttribute("key")] = property.GetAttribute("value");
        }

        public void SaveProperties(bool userPrivate)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("properties"));
            foreach (var property in _properties)
            {
                var element = doc.CreateElement("property");
                element.SetAttribute("key", property.Key);
                element.SetAttribute("value", property.Value);
                root.AppendChild(element);
            }
            Configuration.Instance.SaveOptionsConfiguration(Id, userPrivate, root);
        }
    }

    public delegate void NewBitmapEventHandler(Bitmap bitmap);

    /// <summary>Live frames of Item: a device stand-in that hands one blank frame after LiveStart, on the thread that called Init.</summary>
    public class BitmapSource
    {
        private SynchronizationContext _context;
        private bool _live;

        public FQID PlaybackFQID { get; set; }
        public Item Item { get; set; }
        public bool Selected { get; set; }
        public bool IsInitialized { get; private set; }
        public event NewBitmapEventHandler NewBitmapEvent;

        public void Init()
        {
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
            IsInitialized = true;
        }

        public void LiveStart()
        {
            if (!IsInitialized)
                throw new InvalidOperationException("BitmapSource not initialized");
            _live = true;
            _context.Post(_ =>
            {
                if (!_live || !Selected)
                    return;
                NewBitmapEvent?.Invoke(Live.BlankFrame.Create());
            }, null);
        }

        public void LiveStop() => _live = false;

        public void Close(bool disconnect)
        {
            _live = false;
            IsInitialized = false;
        }
    }

    public class ViewControlItem
    {
        public bool IsInitialized { get; set; }
    }

    public class MapViewControlItem : ViewControlItem
    {
        public MapViewControlItem(int index, Guid mapId)
        {
            Index = index;
            MapId = mapId;
        }

        public int Index { get; }
        public Guid MapId { get; }
        public bool IsAutoMaximize { get; set; }
    }

    /// <summary>Compile-level: the Smart Client's view of the given items.</summary>
    public class ViewControl : System.Windows.Controls.UserControl
    {
        private readonly List<ViewControlItem> _items;

        internal ViewControl(List<ViewControlItem> items) => _items = items;

        public void Close() => _items.Clear();
    }
}

namespace VideoOS.Platform.Live
{
    internal static class BlankFrame
    {
        internal static Bitmap Create()
        {
            var frame = new Bitmap(640, 360);
            using (var g = Graphics.FromImage(frame))
                g.Clear(Color.DimGray);
            return frame;
        }
    }
}

namespace VideoOS.Platform.Background
{
    public abstract class BackgroundPlugin
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract List<EnvironmentType> TargetEnvironments { get; }
        public abstract void Init();
        public abstract void Close();
    }
}

// Stands in for the host's Management Client: loads the plug-in's PluginDefinition and shows its shared node,
// item nodes and items in a tree with their pages, a context menu and a Save button.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Messaging;

namespace ManagementClient
{
    /// <summary>
    /// Main loads the SelviRio.Plugins assembly, takes the first concrete PluginDefinition subclass
    /// it finds, calls Init on it and on each item manager, and then runs the form. The form also
    /// runs an IntegrationService.Service in-process, which the check box starts and stops.
    /// Selecting a node swaps the page in the right panel: the old page's release action runs and
    /// the page is disposed before the new one is made, and an item's detail page is filled only
    /// after it is docked. Save is enabled by user changes or a rename, and cleared unless
    /// ValidateAndSaveUserControl returns false. The refresh-tree message rebuilds the tree on the
    /// UI thread, and _rebuilding stops AfterSelect from reloading the page while nodes are
    /// re-added.
    /// </summary>
    internal class MainForm : Form
    {
        private readonly PluginDefinition _definition;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly Button _save = new Button { Text = "Save", Dock = DockStyle.Bottom, Enabled = false };
        private readonly CheckBox _serviceRunning = new CheckBox { Text = "Integration service running", Dock = DockStyle.Bottom, Checked = true };
        private readonly IntegrationService.Service _service = new IntegrationService.Service();
        private readonly object _refreshReceiver;
        private Control _page;
        private Action _release;
        private ItemManager _pageManager;
        private bool _rebuilding;

        [STAThread]
        private static void Main()
        {
            // Under Mono, visual styles (which the plug-in's pages draw with) need the GTK theme engine.
            if (Environment.GetEnvironmentVariable("MONO_VISUAL_STYLES") == null)
                Environment.SetEnvironmentVariable("MONO_VISUAL_STYLES", "gtkplus");
            Application.EnableVisualStyles();
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Administration;
            Type[] types;
            try { types = Assembly.Load("SelviRio.Plugins").GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            var definition = (PluginDefinition)Activator.CreateInstance(types.First(t => t != null && !t.IsAbstract && t.IsSubclassOf(typeof(PluginDefinition))));
            definition.Init();
            foreach (var itemNode in definition.ItemNodes)
                itemNode.ItemManager.Init();
            Application.Run(new MainForm(definition));
        }

        private MainForm(PluginDefinition definition)
        {
            _definition = definition;
            Text = definition.Name;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            _split.Panel1.Controls.Add(_tree);
            _split.Panel1.Controls.Add(_serviceRunning);
            _service.Start();
            _serviceRunning.CheckedChanged += (s, e) => { if (_serviceRunning.Checked) _service.Start(); else _service.Stop(); };
            _split.Panel2.Controls.Add(_save);
            Controls.Add(_split);
            _split.SplitterDistance = 250;
            foreach (var itemNode in definition.ItemNodes)
                itemNode.ItemManager.ConfigurationChangedByUser += (s, e) => _save.Enabled = true;
            _tree.AfterSelect += (s, e) => { if (!_rebuilding) ShowPage(e.Node); };
            _tree.NodeMouseClick += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                _tree.SelectedNode = e.Node;
                ShowMenu(e.Node, e.Location);
            };
            _save.Click += (s, e) => { if (_pageManager?.ValidateAndSaveUserControl() != false) _save.Enabled = false; };
            _refreshReceiver = EnvironmentManager.Instance.RegisterReceiver((m, d, r) => { BeginInvoke((Action)BuildTree); return null; },
                new MessageIdFilter(MessageId.System.ApplicationRefreshTreeViewCommand));
            FormClosed += (s, e) =>
            {
                EnvironmentManager.Instance.UnRegisterReceiver(_refreshReceiver);
                _release?.Invoke();
                _definition.Close();
            };
            BuildTree();
        }

        // Rebuilds the tree from the plug-in and keeps the selected node (and its page) when it is still there.
        private void BuildTree()
        {
            var key = _tree.SelectedNode?.Name;
            _rebuilding = true;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            var root = _tree.Nodes.Add("", _definition.SharedNodeName);
            foreach (var itemNode in _definition.ItemNodes)
            {
                var group = root.Nodes.Add(itemNode.Kind.ToString(), itemNode.NamePlural);
                group.Tag = itemNode;
                foreach (var item in itemNode.ItemManager.GetItems())
                    group.Nodes.Add(item.FQID.ObjectId.ToString(), item.Name).Tag = item;
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
            var same = key == null ? null : _tree.Nodes.Find(key, true).FirstOrDefault();
            if (same != null) _tree.SelectedNode = same;
            _rebuilding = false;
            if (same == null) _tree.SelectedNode = root;
        }

        private void ShowPage(TreeNode node)
        {
            _release?.Invoke();
            _release = null;
            _page?.Dispose();
            _save.Enabled = false;
            var itemNode = node.Tag as ItemNode;
            var item = node.Tag as Item;
            _pageManager = (itemNode ?? node.Parent?.Tag as ItemNode)?.ItemManager;
            if (item != null)
            {
                _page = _pageManager.GenerateDetailUserControl();
                _release = _pageManager.ReleaseUserControl;
            }
            else if (itemNode != null)
            {
                var overview = _pageManager.GenerateOverviewUserControl();
                _page = overview;
                _release = overview.Close;
            }
            else
                _page = _definition.GenerateUserControl();
            _page.Dock = DockStyle.Fill;
            _split.Panel2.Controls.Add(_page);
            _page.BringToFront();
            if (item != null)
                _pageManager.FillUserControl(item);
        }

        private void ShowMenu(TreeNode node, Point at)
        {
            var itemNode = node.Tag as ItemNode ?? node.Parent?.Tag as ItemNode;
            if (itemNode == null) return;
            var manager = itemNode.ItemManager;
            var item = node.Tag as Item;
            var menu = new ContextMenuStrip();
            if (item == null && manager.IsContextMenuValid("ADD"))
                menu.Items.Add("Add", null, (s, e) =>
                {
                    var created = manager.CreateItem(null, new FQID
                    {
                        ServerId = Configuration.Instance.ServerFQID.ServerId,
                        FolderType = FolderType.No,
                        Kind = itemNode.Kind,
                        ObjectId = Guid.NewGuid()
                    });
                    BuildTree();
                    _tree.SelectedNode = _tree.Nodes.Find(created.FQID.ObjectId.ToString(), true).FirstOrDefault();
                });
            if (item != null && manager.IsContextMenuValid("DELETE"))
                menu.Items.Add("Delete", null, (s, e) =>
                {
                    manager.DeleteItem(item);
                    _tree.SelectedNode = node.Parent;
                    BuildTree();
                });
            if (item != null && manager.IsContextMenuValid("RENAME"))
                menu.Items.Add("Rename", null, (s, e) =>
                {
                    var name = Prompt(node.Text);
                    if (string.IsNullOrEmpty(name)) return;
                    manager.SetItemName(name);
                    node.Text = name;
                    _save.Enabled = true;
                });
            foreach (var entry in manager.GetContextMenu(item))
                menu.Items.Add(entry.DisplayName, null, (s, e) => entry.Click());
            if (menu.Items.Count > 0) menu.Show(_tree, at);
        }

        private string Prompt(string text)
        {
            var box = new TextBox { Text = text, Dock = DockStyle.Top };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var form = new Form { Text = "Rename", ClientSize = new Size(300, 60), AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.AddRange(new Control[] { box, ok });
                return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }
    }
}

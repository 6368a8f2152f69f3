/*
 * Drives the Zone mappings tab and its Add/Edit and zone-selector dialogs end to end, through
 * their own controls and private handlers, against a tracking server seeded from Data and a host
 * site read from files. Each tab test saves a server entry holding chosen mappings, reloads the
 * plug-in as after a restart, opens the tab and waits for the host's maps. Modal dialogs are
 * worked by callbacks queued on each dialog's own message loop, and those callbacks can nest.
 * Assertions read the list's rows, the settings the tab holds and the audit log in the per-test
 * site folder. The server address is shared by every test in the class, while the site folder and
 * the change counter belong to each test instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins;
using SelviRio.Plugins.Admin;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using Xunit;
using static SelviRio.Tests.TestHost;

namespace SelviRio.Tests
{
    /// <summary>
    /// The Zone mappings tab of a server entry (UCZoneMappings) with its Add/Edit dialog (ZoneMappingForm) and zone selector
    /// (ZoneSelectorForm), against the host stand-in's site and the tracking server replacement started in process.
    /// </summary>
    public class ZoneMappingsTests
    {
        /// <summary>
        /// These match the user and password in Data. Open saves them on the panel, and Server
        /// passes them to dialogs built directly.
        /// </summary>
        private const string User = "zones", Password = "pw";
        /// <summary>
        /// Two maps hold nested zones under children: map 7 holds zones 70, 701, 702, 7021, 7022
        /// and 71, and map 8 holds 80 and 801 plus a zone "Yard" whose id 8 equals its map's id,
        /// which one test relies on.
        /// </summary>
        private const string Data = @"{ ""user"": ""zones"", ""password"": ""pw"", ""maps"": [
            { ""id"": 7, ""name"": ""Main hall"", ""zones"": [
                { ""id"": 70, ""name"": ""North side"", ""children"": [ { ""id"": 701, ""name"": ""Lobby"" },
                    { ""id"": 702, ""name"": ""Gallery"", ""children"": [ { ""id"": 7021, ""name"": ""Gallery East"" }, { ""id"": 7022, ""name"": ""Gallery West"" } ] } ] },
                { ""id"": 71, ""name"": ""South side"" } ] },
            { ""id"": 8, ""name"": ""Depot"", ""zones"": [ { ""id"": 80, ""name"": ""Loading bay"", ""children"": [ { ""id"": 801, ""name"": ""Bay 1"" } ] },
                { ""id"": 8, ""name"": ""Yard"" } ] } ] }";

        /// <summary>
        /// Static, so the server is started once for the class and every test talks to the same
        /// seeded data.
        /// </summary>
        private static readonly string BaseAddress = TestHost.StartTrackingServer(Data);
        /// <summary>
        /// Each test instance gets its own site folder, and Audit reads audit.log from there.
        /// </summary>
        private readonly string site = NewSite();
        /// <summary>
        /// Bumped by the ConfigurationChangedByUser handler that Start attaches. A tab test asserts
        /// on it after resetting it.
        /// </summary>
        private int changes;


        /// <summary>Loads the plug-in whose server entry, saved in an earlier run, points at the tracking server and holds these mappings.</summary>
        private SelviRioItemManager Start(params ZoneMapping[] saved)
        {
            // The first manager load's only item receives the settings and is saved. Single throws
            // unless exactly one item exists.
            var item = new SelviRioItem(StartManager().GetItems().Single());
            item.SetSelviRioSettings(new SelviRioSettings { ItemId = item.FQID.ObjectId, AeroIP = BaseAddress, ZoneMappings = saved.ToList() });
            item.SaveConfig();
            // A second load reads the saved configuration back, so the tab sees the mappings as
            // stored rather than as objects held in memory.
            var manager = StartManager();
            manager.ConfigurationChangedByUser += (s, e) => changes++;
            return manager;
        }

        /// <summary>Selects the entry and its Zone mappings tab, as the user does, and waits for the host's map list.</summary>
        private static UCZoneMappings Open(SelviRioItemManager manager)
        {
            var panel = TestHost.Open(manager, manager.GetItems().Single());
            // Credentials are saved before the tab is selected, since selecting it starts the
            // loading that needs them.
            panel.SaveCredentials(User, Password);
            // Index 1 is the Zone mappings tab, and selecting it is what starts loading the host's
            // maps.
            Get<TabControl>(panel, "tabControl").SelectedIndex = 1;
            var tab = Get<UCZoneMappings>(panel, "ucZoneMappings");
            // Polls at most 100 times 50 ms, about five seconds, and leaves as soon as maps fills.
            // If it stays empty there is no failure here, and the caller's assertions decide.
            for (int i = 0; i < 100 && Get<List<MapResponseDataInstance>>(tab, "maps").Count == 0; i++)
            {
                // Pumps messages so that continuations posted back to this thread can run and fill
                // maps.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return tab;
        }

        /// <summary>Runs an action; each modal T it opens is handed once to onDialog, from that form's own message loop.</summary>
        private static void WithForms<T>(Action action, Action<T> onDialog) where T : Form
        {
            // WithDialogs may report the same form more than once, so seen lets each dialog get
            // exactly one callback.
            var seen = new HashSet<Form>();
            // Keeps the first failure from any dialog, including nested ones, so it can be
            // rethrown once ShowDialog has returned.
            ExceptionDispatchInfo failure = null;
            WithDialogs(action, form =>
            {
                // BeginInvoke queues the callback on the form's message loop, so it runs after
                // ShowDialog has started pumping and the form's handles exist.
                if (form is T dialog && seen.Add(form))
                    form.BeginInvoke((Action)(() =>
                    {
                        // On an exception the form is closed so its ShowDialog returns, and action
                        // can then finish instead of blocking.
                        try { onDialog(dialog); }
                        catch (Exception e) { failure = failure ?? ExceptionDispatchInfo.Capture(e); form.Close(); }
                    }));
            });
            // Rethrows with the original stack trace, so the test fails on the line inside the
            // dialog callback.
            failure?.Throw();
        }

        /// <summary>
        /// Removes mnemonic ampersands so that "&amp;Yes" matches "Yes". First throws when no
        /// button has that text.
        /// </summary>
        private static void Answer(Form messageBox, string button) =>
            messageBox.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();

        /// <summary>
        /// Depth-first and lazy: a node is checked before its descendants, which come before its
        /// later siblings. Returns null when no node matches.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, string text) =>
            nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : Find(n.Nodes, text)).FirstOrDefault(n => n != null);

        /// <summary>
        /// One string per row, with the cells joined by "|". In the assertions these are the zone,
        /// the map and the camera count, e.g. "Gallery East|Warehouse|2", and a mapping without a
        /// map gives "South side||2".
        /// </summary>
        private static string[] Rows(UCZoneMappings tab) => Get<ListView>(tab, "lvZoneMappings").Items.Cast<ListViewItem>()
            .Select(row => string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray();

        /// <summary>
        /// Matches on the first column, the zone name, and throws if no shown row has it.
        /// </summary>
        private static void SelectRow(UCZoneMappings tab, string zone) =>
            Get<ListView>(tab, "lvZoneMappings").Items.Cast<ListViewItem>().First(row => row.Text == zone).Selected = true;

        /// <summary>
        /// Assigning Text raises TextChanged, so the tab's own handler reacts as it would to
        /// typing, and an empty string clears the search.
        /// </summary>
        private static void Search(UCZoneMappings tab, string text) => Get<TextBox>(tab, "txtSearchZoneMapping").Text = text;

        private static MilestoneCamera Camera(string name)
        {
            // Flattens an item and all of its descendants in preorder.
            IEnumerable<Item> All(Item item) => new[] { item }.Concat(item.GetChildren().SelectMany(All));
            // Searches only under the first root of the user-defined camera hierarchy and throws
            // when no item has that name.
            var camera = All(Configuration.Instance.GetItemsByKind(Kind.Camera, ItemHierarchy.UserDefined)[0]).First(c => c.Name == name);
            return new MilestoneCamera { Id = camera.FQID.ObjectId.ToString(), Name = name };
        }

        /// <summary>
        /// When a map name is given, MapId is a fresh Guid that matches no host map. A null map
        /// leaves both MapId and MapName null. Camera names are resolved against the host.
        /// </summary>
        private static ZoneMapping Mapping(int id, int zoneId, string zone, string map, params string[] cameras) => new ZoneMapping
        {
            Id = id, ZoneId = zoneId, ZoneName = zone, MapId = map == null ? null : Guid.NewGuid().ToString(), MapName = map,
            Cameras = cameras.Select(Camera).ToList()
        };

        // ZoneMappingForm, driven through its own controls and handlers.
        private static TreeView CameraTree(ZoneMappingForm form) => Get<TreeView>(form, "treeViewCameras");

        /// <summary>
        /// The list of cameras picked for the mapping, opposite the camera tree.
        /// </summary>
        private static ListView Chosen(ZoneMappingForm form) => Get<ListView>(form, "listViewCameras");

        private static string[] ChosenNames(ZoneMappingForm form) => Chosen(form).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        /// <summary>
        /// The node can be a single camera or a group, as AGroupAddsItsCamerasUpToNineAndNoneTwice
        /// uses.
        /// </summary>
        private static void Arrow(ZoneMappingForm form, string node)
        {
            CameraTree(form).SelectedNode = Find(CameraTree(form).Nodes, node);
            Get<Button>(form, "btnMoveRight").PerformClick();
        }

        private static void DoubleClick(ZoneMappingForm form, string camera)
        {
            CameraTree(form).SelectedNode = Find(CameraTree(form).Nodes, camera);
            // The event's coordinates are 0,0, so the SelectedNode set just before is what
            // identifies the camera.
            Call(form, "treeViewCameras_MouseDoubleClick", CameraTree(form), new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
        }

        /// <summary>Drops on the selected list what dragging a camera node carries.</summary>
        private static void Drop(ZoneMappingForm form, string camera)
        {
            // A drag from the tree carries a List<Item> holding the node's Tag, and that is
            // wrapped in a DataObject with Copy both allowed and in effect.
            var payload = new List<Item> { (Item)Find(CameraTree(form).Nodes, camera).Tag };
            Call(form, "listViewCameras_DragDrop", Chosen(form), new DragEventArgs(new DataObject(payload), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        private static void LeftArrow(ZoneMappingForm form, string camera)
        {
            // Selects the picked camera by its text, and the left arrow then moves it out of the
            // list.
            Chosen(form).Items.Cast<ListViewItem>().First(i => i.Text == camera).Selected = true;
            Get<Button>(form, "btnMoveLeft").PerformClick();
        }

        private static void PickMap(ZoneMappingForm form, string map)
        {
            var maps = Get<ComboBox>(form, "cmbMilestoneMaps");
            // FindStringExact gives -1 for an unknown name, which clears the selection.
            maps.SelectedIndex = maps.FindStringExact(map);
        }

        /// <summary>
        /// Tests read this to see whether the form allows saving in its current state.
        /// </summary>
        private static bool SaveEnabled(ZoneMappingForm form) => Get<Button>(form, "btnSave").Enabled;

        /// <summary>
        /// Nests a second WithForms inside the mapping dialog's callback, so the selector's steps
        /// run on the selector's own loop.
        /// </summary>
        private static void SelectZone(ZoneMappingForm form, Action<ZoneSelectorForm> inSelector) =>
            WithForms(() => Get<Button>(form, "btnSelectSelvirioZone").PerformClick(), inSelector);

        // ZoneSelectorForm: the user clicks nodes, then the arrows and OK.
        private static TreeView Zones(ZoneSelectorForm selector) => Get<TreeView>(selector, "treeView_Disp");

        /// <summary>
        /// Clicks the visible node whose text is zone in the selector's tree.
        /// </summary>
        private static void ClickZone(ZoneSelectorForm selector, string zone)
        {
            var node = Find(Zones(selector).Nodes, zone);
            // The click lands 2 pixels inside the node's bounds, so a lookup by position finds
            // that node.
            Call(selector, "TreeView_Disp_MouseClick", Zones(selector), new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
        }

        /// <summary>
        /// The search text filters the tree first, so the zone must be visible among the results
        /// before it is clicked, moved across and confirmed.
        /// </summary>
        private static void Pick(ZoneSelectorForm selector, string search, string zone)
        {
            Get<TextBox>(selector, "TB_SearchBar").Text = search;
            ClickZone(selector, zone);
            Get<Button>(selector, "button_To").PerformClick();
            Get<Button>(selector, "button_Ok").PerformClick();
        }

        /// <summary>
        /// Moves the first selected zone back out of the selection.
        /// </summary>
        private static void Unpick(ZoneSelectorForm selector)
        {
            var chosen = Get<TreeView>(selector, "treeView_Sel");
            // The first node in the selection is the zone preselected from the edited mapping.
            // Indexing throws if nothing is selected.
            var node = chosen.Nodes[0];
            Call(selector, "TreeView_Sel_MouseClick", chosen, new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            Get<Button>(selector, "button_Back").PerformClick();
        }

        /// <summary>
        /// The forms read the server's address and credentials from this control's settings, which
        /// here point at the seeded tracking server.
        /// </summary>
        private static SelviRioServerUserControl Server() => new SelviRioServerUserControl
        {
            selviRioSettings = new SelviRioSettings { AeroIP = BaseAddress, AeroUsername = User, AeroPassword = Password }
        };

        /// <summary>
        /// Opens the mapping form directly, without the tab, offering one host map named
        /// "Warehouse" with a random id. steps runs on the dialog's loop.
        /// </summary>
        private static void Dialog(ZoneMappingFormOpenMode mode, ZoneMapping mapping, Action<ZoneMappingForm> steps) =>
            WithForms(() => new ZoneMappingForm(mode, new List<MapResponseDataInstance>
            {
                new MapResponseDataInstance { Id = Guid.NewGuid().ToString(), DisplayName = "Warehouse" }
            }, mapping, Server()).ShowDialog(), steps);

        /// <summary>
        /// Reads the whole log, and the tests look for event names in it.
        /// </summary>
        private string Audit() => File.ReadAllText(Path.Combine(site, "audit.log"));

        [Fact]
        public void AddTakesAZoneFromTheSelectorAHostMapAndCameras()
        {
            var tab = Open(Start());
            string[] narrowed = null, chosen = null;
            bool savable = true;
            // Counts only the changes raised from here on.
            changes = 0;

            WithForms<ZoneMappingForm>(() => Get<Button>(tab, "btnAdd").PerformClick(), form =>
            {
                // Read before anything is picked, so this is the state of a new mapping.
                savable = SaveEnabled(form);
                SelectZone(form, selector =>
                {
                    Get<TextBox>(selector, "TB_SearchBar").Text = "gal";
                    narrowed = Zones(selector).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    Pick(selector, "gal", "Gallery East");
                });
                PickMap(form, "Warehouse");
                // The camera moves add A1 Lab, P Gate and W Dock 1 by arrow, double-click and
                // drop, then take P Gate out with the left arrow, leaving two.
                Arrow(form, "A1 Lab");
                DoubleClick(form, "P Gate");
                Drop(form, "W Dock 1");
                LeftArrow(form, "P Gate");
                chosen = ChosenNames(form);
                Get<Button>(form, "btnSave").PerformClick();
            });

            // An empty mapping cannot be saved, and the single row "Gallery East|Warehouse|2" has
            // a zone, a map and two cameras.
            Assert.False(savable);
            Assert.Equal(new[] { "Gallery" }, narrowed);
            Assert.Equal(new[] { "A1 Lab", "W Dock 1" }, chosen);
            Assert.Equal(new[] { "Gallery East|Warehouse|2" }, Rows(tab));
            ZoneMapping added = Get<SelviRioSettings>(tab, "selviRioSettings").ZoneMappings.Single();
            // 7021 is the id of "Gallery East" in Data, so the selector stored the zone's own id.
            Assert.Equal(7021, added.ZoneId);
            // The stored MapId is the host map's id, not the display name.
            Assert.Equal(Get<List<MapResponseDataInstance>>(tab, "maps").Single(m => m.DisplayName == "Warehouse").Id, added.MapId);
            Assert.Contains("SelviRio.ZoneMappingCreated", Audit());
            Assert.True(changes > 0);
        }

        [Fact]
        public void EditChangesZoneMapAndCamerasAndRemoveAsksFirst()
        {
            // Neither mapping has a map, so their rows start with an empty map cell.
            var tab = Open(Start(Mapping(1, 701, "Lobby", null, "A1 Lab", "P Gate"), Mapping(2, 71, "South side", null, "W Dock 1")));

            SelectRow(tab, "Lobby");
            WithForms<ZoneMappingForm>(() => Get<Button>(tab, "btnEdit").PerformClick(), form =>
            {
                SelectZone(form, selector =>
                {
                    Unpick(selector);
                    Pick(selector, "bay", "Bay 1");
                });
                PickMap(form, "Site plan");
                LeftArrow(form, "P Gate");
                Get<Button>(form, "btnSave").PerformClick();
            });
            SelectRow(tab, "South side");
            // Opening by double-click on the list goes to the same edit form as btnEdit does.
            WithForms<ZoneMappingForm>(() => Call(tab, "lvZoneMappings_DoubleClick", null, EventArgs.Empty), form =>
            {
                Arrow(form, "A0 Entrance");
                Get<Button>(form, "btnSave").PerformClick();
            });
            // The first edit gives Bay 1 with map Site plan and one camera left. The second adds
            // A0 Entrance to South side's W Dock 1, giving two.
            Assert.Equal(new[] { "Bay 1|Site plan|1", "South side||2" }, Rows(tab));
            Assert.Contains("SelviRio.ZoneMappingUpdated", Audit());

            // Answering No must leave both rows. asked collects what WithDialogs returns for the
            // confirmation, which must mention "remove".
            var asked = WithDialogs(() => Get<Button>(tab, "btnDelete").PerformClick(), box => Answer(box, "No"));
            Assert.Equal(2, Rows(tab).Length);
            // South side is still the selected row, so Yes removes it.
            WithDialogs(() => Get<Button>(tab, "btnDelete").PerformClick(), box => Answer(box, "Yes"));

            Assert.Contains("remove", Assert.Single(asked));
            Assert.Equal(new[] { "Bay 1|Site plan|1" }, Rows(tab));
            Assert.Contains("SelviRio.ZoneMappingDeleted", Audit());
        }

        [Fact]
        public void SearchFiltersByZoneOrMapAndAColumnSortsBothWays()
        {
            // Camera counts are 1, 2 and 3, so a sort by the count column has one clear order.
            var tab = Open(Start(Mapping(1, 701, "Lobby", "Warehouse", "A1 Lab"), Mapping(2, 71, "South side", null, "P Gate", "W Dock 1"),
                Mapping(3, 801, "Bay 1", "Site plan", "A1 Lab", "P Gate", "W Dock 1")));
            var list = Get<ListView>(tab, "lvZoneMappings");
            string[] Zones() => list.Items.Cast<ListViewItem>().Select(row => row.Text).ToArray();

            // The search ignores case and matches the map column as well: "WARE" finds Lobby
            // through its map Warehouse.
            Search(tab, "WARE");
            string[] byMap = Zones();
            Search(tab, "sou");
            string[] byZone = Zones();
            Search(tab, "");
            // Column 2 is the camera count. The first click sorts ascending (1, 2, 3) and the
            // second reverses the order.
            Call(tab, "lvZoneMappings_ColumnClick", list, new ColumnClickEventArgs(2));
            string[] fewestCamerasFirst = Zones();
            Call(tab, "lvZoneMappings_ColumnClick", list, new ColumnClickEventArgs(2));

            Assert.Equal(new[] { "Lobby" }, byMap);
            Assert.Equal(new[] { "South side" }, byZone);
            Assert.Equal(new[] { "Lobby", "South side", "Bay 1" }, fewestCamerasFirst);
            Assert.Equal(new[] { "Bay 1", "South side", "Lobby" }, Zones());
        }

        [Fact]
        public void MappingsAreAsSavedAfterTheHostsSaveAndARestart()
        {
            var manager = Start(Mapping(1, 701, "Lobby", "Warehouse", "A1 Lab"), Mapping(2, 71, "South side", null, "P Gate", "W Dock 1"));
            var tab = Open(manager);
            SelectRow(tab, "Lobby");
            // The removal must reach storage only through the host's save that follows.
            WithDialogs(() => Get<Button>(tab, "btnDelete").PerformClick(), box => Answer(box, "Yes"));
            // The host's save has to report success before the restart is simulated.
            Assert.True(manager.ValidateAndSaveUserControl());

            // The configuration is reloaded, and a new manager must show only the remaining
            // mapping.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            Assert.Equal(new[] { "South side||2" }, Rows(Open(StartManager())));
        }

        [Fact]
        public void SaveIsEnabledOnlyWithAZoneAndACamera()
        {
            var enabled = new List<bool>();
            // Records whether Save is enabled after each step: camera only, zone plus camera, zone
            // only, and camera after the zone is unpicked.
            Dialog(ZoneMappingFormOpenMode.Add, new ZoneMapping(), form =>
            {
                Arrow(form, "A1 Lab");
                enabled.Add(SaveEnabled(form));
                SelectZone(form, selector => Pick(selector, "lobby", "Lobby"));
                enabled.Add(SaveEnabled(form));
                LeftArrow(form, "A1 Lab");
                enabled.Add(SaveEnabled(form));
                Arrow(form, "P Gate");
                SelectZone(form, selector =>
                {
                    Unpick(selector);
                    // OK with nothing selected leaves the mapping without a zone.
                    Get<Button>(selector, "button_Ok").PerformClick();
                });
                enabled.Add(SaveEnabled(form));
                form.Close();
            });

            Assert.Equal(new[] { false, true, false, false }, enabled);
        }

        [Fact]
        public void AGroupAddsItsCamerasUpToNineAndNoneTwice()
        {
            var mapping = new ZoneMapping();
            string[] chosen = null, kept = null;
            Dialog(ZoneMappingFormOpenMode.Add, mapping, form =>
            {
                // After W Dock 1, two recorder groups are added and their cameras follow. Adding
                // stops at nine, so the later double-click on W Dock 2 adds nothing.
                Arrow(form, "W Dock 1");
                Arrow(form, "Recorder A");
                Arrow(form, "Recorder B");
                DoubleClick(form, "W Dock 2");
                chosen = ChosenNames(form);
                // In Add mode the form keeps the mapping object's camera list in step with the
                // list shown.
                kept = mapping.Cameras.Select(c => c.Name).ToArray();
                form.Close();
            });

            // Nine names in all, W Dock 1 first and W Dock 2 absent.
            Assert.Equal(new[] { "W Dock 1", "A0 Corridor", "A0 Entrance", "A0 Reception", "A1 Lab", "A1 Stairs", "A1 Storage", "P Gate", "P North" }, chosen);
            Assert.Equal(chosen, kept);
        }

        [Fact]
        public void ClickingACameraShowsItsPreview()
        {
            System.Drawing.Image preview = null;
            // The test's context is kept so it can be restored after the dialog.
            var testContext = SynchronizationContext.Current;
            // The host's UI thread hands the preview's frames over its message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            PostToThisThread();
            Dialog(ZoneMappingFormOpenMode.Add, new ZoneMapping(), form =>
            {
                var node = Find(CameraTree(form).Nodes, "P Gate");
                CameraTree(form).SelectedNode = node;
                Call(form, "treeViewCameras_NodeMouseClick", CameraTree(form), new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                var box = Get<PictureBox>(form, "pictureBoxCameraPreview");
                // Waits at most 40 times 50 ms for the picture box to hold an image more than 16
                // pixels wide, pumping messages so frames delivered through the context can show.
                for (int i = 0; i < 40 && !(box.Image?.Width > 16); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                preview = box.Image;
                form.Close();
            });
            // Restores the test's context so later tests run with it.
            SynchronizationContext.SetSynchronizationContext(testContext);

            Assert.True(preview?.Width > 16);
        }

        [Fact]
        public void CancelLeavesTheEditedMappingAsItWas()
        {
            var mapping = Mapping(1, 701, "Lobby", null, "A1 Lab", "P Gate");
            // A JSON snapshot taken before the dialog compares every field, including ids and
            // cameras, once it has closed.
            string before = JsonConvert.SerializeObject(mapping);
            Dialog(ZoneMappingFormOpenMode.Edit, mapping, form =>
            {
                SelectZone(form, selector =>
                {
                    Unpick(selector);
                    Pick(selector, "bay", "Bay 1");
                });
                PickMap(form, "Warehouse");
                Arrow(form, "W Dock 1");
                LeftArrow(form, "A1 Lab");
                // Cancel after changing the zone, map and cameras must leave the passed mapping
                // exactly as the snapshot.
                Get<Button>(form, "btnCancel").PerformClick();
            });

            Assert.Equal(before, JsonConvert.SerializeObject(mapping));
        }

        [Fact]
        public void MapsCannotBeTakenAsZonesNorInSearchResults()
        {
            var refused = new List<int>();
            WithForms<ZoneSelectorForm>(() => new ZoneSelectorForm(new ZoneMapping(), Server()).ShowDialog(), selector =>
            {
                var chosen = Get<TreeView>(selector, "treeView_Sel");
                // Tries the map nodes with an empty search, then with "dep" so that only Depot is
                // shown, then empty again.
                foreach (string search in new[] { "", "dep", "" })
                {
                    Get<TextBox>(selector, "TB_SearchBar").Text = search;
                    ClickZone(selector, search == "" ? "Main hall" : "Depot");
                    // Both the To button and a double-click are tried, with a null sender for the
                    // button handler.
                    Call(selector, "Button_To_Click", null, EventArgs.Empty);
                    Call(selector, "TreeView_Disp_MouseDoubleClick", Zones(selector), new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                    // After each map attempt the selection must still be empty.
                    refused.Add(chosen.Nodes.Count);
                }
                // A real zone is accepted, giving the final count of 1.
                ClickZone(selector, "South side");
                Call(selector, "Button_To_Click", null, EventArgs.Empty);
                refused.Add(chosen.Nodes.Count);
                selector.Close();
            });

            Assert.Equal(new[] { 0, 0, 0, 1 }, refused);
        }

        [Fact]
        public void AStoredZoneWhoseIdIsAMapsIdIsPreselectedAsThatZoneInBothModes()
        {
            var preselected = new List<string>();
            void Read(ZoneSelectorForm selector)
            {
                preselected.AddRange(Get<TreeView>(selector, "treeView_Sel").Nodes.Cast<TreeNode>().Select(n => n.Text));
                selector.Close();
            }
            // Yard's id 8 is also map Depot's id. It must come out as the zone in both the mapping
            // constructor and the rule-condition constructor.
            WithForms<ZoneSelectorForm>(() => new ZoneSelectorForm(new ZoneMapping { ZoneId = 8, ZoneName = "Yard" }, Server()).ShowDialog(), Read);
            WithForms<ZoneSelectorForm>(() => new ZoneSelectorForm(Server(), new EventMappingZoneCondition { Zones = { new EventMappingZone { Id = 8, Name = "Yard" } } }, null).ShowDialog(), Read);

            Assert.Equal(new[] { "Yard", "Yard" }, preselected);
        }

        [Fact]
        public void RemovingWhileFilteredRemovesTheShownMappingAndKeepsTheRest()
        {
            var tab = Open(Start(Mapping(1, 701, "Lobby", "Warehouse", "A1 Lab"), Mapping(2, 71, "South side", null, "P Gate"),
                Mapping(3, 801, "Bay 1", "Site plan", "W Dock 1")));

            // "SIDE" shows only South side, id 2, the middle of the three.
            Search(tab, "SIDE");
            SelectRow(tab, "South side");
            WithDialogs(() => Get<Button>(tab, "btnDelete").PerformClick(), box => Answer(box, "Yes"));
            Search(tab, "");

            Assert.Equal(new[] { "Bay 1|Site plan|1", "Lobby|Warehouse|1" }, Rows(tab));
            // Removal goes by the shown row's mapping, not by its index in the filtered list, so
            // ids 1 and 3 remain.
            Assert.Equal(new[] { 1, 3 }, Get<SelviRioSettings>(tab, "selviRioSettings").ZoneMappings.Select(m => m.Id));

            // A mapping added after the removal takes a new id, not the count plus one (3, already in use).
            WithForms<ZoneMappingForm>(() => Get<Button>(tab, "btnAdd").PerformClick(), form =>
            {
                // An empty search leaves the full tree, so South side can be picked again.
                SelectZone(form, selector => Pick(selector, "", "South side"));
                Arrow(form, "P Gate");
                Get<Button>(form, "btnSave").PerformClick();
            });
            // With ids 1 and 3 left, the count plus one would repeat 3, so the next id must be 4.
            Assert.Equal(new[] { 1, 3, 4 }, Get<SelviRioSettings>(tab, "selviRioSettings").ZoneMappings.Select(m => m.Id));
        }

        [Fact]
        public void ZoneSelectorWaitsForASlowServerAndKeepsARulesZonesWhenNothingLoaded()
        {
            SelviRioServerUserControl At(string address) => new SelviRioServerUserControl
            {
                selviRioSettings = new SelviRioSettings { AeroIP = address, AeroUsername = User, AeroPassword = Password }
            };
            // Slowed gives an address at which the zones request for map 8 is delayed. The
            // constructor must wait for it, because Bay 1 is looked up with no messages pumped.
            var slow = new ZoneSelectorForm(At(EventMappingsTests.Slowed(BaseAddress, "/api/maps/8/zones")), new EventMappingZoneCondition(), null);
            var condition = new EventMappingZoneCondition { Zones = { new EventMappingZone { Id = 801, Name = "Bay 1" } } };
            // FreePort gives a port nothing listens on, so the selector loads no zones at all.
            var down = new ZoneSelectorForm(At("http://127.0.0.1:" + FreePort()), condition, new UCRuleEditZones(condition, Server(), null));

            // OK with nothing loaded must not empty the condition's existing zone list.
            Call(down, "Button_Ok_Click", null, EventArgs.Empty);

            Assert.NotNull(Find(Zones(slow).Nodes, "Bay 1"));
            Assert.Equal("Bay 1", condition.Zones.Single().Name);
        }

        /// <summary>
        /// Fixed ids written into the generated site, so the mappings can name cameras the host
        /// will find there.
        /// </summary>
        private static readonly MilestoneCamera NorthDoor = new MilestoneCamera { Id = "0c8a5d1e-9f3b-4c27-8a61-2b7e4d9f1a01", Name = "N Door" },
            SouthDoor = new MilestoneCamera { Id = "0c8a5d1e-9f3b-4c27-8a61-2b7e4d9f1a02", Name = "S Door" };

        /// <summary>Runs an action against a small site of the host whose hierarchies list several top-level items (or none).</summary>
        private void WithTopLevelSite(bool cameras, Action action)
        {
            // The site file goes into the per-test folder under a unique name.
            string file = Path.Combine(site, Guid.NewGuid() + ".xml");
            // topLevel="children" lists the site's children as top-level items. With cameras there
            // are two groups, each holding one camera on its own recorder, and a map is always
            // present.
            File.WriteAllText(file, $@"<site id=""{Guid.NewGuid()}"" name=""Two recorders"" topLevel=""children"">" + (cameras
                ? $@"<group name=""North""><camera id=""{NorthDoor.Id}"" name=""N Door"" recorder=""Recorder N""/></group>
                    <group name=""South""><camera id=""{SouthDoor.Id}"" name=""S Door"" recorder=""Recorder S""/></group>" : "") +
                $@"<map id=""{Guid.NewGuid()}"" name=""Plan""/></site>");
            // Points the host at this file only for the duration of the action. Clearing it in
            // finally sends later tests back to the usual site.
            Environment.SetEnvironmentVariable("VIDEOOS_STUB_SITE", file);
            try { action(); }
            finally { Environment.SetEnvironmentVariable("VIDEOOS_STUB_SITE", null); }
        }

        [Fact]
        public void CamerasUnderEveryTopLevelItemAreCountedAndASiteWithoutAnyOpens()
        {
            var rows = new List<string>();
            // The same saved mapping names N Door and S Door. It counts 2 when both groups exist
            // and 0 when the site has no cameras, and the tab must open either way.
            foreach (bool cameras in new[] { true, false })
                WithTopLevelSite(cameras, () => rows.AddRange(Rows(Open(Start(new ZoneMapping { Id = 1, ZoneId = 71, ZoneName = "South side", Cameras = { NorthDoor, SouthDoor } })))));

            Assert.Equal(new[] { "South side||2", "South side||0" }, rows);
        }

        [Fact]
        public void EditShowsAndPreviewsCamerasUnderALaterTopLevelItem()
        {
            string[] chosen = null;
            string previewed = null;
            var testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            PostToThisThread();
            // S Door sits under the second top-level group, so finding it proves that later
            // top-level items are searched too.
            WithTopLevelSite(true, () => Dialog(ZoneMappingFormOpenMode.Edit, new ZoneMapping { Id = 1, ZoneId = 71, ZoneName = "South side", Cameras = { SouthDoor } }, form =>
            {
                chosen = ChosenNames(form);
                // Selecting a picked camera points the preview's bitmap source at that camera.
                foreach (ListViewItem item in Chosen(form).Items)
                    item.Selected = true;
                previewed = Get<VideoOS.Platform.Client.BitmapSource>(form, "bitmapSource").Item?.Name;
                form.Close();
            }));
            SynchronizationContext.SetSynchronizationContext(testContext);

            Assert.Equal(new[] { "S Door" }, chosen);
            Assert.Equal("S Door", previewed);
        }

        [Fact]
        public void EachPreviewFrameFreesTheFrameItReplaces()
        {
            System.Drawing.Image shown = null;
            Dialog(ZoneMappingFormOpenMode.Add, new ZoneMapping(), form =>
            {
                // Two live frames, handed over as the device does.
                var box = Get<PictureBox>(form, "pictureBoxCameraPreview");
                // The handler is called directly with fresh bitmaps, as if delivered by a device.
                Call(form, "BitmapSource_NewBitmapEvent", new System.Drawing.Bitmap(640, 480));
                shown = box.Image;
                Call(form, "BitmapSource_NewBitmapEvent", new System.Drawing.Bitmap(640, 480));
                form.Close();
            });

            // The first frame must have been disposed when the second replaced it. Reading Width
            // of a disposed GDI+ bitmap throws ArgumentException.
            Assert.Throws<ArgumentException>(() => shown.Width);
        }

        [Fact]
        public void AHostThatCannotBeReachedAtLoadLeavesTheTabWithoutMaps()
        {
            // The host's server cannot be reached while the tab loads (its site cannot be read). The test's own context
            // stands for the host's UI thread: an exception an async void method rethrows there fails the test, as it
            // would reach the host.
            var hostContext = SynchronizationContext.Current;
            // The default setup gives the tab a single server entry and no mappings.
            var manager = Start();
            var panel = TestHost.Open(manager, manager.GetItems().Single());
            // Opening the panel leaves a forms context current, and it is kept so it can be
            // restored afterwards.
            var formsContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(hostContext);
            // The file named here does not exist in the site folder, which makes the host's site
            // unreadable while the tab loads.
            Environment.SetEnvironmentVariable("VIDEOOS_STUB_SITE", Path.Combine(site, "unreachable.xml"));
            // Selecting the tab starts the load, and that load must fail without letting an
            // exception out.
            try { Get<TabControl>(panel, "tabControl").SelectedIndex = 1; }
            finally
            {
                Environment.SetEnvironmentVariable("VIDEOOS_STUB_SITE", null);
                SynchronizationContext.SetSynchronizationContext(formsContext);
            }

            // The load failed, so the tab's map list stays empty.
            Assert.Empty(Get<List<MapResponseDataInstance>>(Get<UCZoneMappings>(panel, "ucZoneMappings"), "maps"));
        }
    }
}

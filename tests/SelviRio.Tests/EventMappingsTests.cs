/*
 * Drives the SelviRio server panel's event-mapping rules through its real WinForms controls,
 * against a tracking server that TestHost starts from the JSON in Data. Every test gets a fresh
 * site, item manager and panel whose settings point at that server. Play answers the modal dialogs
 * that a click opens, one step per dialog, by polling from a WinForms timer. TestHost reaches
 * controls, fields and private handlers by name. Outcomes are read back from the panel's
 * MappedRules, the rule list rows, the audit log and the host's event folders. Persistence is
 * checked by reopening the item with a new manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;
using VideoOS.Platform.ConfigurationItems;
using Xunit;

namespace SelviRio.Tests
{
    /// <summary>
    /// The "Event mappings" tab of a server entry: the rule list, the rule editor with its sub-dialogs and selectors,
    /// against the tracking server replacement and the host's analytics and user-defined events.
    /// </summary>
    public class EventMappingsTests
    {
        /// <summary>
        /// Ids link the lists: asset 100 "Pump 1" is in category 2 "Pumps" under 1 "Equipment",
        /// zone 11 "Door" sits under zone 10 of map 1, and event spec 1 "Pump enters hall" has
        /// event type 1. The credentials are the ones the constructor types into the settings.
        /// </summary>
        private const string Data = @"{ ""user"": ""op"", ""password"": ""pw"",
            ""maps"": [ { ""id"": 1, ""name"": ""Hall"", ""zones"": [ { ""id"": 10, ""name"": ""North"", ""children"": [ { ""id"": 11, ""name"": ""Door"" } ] } ] } ],
            ""categories"": [ { ""id"": 1, ""name"": ""Equipment"", ""children"": [ { ""id"": 2, ""name"": ""Pumps"" } ] } ],
            ""assets"": [ { ""id"": 101, ""name"": ""Cart"", ""category"": 1 }, { ""id"": 100, ""name"": ""Pump 1"", ""category"": 2 } ],
            ""eventTypes"": [ { ""id"": 1, ""name"": ""Zone entry"" }, { ""id"": 2, ""name"": ""Zone exit"" } ],
            ""eventSpecs"": [ { ""id"": 1, ""name"": ""Pump enters hall"", ""eventType"": 1 }, { ""id"": 2, ""name"": ""Pump leaves hall"", ""eventType"": 2 } ] }";

        /// <summary>
        /// Static, so one server serves the whole class, while xUnit builds a new instance, and
        /// with it a new site and panel, for every test.
        /// </summary>
        private static readonly string Address = TestHost.StartTrackingServer(Data);

        private readonly SelviRioItemManager manager;
        private readonly Item item;
        private readonly SelviRioServerUserControl panel;
        private readonly UCRules rules;

        /// <summary>
        /// Edit, fill and Save must run in this order, so that the panel's settings point at the
        /// shared server before any rule dialog loads maps, assets or events. Single() requires the
        /// manager to list exactly one item on the fresh site.
        /// </summary>
        public EventMappingsTests()
        {
            TestHost.NewSite();
            manager = TestHost.StartManager();
            item = manager.GetItems().Single();
            panel = TestHost.Open(manager, item);
            var settings = TestHost.Get<UCSettings>(panel, "ucSettings");
            Click(settings, "Btn_Edit");
            TestHost.Get<TextBox>(settings, "Tb_ServerAddress").Text = Address;
            TestHost.Get<TextBox>(settings, "TB_ServerUser").Text = "op";
            TestHost.Get<TextBox>(settings, "TB_ServerPass").Text = "pw";
            Click(settings, "Btn_Save");
            rules = TestHost.Get<UCRules>(panel, "ucRules");
        }


        /// <summary>
        /// PerformClick raises the button's Click on this thread, so a modal dialog opened by the
        /// handler blocks here until it closes.
        /// </summary>
        private static void Click(Control owner, string button) => TestHost.Get<Button>(owner, button).PerformClick();

        /// <summary>
        /// Flattens a tree depth-first, each node followed by all its descendants in the order
        /// children() gives: a root A with children B (holding C) and D yields A, B, C, D.
        /// </summary>
        private static IEnumerable<T> All<T>(IEnumerable<T> items, Func<T, IEnumerable<T>> children) => items.SelectMany(i => new[] { i }.Concat(All(children(i), children)));

        /// <summary>A step for the dialog on top once it is (or holds) a <typeparamref name="T"/>.</summary>
        private static Func<Form, Action> On<T>(Action<T> act) where T : Control => form =>
            (form as T ?? All(form.Controls.Cast<Control>(), c => c.Controls.Cast<Control>()).OfType<T>().FirstOrDefault()) is T control ? () => act(control) : (Action)null;

        /// <summary>Runs an action that opens modal dialogs and plays the steps in order, each on the dialog on top.</summary>
        private static void Play(Action start, params Func<Form, Action>[] steps)
        {
            // Steps are used strictly in order. A step that gives no action for the current top
            // dialog holds back all later steps, so each step must match the dialog its
            // predecessor leaves on top.
            var queue = new Queue<Func<Form, Action>>(steps);
            var watch = Stopwatch.StartNew();
            // A WinForms timer ticks on the UI thread through whatever message loop is running,
            // including that of a modal dialog, so ticks keep coming while start() is blocked in
            // ShowDialog; with 100 ms a step runs at most about one tick after its dialog is on
            // top.
            var timer = new Timer { Interval = 100 };
            // True while a posted action has not yet run, so no second step is handed out before
            // the first has acted on its dialog.
            bool posted = false;
            timer.Tick += (s, e) =>
            {
                // Only visible modal forms count, and the last one in OpenForms is taken as the
                // top one; forms opened with Show are never targeted.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                Action act = top == null || queue.Count == 0 || posted ? null : queue.Peek()(top);
                // When no step applies, a dialog still open 60 s after Play began is closed so the
                // test cannot hang. The stopwatch is never reset, so the limit covers all steps
                // together, and any steps left then fail the check on the queue.
                if (act != null)
                {
                    // Posted, so that a dialog it opens still gets the timer's ticks.
                    queue.Dequeue();
                    posted = true;
                    top.BeginInvoke((Action)(() => { posted = false; act(); }));
                }
                else if (top != null && watch.Elapsed > TimeSpan.FromSeconds(60))
                    top.Close();
            };
            timer.Start();
            // start() returns only once the dialogs it opened have closed; the timer is stopped
            // and disposed even when it throws.
            try { start(); }
            finally { timer.Stop(); timer.Dispose(); }
            // Fails when the dialogs closed, or the watchdog closed them, before every step had
            // found its dialog.
            Assert.Empty(queue);
        }

        /// <summary>Clicks a node of a selector's left tree and moves it to the selection.</summary>
        private static void Pick(Form selector, params string[] names)
        {
            // Each name is clicked and moved on its own, so several names give several selections
            // in the given order.
            var tree = TestHost.Get<TreeView>(selector, "treeView_Disp");
            foreach (string name in names)
            {
                Click(selector, tree, name);
                Click(selector, "button_To");
            }
        }

        /// <summary>
        /// The first node in depth-first order with this text is used, so of two equal names the
        /// upper one wins; a name not in the tree makes First throw.
        /// </summary>
        private static void Click(Form selector, TreeView tree, string name)
        {
            TreeNode node = All(tree.Nodes.Cast<TreeNode>(), n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == name);
            // EnsureVisible expands the parents and scrolls, so that the node's Bounds give a
            // point inside the tree.
            node.EnsureVisible();
            // Calls the selector's private mouse handler directly with a left click two pixels
            // inside the node's left edge and at its vertical middle: a node at Y 40 that is 16
            // high is hit at Y 48.
            TestHost.Call(selector, "TreeView_Disp_MouseClick", tree, new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2, 0));
        }

        /// <summary>
        /// Reads the audit log from the folder VIDEOOS_STUB_DATA names; Path.Combine throws when
        /// that variable is unset.
        /// </summary>
        private static string Audit() => File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("VIDEOOS_STUB_DATA"), "audit.log"));

        /// <summary>
        /// Builds a rule with every condition set from the ids of Data. It gets a fixed
        /// modification time so that list rows can be compared. Its one host event is the first
        /// user-defined event of the host, which must exist or First throws. Only the event-names
        /// condition differs between callers.
        /// </summary>
        private static EventMappingRule Rule(string name, bool active, EventMappingEventNamesCondition names) => new EventMappingRule
        {
            Id = Guid.NewGuid().ToString(), Name = name, IsActive = active, ModifiedAt = new DateTime(2026, 3, 4, 5, 6, 7),
            XProtectEvents = { new UserDefinedEventFolder().UserDefinedEvents.Select(e => new XProtectEvent { Id = e.Id, Name = e.Name, IsUserDefined = true }).First() },
            Conditions = new EventMappingConditions
            {
                EventNamesCondition = names,
                EventTypeCondition = new EventMappingEventTypeCondition { EventTypes = { new EventMappingEventType { Id = 1, Name = "Zone entry" } } },
                ZonesCondition = new EventMappingZoneCondition { Zones = { new EventMappingZone { Id = 11, Name = "Door" } } },
                AssetsCondition = new EventMappingAssetCondition { IsNameFieldCondition = true, Operator = ConditionOperator.EndsWith, Value = "1" },
                AssetCategoriesCondition = new EventMappingAssetCategoryCondition { Categories = { new EventMappingAssetCategory { Id = 2, Name = "Pumps" } } },
                PathCondition = new EventMappingPathCondition { Operator = ConditionOperator.StartsWith, Value = "Hall/" }
            }
        };

        /// <summary>
        /// Specs are numbered by position from 1, with an equal event type id: ("Pump enters hall",
        /// "Pump leaves hall") gives ids 1 and 2 with types 1 and 2. These agree with Data's
        /// eventSpecs only when the names come in that order.
        /// </summary>
        private static EventMappingEventNamesCondition Events(params string[] names) => new EventMappingEventNamesCondition
        {
            SelvirioEventNames = names.Select((n, i) => new SelviRioEventSpecDto { Id = i + 1, Name = n, EventType = new SelviRioEventTypeDto { Id = i + 1 } }).ToList()
        };

        /// <summary>
        /// Cell texts of every row of the rule list, in column order: the tests read the name at 0,
        /// events at 1, modification time at 2 and state at 3.
        /// </summary>
        private string[][] Rows() => TestHost.Get<ListView>(rules, "LW_RuleList").Items.Cast<ListViewItem>()
            .Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();

        /// <summary>
        /// Walks the whole add dialog. Two new host events are created through the host-event
        /// selector, then each condition gets its own sub-dialog and selector. Every dialog is
        /// answered by one step once it is on top.
        /// </summary>
        [Fact]
        public void AddingARulePicksEveryConditionAndCreatesHostEvents()
        {
            // The tests switch to tab 2 before using the rule list.
            TestHost.Get<TabControl>(panel, "tabControl").SelectedIndex = 2;
            Play(() => Click(rules, "btnAdd"),
                On<UCRuleEdit>(edit => { TestHost.Get<TextBox>(edit, "TB_RuleName").Text = "Gate"; Click(edit, "Btn_SelectMilestoneEvents"); }),
                On<UCSelectXProtectEvents>(host =>
                {
                    // A new analytics event is created on confirm; the next opening creates a
                    // user-defined one, and the assertions check that both now exist in the host's
                    // folders.
                    TestHost.Get<CheckBox>(host, "CB_NewAnalyticsEvent").Checked = true;
                    TestHost.Get<TextBox>(host, "TB_NewAnalyticsEventName").Text = "Gate opened";
                    Click(host, "Btn_Confirm");
                }),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectMilestoneEvents")),
                On<UCSelectXProtectEvents>(host =>
                {
                    TestHost.Get<CheckBox>(host, "CB_CreateNewUserDefinedEvent").Checked = true;
                    TestHost.Get<TextBox>(host, "TB_NewUserDefinedEventName").Text = "Gate alarm";
                    Click(host, "Btn_Confirm");
                }),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectMilestoneEvents")),
                On<UCSelectXProtectEvents>(host =>
                {
                    var available = TestHost.Get<ListBox>(host, "LB_AllXProtectEvents");
                    var selected = TestHost.Get<ListBox>(host, "LB_SelectedXProtectEvents");
                    // Typed in capitals, so the filter must ignore case for Gate opened to be at
                    // index 0.
                    TestHost.Get<TextBox>(host, "TB_SearchBar").Text = "GATE O";
                    available.SelectedIndex = 0;
                    Click(host, "Btn_Add");
                    TestHost.Get<TextBox>(host, "TB_SearchBar").Text = "";
                    available.SelectedItem = available.Items.Cast<XProtectEvent>().Last();
                    Click(host, "Btn_Add");
                    // After these adds, removing the third selected entry must leave exactly the
                    // two events the assertions expect, with the user-defined Gate alarm first.
                    selected.SelectedIndex = 2;
                    Click(host, "Btn_Remove");
                    Click(host, "Btn_Confirm");
                }),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectAeroEvent")),
                On<UCRuleEditEvents>(sub => Click(sub, "btnSelect")),
                On<EventSelectorForm>(selector => { Pick(selector, "Pump enters hall"); Click(selector, "button_Ok"); }),
                On<UCRuleEditEvents>(sub => Click(sub, "Btn_Save")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectEventTypes")),
                On<UCRuleEditEventTypes>(sub =>
                {
                    TestHost.Get<RadioButton>(sub, "rdoSelectNameCondition").Checked = true;
                    TestHost.Get<ComboBox>(sub, "cmbOperator").SelectedItem = ConditionOperator.Contains;
                    TestHost.Get<TextBox>(sub, "txtValue").Text = "zone";
                    Click(sub, "Btn_Save");
                }),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectZones")),
                On<UCRuleEditZones>(sub => Click(sub, "btnSelect")),
                On<ZoneSelectorForm>(selector => { Pick(selector, "Door"); Click(selector, "button_Ok"); }),
                On<UCRuleEditZones>(sub => Click(sub, "Btn_Save")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectAssetCategory")),
                On<UCRuleEditAssetCategories>(sub => Click(sub, "btnSelect")),
                On<AssetSelectorForm>(selector => { Pick(selector, "Pumps"); Click(selector, "button_Ok"); }),
                On<UCRuleEditAssetCategories>(sub => Click(sub, "Btn_Save")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectAssets")),
                On<UCRuleEditAssets>(sub => Click(sub, "btnSelect")),
                On<AssetSelectorForm>(selector => { Pick(selector, "Pump 1"); Click(selector, "button_Ok"); }),
                On<UCRuleEditAssets>(sub => Click(sub, "Btn_Save")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectPath")),
                On<UCRuleEditPath>(sub =>
                {
                    TestHost.Get<ComboBox>(sub, "cmbOperator").SelectedItem = ConditionOperator.StartsWith;
                    TestHost.Get<TextBox>(sub, "txtValue").Text = "Hall/";
                    Click(sub, "Btn_Save");
                }),
                On<UCRuleEdit>(edit => Click(edit, "Btn_AddRule")));

            // The ids checked below come from Data: spec 1, zone 11, category 2 and asset 100.
            EventMappingRule rule = panel.MappedRules.Single();
            EventMappingConditions c = rule.Conditions;
            Assert.Equal(new[] { "Gate alarm", "Gate opened" }, rule.XProtectEvents.Select(e => e.Name));
            Assert.Contains(new UserDefinedEventFolder().UserDefinedEvents, e => e.Name == "Gate alarm" && e.Id == rule.XProtectEvents[0].Id && rule.XProtectEvents[0].IsUserDefined);
            Assert.Contains(new AnalyticsEventFolder().AnalyticsEvents, e => e.Name == "Gate opened" && e.Id == rule.XProtectEvents[1].Id && !rule.XProtectEvents[1].IsUserDefined);
            Assert.Equal(1, c.EventNamesCondition.SelvirioEventNames.Single().Id);
            // The event types sub-dialog chose a name condition, so operator and value are set
            // instead of a list of types.
            Assert.Equal("Contains zone", $"{c.EventTypeCondition.Operator} {c.EventTypeCondition.Value}");
            Assert.True(c.EventTypeCondition.IsNameFieldCondition);
            Assert.Equal(new[] { 11, 2, 100 }, new[] { c.ZonesCondition.Zones.Single().Id, c.AssetCategoriesCondition.Categories.Single().Id, c.AssetsCondition.Assets.Single().Id });
            Assert.Equal("StartsWith Hall/", $"{c.PathCondition.Operator} {c.PathCondition.Value}");
            // The cell at index 2 is skipped, as it holds the time of the save.
            Assert.Equal(new[] { "Gate", "Pump enters hall", LangUCGlobal.UCRules_Enabled }, Rows().Single().Where((cell, i) => i != 2));
            Assert.Contains("EventMappingCreated", Audit());
        }

        /// <summary>
        /// Each call fills the four fields, clicks save and collects the warning boxes. A save
        /// counts as accepted only when no box appeared.
        /// </summary>
        [Fact]
        public void SavingAsksForANameSelviRioEventsOrTypesAndHostEvents()
        {
            var edit = TestHost.Show(new UCRuleEdit(panel, true, null));
            bool Saves(string name, string events, string types, string host)
            {
                TestHost.Get<TextBox>(edit, "TB_RuleName").Text = name;
                TestHost.Get<TextBox>(edit, "TB_SelviRioEventNames").Text = events;
                TestHost.Get<TextBox>(edit, "TB_EventTypes").Text = types;
                TestHost.Get<TextBox>(edit, "TB_MilestoneEvents").Text = host;
                // Mono's message box keeps its text in a field.
                var shown = TestHost.WithDialogs(() => { Click(edit, "Btn_AddRule"); edit.ParentForm.Close(); },
                    box => { Assert.Equal(LangUCGlobal.UCRuleEdit_Message_Warning, TestHost.Get<string>(box, "msgbox_text")); box.Close(); });
                // No warning box means the rule was accepted.
                return shown.Count == 0;
            }

            // An empty name, a leading space, neither events nor types, and no host events each
            // raise the warning, and none of them adds a rule.
            Assert.False(Saves("", "Pump enters hall", "", "Gate alarm"));
            Assert.False(Saves(" Gate", "Pump enters hall", "", "Gate alarm"));
            Assert.False(Saves("Gate", "", "", "Gate alarm"));
            Assert.False(Saves("Gate", "Pump enters hall", "Zone entry", ""));
            Assert.Empty(panel.MappedRules);
            // Event types alone are enough in place of SelviRio event names, so this save adds the
            // one rule.
            Assert.True(Saves("Gate", "", "Zone entry", "Gate alarm"));
            Assert.Equal("Gate", panel.MappedRules.Single().Name);
        }

        /// <summary>
        /// Two prepared rules are shown, searched, toggled, edited through the dialog and removed,
        /// checking both the rows and MappedRules after each step.
        /// </summary>
        [Fact]
        public void RuleListShowsSearchesTogglesEditsAndRemoves()
        {
            panel.MappedRules.Add(Rule("North gate", true, Events("Pump enters hall", "Pump leaves hall")));
            // A name condition instead of a list, shown in the events column as "Name Contains
            // Pump".
            panel.MappedRules.Add(Rule("Dock", false, new EventMappingEventNamesCondition { IsNameFieldCondition = true, Operator = ConditionOperator.Contains, Value = "Pump" }));
            TestHost.Get<TabControl>(panel, "tabControl").SelectedIndex = 2;
            var list = TestHost.Get<ListView>(rules, "LW_RuleList");
            // Formatted with DateTime.ToString in the current culture, which is what the list
            // cells are expected to show.
            string modified = new DateTime(2026, 3, 4, 5, 6, 7).ToString();

            Assert.Equal(new[] { new[] { "North gate", "Pump enters hall, Pump leaves hall", modified, LangUCGlobal.UCRules_Enabled },
                new[] { "Dock", "Name Contains Pump", modified, LangUCGlobal.Disabled } }, Rows());
            // The search is typed in capitals and must still keep "North gate" while hiding Dock.
            TestHost.Get<TextBox>(rules, "TB_SearchRule").Text = "GATE";
            Assert.Equal("North gate", Rows().Single()[0]);

            // Toggling the selected row off must clear IsActive on the rule and refresh its state
            // cell as well.
            list.Items[0].Selected = true;
            TestHost.Get<RJToggleButton>(rules, "Btn_Toggle").Checked = false;
            Assert.False(panel.MappedRules[0].IsActive);
            Assert.Equal(LangUCGlobal.Disabled, Rows().Single()[3]);

            Play(() => Click(rules, "btnEdit"), On<UCRuleEdit>(edit => { TestHost.Get<TextBox>(edit, "TB_RuleName").Text = "North gate 2"; Click(edit, "Btn_AddRule"); }));
            Assert.Equal(new[] { "North gate 2", "Dock" }, Rows().Select(row => row[0]));
            // The edit must stamp a new modification time.
            Assert.NotEqual(modified, Rows()[0][2]);

            // Row 1 is Dock, since after the edit the list shows both rules again.
            list.Items[1].Selected = true;
            Click(rules, "btnDelete");
            Assert.Equal("North gate 2", Rows().Single()[0]);
            Assert.Equal("North gate 2", panel.MappedRules.Single().Name);
            Assert.Contains("EventMappingModified", Audit());
            Assert.Contains("EventMappingRemoved", Audit());
        }

        /// <summary>
        /// Saves two rules through the item manager, then reads them back with a new manager. Both
        /// are compared as JSON, so ids, times and every condition must survive the round trip.
        /// </summary>
        [Fact]
        public void RulesWithTheirConditionsAreKeptAfterSaveAndRestart()
        {
            panel.MappedRules.Add(Rule("North gate", true, Events("Pump enters hall")));
            panel.MappedRules.Add(Rule("Dock", false, new EventMappingEventNamesCondition { IsNameFieldCondition = true, Operator = ConditionOperator.Is, Value = "Pump leaves hall" }));
            panel.SetSettings(true);
            string saved = JsonConvert.SerializeObject(panel.MappedRules);
            Assert.True(manager.ValidateAndSaveUserControl());

            // Rereads the saved item configurations, so the new manager sees what was written.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            var reopened = TestHost.Open(TestHost.StartManager(), item);

            Assert.Equal(saved, JsonConvert.SerializeObject(reopened.MappedRules));
        }

        /// <summary>
        /// An emptied rule list must be stored too, and must not leave the old rule in place.
        /// </summary>
        [Fact]
        public void RemovingTheLastRuleIsSaved()
        {
            panel.MappedRules.Add(Rule("North gate", true, Events("Pump enters hall")));
            panel.SetSettings(true);
            TestHost.Get<TabControl>(panel, "tabControl").SelectedIndex = 2;
            TestHost.Get<ListView>(rules, "LW_RuleList").Items[0].Selected = true;
            Click(rules, "btnDelete");
            Assert.True(manager.ValidateAndSaveUserControl());

            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            Assert.Empty(TestHost.Open(TestHost.StartManager(), item).MappedRules);
        }

        [Fact]
        public void CancellingAnEditLeavesTheRuleAsItWas()
        {
            var rule = Rule("North gate", true, Events("Pump enters hall"));
            // The stored name differs from the host's name of that event, so the check below fails
            // if the rule's host events were rewritten from the host.
            rule.XProtectEvents[0].Name = "Stored name";
            panel.MappedRules.Add(rule);
            TestHost.Get<TabControl>(panel, "tabControl").SelectedIndex = 2;
            TestHost.Get<ListView>(rules, "LW_RuleList").Items[0].Selected = true;

            Play(() => Click(rules, "btnEdit"),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectMilestoneEvents")),
                On<UCSelectXProtectEvents>(host => Click(host, "Btn_Cancel")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_SelectAeroEvent")),
                On<UCRuleEditEvents>(sub => Click(sub, "btnSelect")),
                On<EventSelectorForm>(selector => { Pick(selector, "Pump leaves hall"); Click(selector, "button_Ok"); }),
                On<UCRuleEditEvents>(sub => Click(sub, "Btn_Save")),
                On<UCRuleEdit>(edit => Click(edit, "Btn_CancelRule")));

            // Neither the changed SelviRio event nor the cancelled host selector may show in the
            // rule once the edit is cancelled.
            Assert.Equal("Pump enters hall", panel.MappedRules.Single().Conditions.EventNamesCondition.SelvirioEventNames.Single().Name);
            Assert.Equal("Stored name", panel.MappedRules.Single().XProtectEvents.Single().Name);
        }

        /// <summary>
        /// After a search, only event specs and assets can be moved to the selection, even where an
        /// event type or a category also matches.
        /// </summary>
        [Fact]
        public void SelectorSearchOffersEventsAndAssetsButNotTheirTypesOrCategories()
        {
            var events = new EventSelectorForm(new UCRuleEditEvents(new EventMappingEventNamesCondition(), panel, null), panel, false, false);
            var assets = new AssetSelectorForm(false, panel, new UCRuleEditAssets(new EventMappingAssetCondition(), panel, null), null, new EventMappingAssetCondition(), null);
            bool Offered(Form selector, string search, string name)
            {
                // Shown first, so the tree exists and its nodes have bounds for the click point.
                selector.Show();
                TestHost.Get<TextBox>(selector, "TB_SearchBar").Text = search;
                Click(selector, TestHost.Get<TreeView>(selector, "treeView_Disp"), name);
                // An enabled button_To is taken to mean that the clicked node can be selected.
                return TestHost.Get<Button>(selector, "button_To").Enabled;
            }

            Assert.False(Offered(events, "zone", "Zone entry"));
            Assert.True(Offered(events, "zone", "Pump enters hall"));
            Assert.False(Offered(assets, "pump", "Pumps"));
            Assert.True(Offered(assets, "pump", "Pump 1"));
        }

        /// <summary>
        /// Of the four host events, only the first (set by Rule from the user-defined folder) and
        /// the newly added Gate opened exist. The two with fresh Guids must be left out of the text
        /// box.
        /// </summary>
        [Fact]
        public void EditingKeepsOnlyTheHostEventsThatStillExist()
        {
            new AnalyticsEventFolder().AddAnalyticsEvent("Gate opened", null);
            string id = new AnalyticsEventFolder().AnalyticsEvents.Single(e => e.Name == "Gate opened").Id;
            var rule = Rule("North gate", true, Events("Pump enters hall"));
            rule.XProtectEvents.Add(new XProtectEvent { Id = Guid.NewGuid().ToString(), Name = "Deleted", IsUserDefined = true });
            rule.XProtectEvents.Add(new XProtectEvent { Id = id, Name = "Gate opened" });
            rule.XProtectEvents.Add(new XProtectEvent { Id = Guid.NewGuid().ToString(), Name = "Deleted too" });

            var edit = new UCRuleEdit(panel, false, rule);

            Assert.Equal(rule.XProtectEvents[0].Name + ", Gate opened", TestHost.Get<TextBox>(edit, "TB_MilestoneEvents").Text);
        }

        /// <summary>
        /// Both round trips are compared by their JSON, so a field lost by the settings format or
        /// by XmlSerializer shows up as a difference.
        /// </summary>
        [Fact]
        public void RuleConditionsSurviveTheStoredSettingsAndTheXmlExport()
        {
            EventMappingRule rule = Rule("North gate", true, Events("Pump enters hall"));
            string json = JsonConvert.SerializeObject(rule);
            var serializer = new XmlSerializer(typeof(EventMappingRule));
            var xml = new StringWriter();
            serializer.Serialize(xml, rule);

            var stored = SelviRioSettings.Deserialize(SelviRioSettings.Serialize(new SelviRioSettings { EventMappingRules = new List<EventMappingRule> { rule } }));

            Assert.Equal(json, JsonConvert.SerializeObject(stored.EventMappingRules.Single()));
            Assert.Equal(json, JsonConvert.SerializeObject(serializer.Deserialize(new StringReader(xml.ToString()))));
        }

        /// <summary>A slow tracking server: passes each GET on to the one at address, the one for path after six seconds.</summary>
        internal static string Slowed(string address, string path)
        {
            // Listens on a free loopback port. Each request is served on a thread-pool thread, so
            // a delayed one does not hold up the others.
            string slow = $"http://127.0.0.1:{TestHost.FreePort()}/";
            var listener = new HttpListener { Prefixes = { slow } };
            listener.Start();
            // A background thread, so the endless accept loop does not keep the test process
            // alive; the listener is never stopped.
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                    {
                        // Only the exact path given is delayed; every other path is passed on at
                        // once.
                        if (context.Request.Url.AbsolutePath == path)
                            System.Threading.Thread.Sleep(6000);
                        // The Authorization header is copied, so the tracking server sees the
                        // selector's own credentials. Only the body comes back, with the
                        // response's default status.
                        var client = new WebClient { Headers = { [HttpRequestHeader.Authorization] = context.Request.Headers["Authorization"] } };
                        byte[] body = client.DownloadData(address + context.Request.Url.AbsolutePath);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    });
                }
            }) { IsBackground = true }.Start();
            return slow;
        }

        /// <summary>
        /// A bare server panel with its settings set directly, so a selector can be pointed at any
        /// address without a saved item.
        /// </summary>
        private static SelviRioServerUserControl Server(string address) =>
            new SelviRioServerUserControl { selviRioSettings = new SelviRioSettings { AeroIP = address, AeroUsername = "op", AeroPassword = "pw" } };

        [Fact]
        public void EventSelectorWaitsForASlowServerAndSearchesWhenNothingLoaded()
        {
            EventSelectorForm Selector(string address) => new EventSelectorForm(new UCRuleEditEvents(new EventMappingEventNamesCondition(), panel, null), Server(address), false, false);
            // Only /api/eventtypes is delayed, so the selector gets its specs at once and the
            // event types six seconds later.
            var slow = Selector(Slowed(Address, "/api/eventtypes"));
            // A port from FreePort with nothing started on it, so every request fails.
            var down = Selector("http://127.0.0.1:" + TestHost.FreePort());

            TestHost.Get<TextBox>(down, "TB_SearchBar").Text = "pump";

            // Read right after construction, so the constructor must have waited for the delayed
            // answer.
            Assert.Contains(All(TestHost.Get<TreeView>(slow, "treeView_Disp").Nodes.Cast<TreeNode>(), n => n.Nodes.Cast<TreeNode>()), n => n.Text == "Pump enters hall");
            // With nothing loaded, a search leaves the tree empty without failing.
            Assert.Empty(TestHost.Get<TreeView>(down, "treeView_Disp").Nodes);
        }

        /// <summary>
        /// With the server down the trees stay empty, so OK must keep the rule's earlier choices
        /// rather than clear them.
        /// </summary>
        [Fact]
        public void SelectorsWithNothingLoadedKeepTheRulesChoiceOnOk()
        {
            string down = "http://127.0.0.1:" + TestHost.FreePort();
            EventMappingEventNamesCondition events = Events("Pump enters hall");
            var assets = new EventMappingAssetCondition { Assets = { new EventMappingAsset { Id = 100, Name = "Pump 1" } } };

            TestHost.Call(new EventSelectorForm(new UCRuleEditEvents(events, panel, null), Server(down), false, false), "Button_Ok_Click", null, EventArgs.Empty);
            TestHost.Call(new AssetSelectorForm(false, Server(down), new UCRuleEditAssets(assets, panel, null), null, assets, null), "Button_Ok_Click", null, EventArgs.Empty);

            Assert.Equal("Pump enters hall", events.SelvirioEventNames.Single().Name);
            Assert.Equal("Pump 1", assets.Assets.Single().Name);
        }

        /// <summary>
        /// Valve 1's category sits three levels deep. Every category must appear once, and after a
        /// search is typed and cleared the tree must read the same again.
        /// </summary>
        [Fact]
        public void AssetSelectorNestsCategoriesThreeDeepOnceAndAClearedSearchRestoresThem()
        {
            var server = Server(TestHost.StartTrackingServer(@"{ ""user"": ""op"", ""password"": ""pw"",
                ""categories"": [ { ""id"": 1, ""name"": ""Equipment"", ""children"": [ { ""id"": 2, ""name"": ""Pumps"", ""children"": [ { ""id"": 3, ""name"": ""Valves"" } ] } ] } ],
                ""assets"": [ { ""id"": 101, ""name"": ""Cart"", ""category"": 1 }, { ""id"": 100, ""name"": ""Pump 1"", ""category"": 2 }, { ""id"": 102, ""name"": ""Valve 1"", ""category"": 3 } ] }"));
            var selector = new AssetSelectorForm(false, server, new UCRuleEditAssets(new EventMappingAssetCondition(), server, null), null, new EventMappingAssetCondition(), null);
            TreeNode root = TestHost.Get<TreeView>(selector, "treeView_Disp").Nodes[0];
            string Shown() => string.Join(", ", All(root.Nodes.Cast<TreeNode>(), n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
            string built = Shown();

            TestHost.Get<TextBox>(selector, "TB_SearchBar").Text = "valve";
            TestHost.Get<TextBox>(selector, "TB_SearchBar").Text = "";

            // Depth-first order: each category is followed by its assets, then by its subcategory.
            Assert.Equal("Equipment, Cart, Pumps, Pump 1, Valves, Valve 1", built);
            Assert.Equal(built, Shown());
        }
    }
}

/*
 * Tests the admin pages that query the Integration service: the overview list, the Settings tab
 * and the Diagnostics tab. A service instance runs in-process, and a tracking server started once
 * per class serves Data. Each test gets a new site with two entries: one at Online with zone
 * mappings 301 Entrance and 302 Hall, and one at Closed, which the overview reports offline. Open
 * mimics the tree, reusing one detail panel and refilling it for each selected entry. WaitFor and
 * Dialogs pump the UI thread, because status updates and message boxes arrive through timers and
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;
using VideoOS.Platform.Proxy.Alarm;
using VideoOS.Platform.Proxy.AlarmClient;
using Xunit;
using static SelviRio.Tests.TestHost;

namespace SelviRio.Tests
{
    /// <summary>
    /// The pages that talk to the Integration service (overview, Settings and Diagnostics tabs) with its replacement
    /// (stubs/IntegrationService) on the host stand-in's bus: one entry at the tracking server replacement, one at a closed port.
    /// </summary>
    public class IntegrationServiceTests : IDisposable
    {
        /// <summary>
        /// The credentials match those SaveCredentials stores in Open; the tests pick event types
        /// by the names given here.
        /// </summary>
        private const string Data = @"{ ""user"": ""diag"", ""password"": ""pw"",
            ""eventTypes"": [ { ""id"": 1, ""name"": ""Zone entry"" }, { ""id"": 2, ""name"": ""Zone exit"" } ],
            ""eventSpecs"": [ { ""id"": 11, ""name"": ""Gate opens"", ""eventType"": 1 } ] }";
        private const string Closed = "http://127.0.0.2:9";

        /// <summary>
        /// Static, so the tracking server is started once and shared by every test; Open selects
        /// the entry by comparing this address with AeroIP.
        /// </summary>
        private static readonly string Online = TestHost.StartTrackingServer(Data);
        /// <summary>
        /// Static, because pages from earlier test instances can still sit in OpenForms; a page is
        /// closed only the first time it is seen.
        /// </summary>
        private static readonly HashSet<SelviRioServerUserControl> ClosedPages = new HashSet<SelviRioServerUserControl>();
        private readonly IntegrationService.Service service = new IntegrationService.Service();
        private readonly SelviRioItemManager manager;
        /// <summary>
        /// Lets Dispose skip Stop after a test has already stopped the service itself.
        /// </summary>
        private bool running = true;
        private SelviRioServerUserControl panel;

        public IntegrationServiceTests()
        {
            ClosePages();
            NewSite();
            Save(new SelviRioItem(StartManager().GetItems().Single()), Online, new ZoneMapping { Id = 1, ZoneId = 301, ZoneName = "Entrance", MapId = "map-1", Cameras = { new MilestoneCamera { Id = Guid.NewGuid().ToString(), Name = "Gate" } } },
                new ZoneMapping { Id = 2, ZoneId = 302, ZoneName = "Hall", MapId = "map-1", Cameras = { new MilestoneCamera { Id = Guid.NewGuid().ToString(), Name = "Lift" } } });
            // A second entry of the plugin kind on the same server, with a new object ID and the
            // name "Closed".
            Save(new SelviRioItem(new Item(new FQID
            {
                ServerId = Configuration.Instance.ServerFQID.ServerId, FolderType = FolderType.No, Kind = SelviRio.Plugins.SelviRioDefinition.SelviRioKind, ObjectId = Guid.NewGuid()
            }, "Closed")), Closed);
            // Started after both saves, so GetItems returns both entries.
            manager = StartManager();
            service.Start();
        }

        public void Dispose()
        {
            ClosePages();
            StopService();
        }

        /// <summary>
        /// Closes, once each, the server pages still open (this test's and those other tests left), as the host does when it
        /// leaves them: an open page answers test alarms by invoking onto the thread that made it, which may no longer pump.
        /// </summary>
        private static void ClosePages()
        {
            // ClosedPages.Add is true only for pages not seen before; ToList runs the whole query
            // before any Close changes OpenForms.
            foreach (var page in Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<SelviRioServerUserControl>()).Where(ClosedPages.Add).ToList())
                page.Close();
        }

        private void StopService()
        {
            if (running)
                service.Stop();
            running = false;
        }


        private static void Save(SelviRioItem item, string address, params ZoneMapping[] mappings)
        {
            item.SetSelviRioSettings(new SelviRioSettings { ItemId = item.FQID.ObjectId, ItemName = item.Name, AeroIP = address, ZoneMappings = mappings.ToList() });
            item.SaveConfig();
        }

        /// <summary>Pumps the UI thread (timers, Invoke from the bus) until the condition holds or the time is up.</summary>
        private static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            // The condition is checked once more after the loop, so a change in the last tick
            // still counts. It returns false on timeout, and WaitFor(() => false, 2) simply pumps
            // for two seconds.
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Runs an action and pumps until the dialogs it leads to (on any thread; pages left open by other tests show their
        /// own) have shown and been closed; returns their texts.
        /// </summary>
        private static List<string> Dialogs(Action action)
        {
            // The stopwatch is only started by the first dialog and restarted by each later one.
            // The action ends after 1 s with no new dialog; if no dialog ever shows, the elapsed
            // time stays at 0 and the assertion fails after 20 s.
            var quiet = new Stopwatch();
            return WithDialogs(() => { action(); Assert.True(WaitFor(() => quiet.ElapsedMilliseconds > 1000, 20)); },
                form => { quiet.Restart(); form.BeginInvoke((Action)form.Close); });
        }

        private static string NextDialog(Action action) => Dialogs(action).First();

        /// <summary>Selects an entry in the tree: the host makes the detail page once and fills it with each item selected.</summary>
        private SelviRioServerUserControl Open(string address)
        {
            // The panel is made only on the first call; later calls refill the same panel.
            panel = panel ?? Show((SelviRioServerUserControl)manager.GenerateDetailUserControl());
            // Single throws if no entry, or more than one, has the given address.
            manager.FillUserControl(manager.GetItems().Single(i => new SelviRioItem(i).GetSelviRioSettings().AeroIP == address));
            panel.SaveCredentials("diag", "pw");
            return panel;
        }

        private static UCDiagnostic Diagnostics(SelviRioServerUserControl panel)
        {
            // Index 4 is the Diagnostics tab.
            Get<TabControl>(panel, "tabControl").SelectedIndex = 4;
            // Entering the tab reloads the list after 1 s; a send before that would count as processed at once.
            WaitFor(() => false, 2);
            return Get<UCDiagnostic>(panel, "ucDiagnostic");
        }

        /// <summary>
        /// The first column is skipped and the rest are joined with '|', giving rows such as
        /// "Gate|Zone exit Test|Zone exit".
        /// </summary>
        private static string[] Rows(UCDiagnostic tab) => Get<ListView>(tab, "LW_TestEventsList").Items.Cast<ListViewItem>()
            .Select(row => string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(cell => cell.Text))).ToArray();

        private static string Paste(UCDiagnostic tab, string content)
        {
            // In copy-paste mode, Send uses the text box content as the event.
            Get<RadioButton>(tab, "RB_CopyPaste").Checked = true;
            Get<TextBox>(tab, "TB_CopyPaste").Text = content;
            return NextDialog(Get<Button>(tab, "Btn_SendTestEvent").PerformClick);
        }

        [Fact]
        public void OverviewShowsTheServiceAndItsEntriesAndTurnsOfflineWhenTheServiceStops()
        {
            var overview = Show((UCSelviRioRootNode)manager.GenerateOverviewUserControl());
            // Each row becomes its address, status text and status colour name, sorted so Online's
            // row comes before Closed's.
            string[] Statuses() => Get<ListView>(overview, "LW_ServerList").Items.Cast<ListViewItem>()
                .Select(row => $"{row.SubItems[1].Text} {row.SubItems[2].Text} {row.SubItems[2].ForeColor.Name}").OrderBy(s => s).ToArray();
            string[] Service() => new[] { "Lbl_HostnameValue", "Lbl_PortValue", "Lbl_HealthState", "Lbl_CertificateState" }.Select(l => Get<Label>(overview, l).Text).ToArray();

            // Gray rows have no status yet; the checks below start only once every entry has one.
            Assert.True(WaitFor(() => Statuses().All(s => !s.EndsWith("Gray"))));
            // The labels show this host's name, port 8090, a running service and a missing
            // certificate.
            Assert.Equal(new[] { Dns.GetHostName(), "8090", "✔ " + LangUCGlobal.HealthState_Running, "✘ " + LangUCGlobal.CertificateState_Missing }, Service());
            Assert.Equal(new[] { $"{Online} {LangUCGlobal.HealthState_Running} Green", $"{Closed} {LangUCGlobal.HealthState_Offline} Red" }, Statuses());

            StopService();
            var stopped = Stopwatch.StartNew();
            Assert.True(WaitFor(() => Get<Label>(overview, "Lbl_HealthState").Text == LangUCGlobal.HealthState_Offline));
            // The offline state has to show within 8 seconds of the stop.
            Assert.InRange(stopped.Elapsed.TotalSeconds, 0, 8);
            // Once the service stops, even the entry at Online is listed offline in red.
            Assert.All(Statuses(), s => Assert.Contains($" {LangUCGlobal.HealthState_Offline} Red", s));
            overview.Close();
        }

        [Fact]
        public void SettingsTabShowsHealthAndCertificateOfTheEntryAddress()
        {
            var settings = Get<UCSettings>(Open(Online), "ucSettings");
            TextBox health = Get<TextBox>(settings, "TB_ServerHealth"), certificate = Get<TextBox>(settings, "TB_CertificateValue");
            var writers = new List<int>();
            // Records the thread of every write to the health box.
            health.TextChanged += (s, e) => writers.Add(Thread.CurrentThread.ManagedThreadId);

            Assert.True(WaitFor(() => health.Text == LangUCGlobal.HealthState_Running));
            // The status arrives on the bus's thread; the page writes it on its own.
            Assert.All(writers, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            Assert.Equal(Color.Green, health.ForeColor);
            Assert.Equal("✘ " + LangUCGlobal.CertificateState_Missing, certificate.Text);
        }

        [Fact]
        public void TestEventOfAnExistingTypeRaisesAnAlarmListedInDiagnostics()
        {
            var tab = Diagnostics(Open(Online));
            bool picked = false;
            // Only the first form is handled, which is the selector; any form shown after it is
            // left alone.
            WithDialogs(() => Get<Button>(tab, "Btn_SelectEventType").PerformClick(), selector =>
            {
                if (picked) return;
                picked = true;
                selector.BeginInvoke((Action)(() =>
                {
                    var tree = Get<TreeView>(selector, "treeView_Disp");
                    // The type nodes sit one level below the roots. If "Zone exit" is missing, the
                    // selector closes so the test fails instead of hanging.
                    var node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Text == "Zone exit");
                    if (node == null)
                    {
                        selector.Close();
                        return;
                    }
                    // Calls the tree's private click handler with a point 2 pixels inside the
                    // node's bounds, so the hit test lands on the node.
                    Call(selector, "TreeView_Disp_MouseClick", tree, new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
                    Get<Button>(selector, "button_To").PerformClick();
                    Get<Button>(selector, "button_Ok").PerformClick();
                }));
            });

            // The event falls in both mapped zones: two alarms, each listed once, and one "processed" message.
            Assert.Equal(new[] { LangUCGlobal.UCDiag_MessageProcessed }, Dialogs(Get<Button>(tab, "Btn_SendTestEvent").PerformClick));
            var rows = Rows(tab);
            // No row appears twice.
            Assert.Equal(rows.Distinct(), rows);
            Assert.Contains("Gate|Zone exit Test|Zone exit", rows);
            Assert.Contains("Lift|Zone exit Test|Zone exit", rows);
            var alarms = new AlarmClientManager().GetAlarmClient(null);
            // Reads the first two alarm lines and fetches each full alarm.
            var raised = alarms.GetAlarmLines(0, 2, new AlarmFilter()).Select(line => alarms.Get(line.Id));
            // The custom data joins the map ID, the entry address, an empty field, the zone name,
            // the event name and the type with '&'.
            Assert.Contains($"SelviRio SelviRio map-1&{Online}&&Entrance&Zone exit Test&Zone exit", raised.Select(alarm => $"{alarm.CategoryName} {alarm.Vendor.Name} {alarm.Vendor.CustomData}"));
        }

        /// <summary>
        /// Three kinds of failure: a zone with no mapping, an event with no type, and a LeafZoneId
        /// given as a string.
        /// </summary>
        [Theory]
        [InlineData(@"{ ""EventType"": ""Zone entry"", ""LeafZoneId"": [ 999 ] }", "None of the event's zones (999) has a zone mapping on SelviRio Server 1.")]
        [InlineData(@"{ ""EventName"": ""Gate"", ""LeafZoneId"": [ 301 ] }", "The event names no event type.")]
        [InlineData(@"{ ""EventType"": ""Zone entry"", ""LeafZoneId"": ""north"" }", "The event is not a SelviRio event: ")]
        public void EventTheServiceCannotProcessShowsWhy(string content, string reason)
        {
            var tab = Diagnostics(Open(Online));

            // Contains is used because the third reason is followed by detail text that is not
            // checked.
            Assert.Contains(reason, Paste(tab, content));
        }

        [Fact]
        public void WithTheServiceStoppedTheTestEventIsReportedNotReceived()
        {
            // The service is stopped before the send, so no alarm ever comes back.
            StopService();
            var tab = Diagnostics(Open(Online));

            Assert.Equal(LangUCGlobal.UCDiag_AlarmNotReceived, Paste(tab, @"{ ""EventType"": ""Zone entry"", ""LeafZoneId"": [ 301 ] }"));
        }

        [Fact]
        public void CurrentServerListsOnlyTheTestEventsOfThatEntry()
        {
            // A fresh name lets this send's row be told apart from rows left by earlier tests.
            string name = Guid.NewGuid().ToString();
            Paste(Diagnostics(Open(Online)), $@"{{ ""EventType"": ""Zone entry"", ""EventName"": ""{name}"", ""LeafZoneId"": [ 301 ] }}");
            // The same panel is refilled with the Closed entry.
            var tab = Diagnostics(Open(Closed));
            string row = $"Gate|{name}|Zone entry";

            Get<RadioButton>(tab, "RB_AllServers").Checked = true;
            Assert.Contains(row, Rows(tab));
            Get<RadioButton>(tab, "RB_CurrentServer").Checked = true;
            Assert.DoesNotContain(row, Rows(tab));
        }

        [Fact]
        public void TheProcessedMessageIsShownOnThePagesOwnThread()
        {
            var tab = Diagnostics(Open(Online));
            // InvokeRequired is recorded for each dialog; false means the form belongs to the
            // test's own thread.
            var madeElsewhere = new List<bool>();
            Get<RadioButton>(tab, "RB_CopyPaste").Checked = true;
            Get<TextBox>(tab, "TB_CopyPaste").Text = @"{ ""EventType"": ""Zone entry"", ""LeafZoneId"": [ 301 ] }";

            var texts = WithDialogs(() =>
            {
                Get<Button>(tab, "Btn_SendTestEvent").PerformClick();
                // Waits until at least one dialog has shown.
                Assert.True(WaitFor(() => madeElsewhere.Count > 0, 20));
            }, form =>
            {
                madeElsewhere.Add(form.InvokeRequired);
                form.BeginInvoke((Action)form.Close);
            });

            Assert.Equal(LangUCGlobal.UCDiag_MessageProcessed, texts.First());
            Assert.Equal(new[] { false }, madeElsewhere.Distinct());
        }
    }
}

/*
 * Drives the overview's Update mappings button end to end. The constructor makes a fresh site
 * whose single entry points at a free local port and carries two zone mappings and one rule naming
 * a zone, an asset, a category and an event spec. Each test stores a login, starts the tracking
 * server on that port with some names changed, presses the button, reads the report dialog and
 * reloads the stored settings. The tests check that only names used by the mappings are reported
 * and rewritten, that the update time is set only when something changed, and that a failed login
 * or an unreachable server leaves the settings untouched and is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;
using Xunit;

namespace SelviRio.Tests
{
    /// <summary>
    /// "Update mappings" on the Integration service overview against the SelviRio server replacement (stubs/SelviRioServer).
    /// </summary>
    public class UpdateMappingsTests : IDisposable
    {
        /// <summary>
        /// Zone 73 "Ramp" sits two levels down, under 72 and 70, and zone 81 sits under 80. Asset
        /// 500 has category 3, a child of 1. "Dock 1" and "Tamper" exist, but no mapping uses them.
        /// </summary>
        private const string Data = @"{ ""user"": ""operator"", ""password"": ""pw1"",
            ""maps"": [ { ""id"": 7, ""name"": ""Depot"", ""zones"": [ { ""id"": 70, ""name"": ""Loading bay"", ""children"": [
                            { ""id"": 71, ""name"": ""Dock 1"" }, { ""id"": 72, ""name"": ""Dock 2"", ""children"": [ { ""id"": 73, ""name"": ""Ramp"" } ] } ] } ] },
                        { ""id"": 8, ""name"": ""Office"", ""zones"": [ { ""id"": 80, ""name"": ""Lobby"", ""children"": [ { ""id"": 81, ""name"": ""Front desk"" } ] } ] } ],
            ""categories"": [ { ""id"": 1, ""name"": ""Vehicles"", ""children"": [ { ""id"": 3, ""name"": ""Electric forklifts"" } ] }, { ""id"": 4, ""name"": ""Pallets"" } ],
            ""assets"": [ { ""id"": 500, ""name"": ""Forklift F3"", ""category"": 3 }, { ""id"": 501, ""name"": ""Pallet P9"", ""category"": 4 } ],
            ""eventTypes"": [ { ""id"": 1, ""name"": ""Zone entry"" }, { ""id"": 3, ""name"": ""Tamper"" } ],
            ""eventSpecs"": [ { ""id"": 60, ""name"": ""Forklift enters ramp"", ""eventType"": 1 }, { ""id"": 62, ""name"": ""Tag tampered"", ""eventType"": 3 } ] }";

        /// <summary>
        /// The port is picked once per test instance, so the entry's address and every restart of
        /// the server agree on it.
        /// </summary>
        private readonly int _port = TestHost.FreePort();
        private readonly SelviRioItem _item;
        /// <summary>
        /// Stays null until StartServer runs; Dispose closes it, if it was started.
        /// </summary>
        private HttpListener _server;

        public UpdateMappingsTests()
        {
            TestHost.NewSite();
            _item = new SelviRioItem(TestHost.StartManager().GetItems().Single());
            // Both the zone mappings and the rule conditions hold ids with their names as known
            // before the update; the update compares these names against the server's names for
            // the same ids.
            _item.SetSelviRioSettings(new SelviRioSettings
            {
                ItemId = _item.FQID.ObjectId, ItemName = _item.Name, AeroIP = $"http://127.0.0.1:{_port}",
                ZoneMappings = { new ZoneMapping { Id = 1, ZoneId = 73, ZoneName = "Ramp" }, new ZoneMapping { Id = 2, ZoneId = 80, ZoneName = "Lobby" } },
                EventMappingRules =
                {
                    new EventMappingRule
                    {
                        Id = "r1", Name = "Forklift on the ramp", Conditions = new EventMappingConditions
                        {
                            EventNamesCondition = new EventMappingEventNamesCondition { SelvirioEventNames = { new SelviRioEventSpecDto { Id = 60, Name = "Forklift enters ramp" } } },
                            ZonesCondition = new EventMappingZoneCondition { Zones = { new EventMappingZone { Id = 81, Name = "Front desk" } } },
                            AssetsCondition = new EventMappingAssetCondition { Assets = { new EventMappingAsset { Id = 500, Name = "Forklift F3" } } },
                            AssetCategoriesCondition = new EventMappingAssetCategoryCondition { Categories = { new EventMappingAssetCategory { Id = 3, Name = "Electric forklifts" } } }
                        }
                    }
                }
            });
            // Saving to configuration lets every later manager and overview see this entry's
            // settings.
            _item.SaveConfig();
        }

        public void Dispose() => _server?.Close();


        /// <summary>(Re)starts the server replacement with its data file, after the given renames.</summary>
        private void StartServer(params string[] renames)
        {
            // The previous server is closed first so that the port can be bound again.
            _server?.Close();
            string data = Data;
            // Renames come in old/new pairs. Matching the quoted value replaces only a name that
            // equals the old one exactly: "\"Ramp\"" changes "Ramp" but leaves "Forklift enters
            // ramp" alone.
            for (int i = 0; i < renames.Length; i += 2)
                data = data.Replace($"\"{renames[i]}\"", $"\"{renames[i + 1]}\"");
            string file = Path.GetTempFileName();
            File.WriteAllText(file, data);
            _server = SelviRioServer.Program.Start(_port, file);
            // The file is deleted as soon as Start returns, so this relies on Start having read
            // the data by then.
            File.Delete(file);
        }

        /// <summary>Stores the entry's login as its Settings tab does.</summary>
        private void SaveLogin(string password)
        {
            var manager = TestHost.StartManager();
            var panel = TestHost.Open(manager, _item);
            // TestHost.Call invokes the panel's SaveCredentials by name with user and password,
            // and releasing the control afterwards closes the panel.
            TestHost.Call(panel, "SaveCredentials", "operator", password);
            manager.ReleaseUserControl();
        }

        /// <summary>
        /// Each call starts a new manager, so the overview shows what is stored at that moment.
        /// </summary>
        private static Control Overview() => TestHost.Show(TestHost.StartManager().GenerateOverviewUserControl());

        private static ListViewItem Row(Control overview) => TestHost.Get<ListView>(overview, "LW_ServerList").Items.Cast<ListViewItem>().Single();

        /// <summary>Selects the entry's row and presses Update mappings; returns the report's text once the button is back.</summary>
        private static string Update(Control overview)
        {
            // The update's steps continue on the UI thread, as in the Management Client.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var button = TestHost.Get<Button>(overview, "btnUpdateMappings");
            // The button acts on the selected row, so the single row is selected first.
            Row(overview).Selected = true;
            string report = null;
            TestHost.WithDialogs(() =>
            {
                button.PerformClick();
                // Messages are pumped for up to 30 seconds until the button is enabled again,
                // which marks the end of the update; the dialog callback copies the report text
                // and closes the form.
                for (var until = DateTime.Now.AddSeconds(30); !button.Enabled && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
            }, form => { report = TestHost.Get<TextBox>(form, "txtReport").Text; form.Close(); });
            return report;
        }

        private static SelviRioSettings Stored()
        {
            // Reloading first makes the settings come from stored configuration and not from a
            // cached copy.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            return new SelviRioItem(TestHost.StartManager().GetItems().Single()).GetSelviRioSettings();
        }

        [Fact]
        public void RenamesUsedInTheMappingsAreReportedAndKeptWithTheTimeAfterARestart()
        {
            SaveLogin("pw1");
            // Five of the renamed names are used by the mappings; "Dock 1" and "Tamper" are
            // renamed too, but nothing refers to them.
            StartServer("Ramp", "Dock 2 ramp", "Front desk", "Reception", "Forklift F3", "Forklift F3 blue", "Electric forklifts", "E-forklifts",
                "Forklift enters ramp", "Forklift on ramp", "Dock 1", "Dock One", "Tamper", "Tampering");
            var overview = Overview();

            string report = Update(overview);

            foreach (var rename in new[] { "Zone's name was updated from \"Ramp\" to \"Dock 2 ramp\"", "Event's name was updated from \"Forklift enters ramp\" to \"Forklift on ramp\"",
                "Zone's name was updated from \"Front desk\" to \"Reception\"", "Asset's name was updated from \"Forklift F3\" to \"Forklift F3 blue\"",
                "Asset Category's name was updated from \"Electric forklifts\" to \"E-forklifts\"" })
                Assert.Contains(rename, report);
            // A renamed name that no mapping uses must not appear in the report.
            Assert.DoesNotContain("Dock One", report);
            Assert.DoesNotContain("Tampering", report);
            // The fourth column shows the last update time, which is set because names changed.
            string lastUpdated = Row(overview).SubItems[3].Text;
            Assert.NotEmpty(lastUpdated);

            var stored = Stored();
            var conditions = stored.EventMappingRules.Single().Conditions;
            // The expected order is the two zone mappings, then the rule's event, zone, asset and
            // category conditions; "Lobby" was not renamed and stays.
            Assert.Equal(new[] { "Dock 2 ramp", "Lobby", "Forklift on ramp", "Reception", "Forklift F3 blue", "E-forklifts" },
                stored.ZoneMappings.Select(z => z.ZoneName).Concat(new[] { conditions.EventNamesCondition.SelvirioEventNames.Single().Name, conditions.ZonesCondition.Zones.Single().Name,
                    conditions.AssetsCondition.Assets.Single().Name, conditions.AssetCategoriesCondition.Categories.Single().Name }));
            // A new overview built from stored configuration shows the same time, so the time was
            // saved and not only displayed.
            Assert.Equal(lastUpdated, Row(Overview()).SubItems[3].Text);
        }

        [Fact]
        public void WithNothingRenamedTheReportSaysSoAndNoTimeIsSet()
        {
            SaveLogin("pw1");
            StartServer();
            var overview = Overview();

            // With the server up and nothing renamed, the report is the no-changes text alone.
            Assert.Equal(LangUCGlobal.ReportForm_NoChanges, Update(overview));

            // When no name changed, no time is shown or stored.
            Assert.True(string.IsNullOrEmpty(Row(overview).SubItems[3].Text));
            Assert.Null(Stored().LastUpdatedUtc);
        }

        [Fact]
        public void AWrongPasswordOrAStoppedServerChangesNothingAndIsLogged()
        {
            // The server renames "Ramp", which would be reported if the wrong password were
            // accepted.
            SaveLogin("wrong");
            StartServer("Ramp", "Dock 2 ramp");
            var overview = Overview();
            string log = Path.Combine(Utils.AppDataFolder, "SelviRio.log");
            // The log length before the update is kept, so only text written by this update is
            // searched.
            long logged = new FileInfo(log).Length;

            Assert.Equal(LangUCGlobal.ReportForm_NoChanges, Update(overview));
            // A refused login is logged with its 401 status, and the report still says nothing
            // changed.
            Assert.Contains("401", File.ReadAllText(log).Substring((int)logged));

            // With the server closed the request cannot connect, and this failure is logged as an
            // error line.
            _server.Close();
            logged = new FileInfo(log).Length;
            Assert.Equal(LangUCGlobal.ReportForm_NoChanges, Update(overview));
            Assert.Contains("[ERROR]", File.ReadAllText(log).Substring((int)logged));

            // After both failures the button is usable again, and the stored zone names are still
            // the original ones.
            Assert.True(TestHost.Get<Button>(overview, "btnUpdateMappings").Enabled);
            Assert.Equal(new[] { "Ramp", "Lobby" }, Stored().ZoneMappings.Select(z => z.ZoneName));
        }
    }
}

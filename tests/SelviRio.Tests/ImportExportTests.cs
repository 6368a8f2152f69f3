/*
 * Drives the Export and Import tab of one saved server entry through its real buttons, answering
 * the question box and the file dialog from a callback. It then checks the written files, the
 * lists on the other tabs, the audit log, and the settings read back through a fresh manager. The
 * constructor seeds two zone mappings and two event rules, saves them, opens the entry's panel on
 * a second manager and selects tab 3, so every test starts on that tab with the same data. Every
 * click goes through Press, which tells the file dialog apart from message boxes by whether it
 * holds combo boxes. The last test runs the uninstall step against a folder built inside the test
 * site.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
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
    /// The "Export and Import" tab of a server entry with the file dialogs answered as a user would, and the uninstall step.
    /// </summary>
    public class ImportExportTests
    {
        /// <summary>
        /// Map ID shared by both seeded zone mappings; it appears verbatim in the fifth CSV column
        /// of each exported row.
        /// </summary>
        private const string Map = "63b9153f-ff3e-4ff9-8205-759319a3ea73";
        /// <summary>
        /// First line the CSV export writes; the import tests also put it at the top of the files
        /// they write by hand.
        /// </summary>
        private const string Header = "ID,ZoneID,ZoneName,Cameras (GUID + Name),XProtect map ID,XProtect map name";
        /// <summary>
        /// C1 to C3 are the seeded cameras, while C4 and C9 appear only in the hand-written import
        /// file, so the stored camera IDs show which file each camera came from.
        /// </summary>
        private const string C1 = "51ef3f7a-6639-4349-933e-7e7eaf3b4d00", C2 = "ebf1572a-0fac-4952-b0a2-a21781801b40", C3 = "5db723fb-bdcc-4788-b091-8b498b5e78fa",
            C4 = "6afed1a3-1b37-40ef-bf25-71c1003a41bc", C9 = "871052d1-b182-4537-ac0c-cd5f2814a6f8";

        /// <summary>
        /// Site folder from NewSite; every exported or imported file is placed here.
        /// </summary>
        private readonly string _files;
        private readonly SelviRioItemManager _manager;
        private readonly SelviRioServerUserControl _panel;
        private readonly UCImportExport _page;

        public ImportExportTests()
        {
            _files = TestHost.NewSite();
            var item = new SelviRioItem(TestHost.StartManager().GetItems().Single());
            item.SetSelviRioSettings(new SelviRioSettings
            {
                ItemId = item.FQID.ObjectId, ItemName = item.Name, AeroIP = "http://127.0.0.1:5080",
                ZoneMappings = { Zone(1, 71, "Dock 1", C1), Zone(2, 74, "Cold store", C2, C3) },
                EventMappingRules = { Rule("r1", "Forklift", 71), Rule("r2", "Tamper", 74) }
            });
            item.SaveConfig();
            _manager = TestHost.StartManager();
            _panel = TestHost.Open(_manager, item);
            _page = TestHost.Get<UCImportExport>(_panel, "ucImportExport");
            // Index 3 is the Export and Import tab; the tests switch to 2 for the rule list and
            // back to 3 before pressing buttons again.
            Tab(3);
        }

        /// <summary>
        /// Each camera is named "Cam " plus its ID, which is why exported cells read like "id%Cam
        /// id".
        /// </summary>
        private static ZoneMapping Zone(int id, int zoneId, string name, params string[] cameras) => new ZoneMapping
        {
            Id = id, ZoneId = zoneId, ZoneName = name, MapId = Map, MapName = "Warehouse", Cameras = cameras.Select(c => new MilestoneCamera { Id = c, Name = "Cam " + c }).ToList()
        };

        /// <summary>
        /// Each rule carries exactly one zone and one XProtect event, because the tests read them
        /// back with Single().
        /// </summary>
        private static EventMappingRule Rule(string id, string name, int zoneId) => new EventMappingRule
        {
            Id = id, Name = name, IsActive = true, ModifiedAt = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
            XProtectEvents = { new XProtectEvent { Id = "7d349547-2fb9-4e7d-a082-33c03780c764", Name = "SelviRio Zone Entered" } },
            Conditions = new EventMappingConditions
            {
                EventNamesCondition = new EventMappingEventNamesCondition(), ZonesCondition = new EventMappingZoneCondition { Zones = { new EventMappingZone { Id = zoneId, Name = "Zone " + zoneId } } },
                AssetsCondition = new EventMappingAssetCondition(), AssetCategoriesCondition = new EventMappingAssetCategoryCondition(),
                EventTypeCondition = new EventMappingEventTypeCondition(), PathCondition = new EventMappingPathCondition()
            }
        };

        private void Tab(int index) => TestHost.Get<TabControl>(_panel, "tabControl").SelectedIndex = index;

        /// <summary>
        /// Checking a radio button unchecks the others in its group, so a later
        /// Check("RB_ReplaceSettings") undoes RB_UpdateSettings.
        /// </summary>
        private void Check(string radioButton) => TestHost.Get<RadioButton>(_page, radioButton).Checked = true;

        /// <summary>
        /// Writes the file only when lines are given, so File("zones.csv") just names an export
        /// target and can later name the same path again to read what was written.
        /// </summary>
        private string File(string name, params string[] lines)
        {
            string path = Path.Combine(_files, name);
            if (lines.Length > 0)
                System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Presses Export or Import: the question gets <paramref name="answer"/>, the file dialog the file and its file type.</summary>
        private List<string> Press(string button, string file, int fileType = 1, DialogResult answer = DialogResult.Yes)
        {
            // Dialogs already filled in; when the callback sees one of these again, it is answered
            // like a message box instead of being filled twice.
            var answered = new List<Form>();
            return TestHost.WithDialogs(() => TestHost.Get<Button>(_page, button).PerformClick(), dialog =>
            {
                var controls = All(dialog).ToList();
                var boxes = controls.OfType<ComboBox>().ToList();
                // Message boxes have no combo boxes; the button whose text equals the answer (Yes
                // gives "Yes") is clicked, and a box without such a button, such as a plain OK
                // message, is closed.
                if (answered.Contains(dialog) || boxes.Count == 0)
                {
                    var button = controls.OfType<Button>().FirstOrDefault(b => b.Text == answer.ToString());
                    if (button != null) button.PerformClick(); else dialog.Close();
                    return;
                }
                // The file-type box is the one whose items list a filter such as "(*."; fileType
                // is 1-based, so 1 selects index 0 and 2 selects index 1.
                boxes.First(b => b.Items.Cast<object>().Any(i => i.ToString().Contains("(*."))).SelectedIndex = fileType - 1;
                boxes.First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // Recorded before the posted click, so any later callback for this form goes to
                // the answer branch.
                answered.Add(dialog);
                // Posted, so that a message the dialog itself shows (e.g. file not found) is answered by the next tick.
                dialog.BeginInvoke((Action)controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick);
            });
        }

        /// <summary>
        /// Depth-first walk that yields the control itself and then every nested child, so combo
        /// boxes buried inside the file dialog are found.
        /// </summary>
        private static IEnumerable<Control> All(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));

        /// <summary>
        /// Reads the whole audit log from the folder named by the VIDEOOS_STUB_DATA variable; the
        /// tests count matching lines in it.
        /// </summary>
        private static string Audit() => System.IO.File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("VIDEOOS_STUB_DATA"), "audit.log"));

        /// <summary>
        /// Item texts are sorted so the assertions do not depend on the order the list view shows
        /// them in.
        /// </summary>
        private static string[] Shown(Control page, string listView) =>
            TestHost.Get<ListView>(page, listView).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();

        /// <summary>The entry's settings as the host keeps them, read again as after a restart.</summary>
        private static SelviRioSettings Stored()
        {
            // The configuration is refreshed before a new manager loads the entry, so the result
            // reflects what was saved.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            return new SelviRioItem(TestHost.StartManager().GetItems().Single()).GetSelviRioSettings();
        }

        [Fact]
        public void ZoneMappingsExportAsCsvWithAHeaderAndOneRowPerMapping()
        {
            string file = File("zones.csv");

            // With no radio button changed, Export writes zone mappings, and file type 1 is CSV.
            Assert.Contains(LangUCGlobal.UCImpExp_SuccessExport, Press("Btn_ExportSettings", file));

            // Mapping 2 holds two cameras: each becomes id%name, the two are joined by ';', and
            // the map ID and map name fill the last two columns.
            Assert.Equal(new[] { Header, $"1,71,Dock 1,{C1}%Cam {C1},{Map},Warehouse", $"2,74,Cold store,{C2}%Cam {C2};{C3}%Cam {C3},{Map},Warehouse" }, System.IO.File.ReadAllLines(file));
            Assert.Contains("SelviRio.SelviRioZoneMappingExport", Audit());
        }

        [Fact]
        public void EventMappingsExportAsJsonOrXmlByTheChosenFileType()
        {
            // Switches the export to event rules; file type 1 writes JSON and 2 writes XML.
            Check("RB_RuleExport");

            Assert.Contains(LangUCGlobal.UCImpExp_SuccessExport, Press("Btn_ExportSettings", File("rules.json"), 1));
            Assert.Contains(LangUCGlobal.UCImpExp_SuccessExport, Press("Btn_ExportSettings", File("rules.xml"), 2));

            var fromJson = JsonConvert.DeserializeObject<ImpExSettingsClass>(System.IO.File.ReadAllText(File("rules.json")));
            ImpExSettingsClass fromXml;
            using (var reader = new StreamReader(File("rules.xml")))
                fromXml = (ImpExSettingsClass)new XmlSerializer(typeof(ImpExSettingsClass)).Deserialize(reader);
            foreach (var exported in new[] { fromJson, fromXml })
                Assert.Equal(new[] { "r1 Forklift 71 SelviRio Zone Entered", "r2 Tamper 74 SelviRio Zone Entered" },
                    exported.ServerRules.Select(r => $"{r.Id} {r.Name} {r.Conditions.ZonesCondition.Zones.Single().Id} {r.XProtectEvents.Single().Name}"));
            // Both rule exports are counted under the same audit entry name the zone export uses.
            Assert.Equal(2, Audit().Split('\n').Count(line => line.Contains("SelviRioZoneMappingExport")));
        }

        [Fact]
        public void CsvImportReplacesAfterTheQuestionOrMergesByIdAndTheResultStaysAfterSaveAndRestart()
        {
            string exported = File("zones.csv");
            Press("Btn_ExportSettings", exported);
            // Row 1 reuses mapping ID 1 with a new name and camera C9; row 3 is an ID the entry
            // does not have.
            string other = File("other.csv", Header, $"1,71,Dock One,{C9}%Gate,{Map},Warehouse", $"3,80,Lobby,{C4}%Entrance,39f9df5b-c22a-4f41-9532-f4086885f3e5,Building A");

            // Replace is the default mode: the overwrite question comes first, Press answers Yes,
            // and afterwards only the file's two rows are listed.
            var shown = Press("Btn_ImportSettings", other);
            Assert.Equal(LangUCGlobal.UCImpExp_Warning_OverWrite, shown.First());
            Assert.Contains(LangUCGlobal.UCImpExp_SuccessImport, shown);
            Assert.Equal(new[] { "Dock One", "Lobby" }, Shown(TestHost.Get<UCZoneMappings>(_panel, "ucZoneMappings"), "lvZoneMappings"));

            // In merge mode no question is asked: ID 1 takes "Dock 1" back from the export, ID 2
            // is added, and ID 3 stays.
            Check("RB_UpdateSettings");
            shown = Press("Btn_ImportSettings", exported);
            Assert.DoesNotContain(LangUCGlobal.UCImpExp_Warning_OverWrite, shown);
            Assert.Contains(LangUCGlobal.UCImpExp_SuccessImport, shown);
            Assert.Equal(new[] { "Cold store", "Dock 1", "Lobby" }, Shown(TestHost.Get<UCZoneMappings>(_panel, "ucZoneMappings"), "lvZoneMappings"));

            Assert.True(_manager.ValidateAndSaveUserControl());
            // ID 1 keeps C9 and gains C1; the order 1, 3, 2 shows matching IDs updated in place
            // and new IDs appended.
            Assert.Equal(new[] { $"1 Dock 1 {C9},{C1}", $"3 Lobby {C4}", $"2 Cold store {C2},{C3}" },
                Stored().ZoneMappings.Select(z => $"{z.Id} {z.ZoneName} {string.Join(",", z.Cameras.Select(c => c.Id))}"));
            Assert.Equal(2, Audit().Split('\n').Count(line => line.Contains("SelviRioZoneMappingImport")));
        }

        [Fact]
        public void JsonAndXmlImportsReplaceOrMergeTheEventMappingsByIdAndTheResultStaysAfterSaveAndRestart()
        {
            // r2 keeps its ID but has a new name and zone 80; r3 is new.
            var other = new ImpExSettingsClass { ServerRules = new List<EventMappingRule> { Rule("r2", "Tamper (imported)", 80), Rule("r3", "Pallets", 81) } };
            // The second pass starts from the first pass's merged rules. Its export therefore
            // holds r2, r3 and r1, and the same replace-then-merge sequence ends with the same
            // three names.
            foreach (var (fileType, ext) in new[] { (1, ".json"), (2, ".xml") })
            {
                string exported = File("rules" + ext), written = File("other" + ext);
                Check("RB_RuleExport");
                Press("Btn_ExportSettings", exported, fileType);
                if (fileType == 1)
                    System.IO.File.WriteAllText(written, JsonConvert.SerializeObject(other));
                else
                    using (var writer = new StreamWriter(written))
                        new XmlSerializer(typeof(ImpExSettingsClass)).Serialize(writer, other);

                var shown = Press("Btn_ImportSettings", written);
                Assert.Equal(LangUCGlobal.UCImpExp_Warning_OverWrite, shown.First());
                Assert.Contains(LangUCGlobal.UCImpExp_SuccessImport, shown);
                Tab(2);
                Assert.Equal(new[] { "Pallets", "Tamper (imported)" }, Shown(TestHost.Get<UCRules>(_panel, "ucRules"), "LW_RuleList"));

                Tab(3);
                Check("RB_UpdateSettings");
                Assert.Contains(LangUCGlobal.UCImpExp_SuccessImport, Press("Btn_ImportSettings", exported));
                Tab(2);
                // The merge restores r2's exported name "Tamper", keeps r3, which the export does
                // not hold, and adds r1.
                Assert.Equal(new[] { "Forklift", "Pallets", "Tamper" }, Shown(TestHost.Get<UCRules>(_panel, "ucRules"), "LW_RuleList"));
                Tab(3);
            }

            Assert.True(_manager.ValidateAndSaveUserControl());
            var stored = Stored();
            Assert.Equal(new[] { "r2 Tamper 74", "r3 Pallets 81", "r1 Forklift 71" }, stored.EventMappingRules.Select(r => $"{r.Id} {r.Name} {r.Conditions.ZonesCondition.Zones.Single().Id}"));
            // Rule imports leave the zone mappings exactly as they were seeded.
            Assert.Equal(new[] { "Dock 1", "Cold store" }, stored.ZoneMappings.Select(z => z.ZoneName));
            // Two imports per format give four lines, all under the zone-mapping import entry
            // name.
            Assert.Equal(4, Audit().Split('\n').Count(line => line.Contains("SelviRioZoneMappingImport")));
        }

        [Fact]
        public void AnotherFileTypeABrokenFileOrAnsweringNoLeaveTheMappingsAsTheyAre()
        {
            // The .txt extension is rejected before any content is read.
            Assert.Contains(LangUCGlobal.UCImpExp_UnsupportedFormat, Press("Btn_ImportSettings", File("notes.txt", "zone list")));
            // Truncated JSON, and then a CSV row whose ID column is "one", both fail to parse.
            Assert.Contains(LangUCGlobal.UCImpExp_FailedImport, Press("Btn_ImportSettings", File("broken.json", "{ \"ServerRules\": [ { \"Id\": ")));
            Assert.Contains(LangUCGlobal.UCImpExp_FailedImport, Press("Btn_ImportSettings", File("broken.csv", Header, "one,71,Dock,,map,Map")));
            Check("RB_UpdateSettings");
            // Merge mode fails on unterminated XML just as replace mode does.
            Assert.Contains(LangUCGlobal.UCImpExp_FailedImport, Press("Btn_ImportSettings", File("broken.xml", "<ImpExSettingsClass><ServerRules>")));
            Check("RB_ReplaceSettings");
            // A header-only CSV with the question answered No: the warning is the only dialog
            // shown, and nothing follows it.
            Assert.Equal(new[] { LangUCGlobal.UCImpExp_Warning_OverWrite }, Press("Btn_ImportSettings", File("zones.csv", Header), answer: DialogResult.No));

            var stored = Stored();
            Assert.Equal(new[] { "Dock 1", "Cold store" }, stored.ZoneMappings.Select(z => z.ZoneName));
            Assert.Equal(new[] { "Forklift", "Tamper" }, stored.EventMappingRules.Select(r => r.Name));
        }

        [Fact]
        public void UninstallRemovesTheLocalesBesideTheAssemblyAndTheAppDataFolder()
        {
            // The locales folder gets a nested folder and a file, so removing it takes a recursive
            // delete.
            string folder = Path.Combine(_files, "plugin");
            Directory.CreateDirectory(Path.Combine(folder, "locales", "extra"));
            System.IO.File.WriteAllText(Path.Combine(folder, "locales", "en-US.pak"), "");
            // Writes a log entry first, so the uninstall runs while the logger has its file open.
            Logger.Log("before uninstall");
            // installutil hands the step a context with the assembly's path (the tests don't reference its assembly).
            object installer = Activator.CreateInstance(typeof(SelviRioInstaller));
            // The context type is taken from the installer's own property, then made with its
            // parameterless constructor.
            var contextProperty = installer.GetType().GetProperty("Context");
            object context = Activator.CreateInstance(contextProperty.PropertyType);
            ((StringDictionary)context.GetType().GetProperty("Parameters").GetValue(context))["assemblypath"] = Path.Combine(folder, "SelviRio.Plugins.dll");
            contextProperty.SetValue(installer, context);

            try
            {
                // installutil calls the step by reflection.
                TestHost.Call(installer, "OnAfterUninstall", new Hashtable());

                // The locales folder beside the assembly is gone, the assembly's folder itself
                // stays, and the AppData folder is removed too.
                Assert.False(Directory.Exists(Path.Combine(folder, "locales")));
                Assert.True(Directory.Exists(folder));
                Assert.False(Directory.Exists(Utils.AppDataFolder));
            }
            finally
            {
                // The open log file went with the folder; the next entry starts a new one.
                typeof(Logger).GetField("_writer", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }
    }
}

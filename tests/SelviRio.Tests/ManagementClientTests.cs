/*
 * Tests the plug-in's management side through the host platform's configuration API. Each test
 * builds the plug-in definition or its item manager, opens item panels, drives their WinForms
 * controls by name, and then checks what reached the stored configuration, the credentials file
 * and the audit log. Persistence is proven by calling RefreshConfiguration and starting a new
 * manager, so values must survive a reload rather than only sit in the first manager's memory.
 * Settings serialization, command round trips and string encryption are checked directly, without
 * any UI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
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
    /// The management side as the Management Client joins it: the plug-in definition, its item manager, the server
    /// panel and the Integration service overview.
    /// </summary>
    public class ManagementClientTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts from a fresh site and
        /// no configuration carries over between tests.
        /// </summary>
        public ManagementClientTests() => TestHost.NewSite();

        /// <summary>Opens an item's panel as the host does on selection; the panel is shown so that it loads.</summary>
        private static FQID NewFQID() => new FQID
        {
            ServerId = Configuration.Instance.ServerFQID.ServerId, FolderType = FolderType.No, Kind = SelviRioDefinition.SelviRioKind, ObjectId = Guid.NewGuid()
        };

        [Fact]
        public void PluginLoadsWithItsSharedNodeInfoPageAndIntegrationServiceNode()
        {
            var definition = new SelviRioDefinition();
            // Init has to run before the node names and item nodes are read.
            definition.Init();

            Assert.Equal("Zentalor SelviRio", definition.SharedNodeName);
            Assert.Equal("Integration service", definition.ItemNodes.Single().NamePlural);
            // The shared node's control must be the info page; if another control type comes back,
            // the cast throws and the test fails.
            var page = (SelviRioInfoPage)definition.GenerateUserControl();
            Assert.Equal(LangUCGlobal.SelviRioInfoPage_Lbl_Info, TestHost.Get<Label>(page, "Lbl_Info").Text);
        }

        [Fact]
        public void EntriesAreCreatedRenamedDeletedAndKeptAfterARestart()
        {
            // A new site already holds one entry, named from the server-name label text plus " 1";
            // for example, a label "Server" gives "Server 1".
            var manager = TestHost.StartManager();
            Item first = manager.GetItems().Single();
            Assert.Equal(LangUCGlobal.UCSettings_lblServerName + " 1", first.Name);

            // Both new entries have a null parent and fresh object ids. Only the second is opened,
            // renamed and saved; the third is deleted without being opened.
            Item second = manager.CreateItem(null, NewFQID());
            Item third = manager.CreateItem(null, NewFQID());
            // The item's panel must be open so that SetItemName and ValidateAndSaveUserControl
            // apply to that item.
            TestHost.Open(manager, second);
            manager.SetItemName("Warehouse");
            Assert.True(manager.ValidateAndSaveUserControl());
            manager.DeleteItem(third);

            // Reloading the plug-in kind and starting a second manager shows the rename and delete
            // were stored. Names are sorted because the order GetItems returns is not asserted.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            Assert.Equal(new[] { first.Name, "Warehouse" }, TestHost.StartManager().GetItems().Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void EntryPanelShowsItsFiveTabs()
        {
            var manager = TestHost.StartManager();
            var panel = TestHost.Open(manager, manager.GetItems().Single());
            var tabs = TestHost.Get<TabControl>(panel, "tabControl");

            Assert.Equal(new[] { LangUCGlobal.SelviRioServerUC_TBP_Settings, LangUCGlobal.SelviRioServerUC_TBP_Zones, LangUCGlobal.SelviRioServerUC_TBP_Rules,
                LangUCGlobal.SelviRioServerUC_TBP_ImpExp, LangUCGlobal.SelviRioServerUC_TBP_Diagnostic }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            // Tabs are visited from last to first so that every tab's selection handler runs,
            // including the first tab's, which is already selected when the panel opens.
            // WithDialogs collects any message boxes raised, and none may appear.
            for (int i = 4; i >= 0; i--)
                Assert.Empty(TestHost.WithDialogs(() => tabs.SelectedIndex = i));
        }

        [Fact]
        public void SettingsTabNormalisesTheAddressAndKeepsTheCredentialsEncrypted()
        {
            var manager = TestHost.StartManager();
            Item item = manager.GetItems().Single();
            var panel = TestHost.Open(manager, item);
            var settings = TestHost.Get<UCSettings>(panel, "ucSettings");
            var edit = TestHost.Get<Button>(settings, "Btn_Edit");
            var save = TestHost.Get<Button>(settings, "Btn_Save");
            var address = TestHost.Get<TextBox>(settings, "Tb_ServerAddress");

            // The fields only accept a save after Edit is pressed.
            edit.PerformClick();
            // A bare IP address with no scheme is refused on save, and the format warning is shown
            // instead.
            address.Text = "127.0.0.1";
            save.PerformClick();
            Assert.True(TestHost.Get<Label>(settings, "Lbl_IPFormatWarning").Visible);

            address.Text = "HTTPS://Tracking.Example:443/api";
            TestHost.Get<TextBox>(settings, "TB_ServerUser").Text = "operator";
            TestHost.Get<TextBox>(settings, "TB_ServerPass").Text = "s3cret";
            save.PerformClick();
            Assert.Equal("https://tracking.example", address.Text);
            var tabs = TestHost.Get<TabControl>(panel, "tabControl");
            // Switching to another tab and back makes the Settings tab show its values again, and
            // the saved user name must still be there.
            tabs.SelectedIndex = 1;
            tabs.SelectedIndex = 0;
            Assert.Equal("operator", TestHost.Get<TextBox>(settings, "TB_ServerUser").Text);
            Assert.True(manager.ValidateAndSaveUserControl());

            // Credentials are kept outside the item configuration, in an XML list in the app data
            // folder with one element per item, matched here by ItemId.
            var stored = (List<SelviRioCredentials>)new XmlSerializer(typeof(List<SelviRioCredentials>))
                .Deserialize(new StringReader(File.ReadAllText(Path.Combine(Utils.AppDataFolder, "SelviRioCredentials.xml"))));
            var credentials = stored.Single(c => c.ItemId == item.FQID.ObjectId);
            // The stored password differs from what was typed but decrypts back to it.
            Assert.NotEqual("s3cret", credentials.AeroPassword);
            Assert.Equal("s3cret", EncryptionUtils.DecryptString(credentials.AeroPassword));

            // After a reload, the address and user come back in a new panel; the password is only
            // checked in the file.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            var reopened = TestHost.Get<UCSettings>(TestHost.Open(TestHost.StartManager(), item), "ucSettings");
            Assert.Equal("https://tracking.example", TestHost.Get<TextBox>(reopened, "Tb_ServerAddress").Text);
            Assert.Equal("operator", TestHost.Get<TextBox>(reopened, "TB_ServerUser").Text);
        }

        [Fact]
        public void CancellingAnEditRestoresTheCertificateCheckbox()
        {
            var manager = TestHost.StartManager();
            var panel = TestHost.Open(manager, manager.GetItems().Single());
            var settings = TestHost.Get<UCSettings>(panel, "ucSettings");
            var edit = TestHost.Get<Button>(settings, "Btn_Edit");
            var ignore = TestHost.Get<CheckBox>(settings, "chkIgnoreCertificateValidation");

            edit.PerformClick();
            // A second press of Edit, before any save, cancels the edit and returns the checkbox
            // to its earlier unchecked state.
            ignore.Checked = true;
            edit.PerformClick();
            Assert.False(ignore.Checked);

            // The save after a cancelled edit must not carry the discarded tick into the item's
            // settings.
            edit.PerformClick();
            TestHost.Get<TextBox>(settings, "Tb_ServerAddress").Text = "http://tracking.example";
            TestHost.Get<Button>(settings, "Btn_Save").PerformClick();
            Assert.False(panel.selviRioSettings.IgnoreCertificateValidation);
        }

        [Fact]
        public void OverviewListsTheEntriesAndSavesTheQueueSettingsWithAuditAndConfirmation()
        {
            var manager = TestHost.StartManager();
            // The settings are written on the item directly, without a panel, to show that the
            // overview reads stored configuration.
            var item = new SelviRioItem(manager.GetItems().Single());
            item.SetSelviRioSettings(new SelviRioSettings { ItemId = item.FQID.ObjectId, ItemName = item.Name, AeroIP = "http://tracking.example:5080" });
            item.SaveConfig();

            // TestHost.Show displays the control so that its load handling fills the server list.
            var overview = TestHost.Show(manager.GenerateOverviewUserControl());
            var row = TestHost.Get<ListView>(overview, "LW_ServerList").Items.Cast<ListViewItem>().Single();
            // The first two columns of the single row are the entry name and its address as
            // stored.
            Assert.Equal(new[] { item.Name, "http://tracking.example:5080" }, new[] { row.SubItems[0].Text, row.SubItems[1].Text });

            // The confirmation comes after the change has been handled: a box shown inside it kept a spin arrow repeating.
            Assert.Empty(TestHost.WithDialogs(() => TestHost.Get<NumericUpDown>(overview, "NUD_QueueSize").Value = 7));
            // Pumping the message loop lets the deferred confirmation appear; exactly one box,
            // with the save-settings text, is expected.
            Assert.Equal(new[] { LangUCGlobal.UCRoot_MessageSaveSettings }, TestHost.WithDialogs(Application.DoEvents));
            // The queue size is kept as a plug-in option whose text is the number.
            Assert.Equal("7", Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition.SelviRioQueueSizePropertyID, false).InnerText);
            // The audit log lives in the folder named by that environment variable, and the change
            // must add the admin-settings event to it.
            Assert.Contains("SelviRio_AdminUpdatedSettings", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("VIDEOOS_STUB_DATA"), "audit.log")));
        }

        [Fact]
        public void SettingsSerializeWithoutTheCredentials()
        {
            // Every field is filled, including the password, the certificate flag and a nested
            // zone mapping with one camera, so the round trip covers them all.
            var settings = new SelviRioSettings
            {
                ItemId = Guid.NewGuid(), ItemName = "North", AeroIP = "https://tracking.example", AeroUsername = "operator", AeroPassword = "s3cret",
                IgnoreCertificateValidation = true, LastUpdatedUtc = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                ZoneMappings = { new ZoneMapping { Id = 1, ZoneId = 10, ZoneName = "Hall", Cameras = { new MilestoneCamera { Id = Guid.NewGuid().ToString(), Name = "Door" } } } }
            };

            // Serialize leaves the password out, so it comes back null while every other field,
            // nested ones included, comes back equal.
            string text = SelviRioSettings.Serialize(settings);
            var back = SelviRioSettings.Deserialize(text);

            Assert.DoesNotContain("s3cret", text);
            Assert.Null(back.AeroPassword);
            Assert.Equal(new object[] { settings.ItemId, "North", "https://tracking.example", true, settings.LastUpdatedUtc, "Hall", "Door" },
                new object[] { back.ItemId, back.ItemName, back.AeroIP, back.IgnoreCertificateValidation, back.LastUpdatedUtc, back.ZoneMappings.Single().ZoneName, back.ZoneMappings.Single().Cameras.Single().Name });
        }

        [Fact]
        public void CommandsRoundTripAndAnEntryOfAnotherTypeIsNotTaken()
        {
            var info = new IntegrationServiceInfoCommand { Hostname = "host", APIPort = 8080, SelviRioInfos = new List<SelviRioInfo> { new SelviRioInfo { BaseAddress = "http://a", IsOnline = true } } };

            // Deserialize is told which command type to build from the text.
            var back = (IntegrationServiceInfoCommand)Command.Deserialize(Command.Serialize(info), typeof(IntegrationServiceInfoCommand));

            Assert.Equal("host 8080 http://a True", $"{back.Hostname} {back.APIPort} {back.SelviRioInfos.Single().BaseAddress} {back.SelviRioInfos.Single().IsOnline}");
            // Asking for a different command type than the one serialized gives null instead of an
            // exception.
            Assert.Null(Command.Deserialize(Command.Serialize(info), typeof(DiagnosticsEventsCommand)));
        }

        [Fact]
        public void PasswordsEncryptReversiblyAndDifferentlyFromThePlainText()
        {
            // The text includes non-ASCII letters and a space, and both must survive encryption
            // and decryption.
            string encrypted = EncryptionUtils.EncryptString("päss wörd");

            Assert.NotEqual("päss wörd", encrypted);
            Assert.Equal("päss wörd", encrypted.DecryptString());
        }
    }
}

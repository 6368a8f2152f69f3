using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins;
using SelviRio.Plugins.Client;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Proxy.Alarm;
using VideoOS.Platform.Proxy.AlarmClient;
using Xunit;

namespace SelviRio.Tests
{
    /// <summary>
    /// The Smart Client side's parts without WPF: the background plug-in's alarm list over the host stand-in's alarm store,
    /// the settings panel's map choice and the login as the Maps view reads them.
    /// </summary>
    public class SmartClientTests : IDisposable
    {
        private static readonly SelviRioSmartClientBackgroundPlugin Background = StartBackground();

        public SmartClientTests() => TestHost.NewSite();

        public void Dispose() => ClientControl.Instance.SelectedTimeZoneInfo = TimeZoneInfo.Local;

        /// <summary>The host starts the shared background plug-in once per Smart Client login.</summary>
        private static SelviRioSmartClientBackgroundPlugin StartBackground()
        {
            TestHost.NewSite();
            SelviRioSmartClientBackgroundPlugin.Instance.Init();
            return SelviRioSmartClientBackgroundPlugin.Instance;
        }

        private static Alarm Raise(string category, string source, string customData = null, int priority = 1, string priorityName = "High")
        {
            var alarm = new Alarm { CategoryName = category, Priority = priority, PriorityName = priorityName, AssignedTo = "Ann" };
            alarm.EventHeader.Source = new EventSource { Name = source, FQID = new FQID { Kind = Kind.Camera, ObjectId = Guid.NewGuid() } };
            alarm.Vendor.CustomData = customData;
            AlarmClientManager.RaiseAlarm(alarm);
            return alarm;
        }

        /// <summary>The background plug-in's list once a refresh has shown what <paramref name="done"/> waits for.</summary>
        private static List<AeroAlarmLine> WaitForList(Func<List<AeroAlarmLine>, bool> done)
        {
            var changed = new AutoResetEvent(false);
            EventHandler handler = (s, e) => changed.Set();
            Background.AlarmListChanged += handler;
            try
            {
                var deadline = DateTime.UtcNow.AddSeconds(10);
                List<AeroAlarmLine> lines;
                while (!done(lines = Background.GetAlarmLines()) && DateTime.UtcNow < deadline)
                    changed.WaitOne(500);
                return lines;
            }
            finally
            {
                Background.AlarmListChanged -= handler;
            }
        }

        [Fact]
        public void BackgroundPluginListsSelviRioAlarmsWithTheirColumns()
        {
            // The operator's time zone, not the machine's: times are shown 5:30 ahead of UTC.
            ClientControl.Instance.SelectedTimeZoneInfo = TimeZoneInfo.CreateCustomTimeZone("UTC+05:30", TimeSpan.FromHours(5.5), "UTC+05:30", "UTC+05:30");
            string asset = "Pump " + Guid.NewGuid().ToString("N");
            Alarm other = Raise("Motion", "A1 Lab");
            Alarm analytics = Raise("SelviRio", "A0 Entrance", $"{Guid.NewGuid()}&http://127.0.0.1:5080&{asset}&North&Pump enters hall&Zone entry");
            Alarm incomplete = Raise("SelviRio", "A0 Entrance", "map&server");
            Alarm external = Raise("Panic", "External Event", priority: 2, priorityName: "Medium");

            var lines = WaitForList(l => l.Any(a => a.EventHeaderID == external.EventHeader.ID) && l.Any(a => a.EventHeaderID == analytics.EventHeader.ID));

            AeroAlarmLine line = lines.Single(a => a.EventHeaderID == analytics.EventHeader.ID);
            Assert.Equal(
                new[] { analytics.EventHeader.Timestamp.AddHours(5.5).ToString(), "● High", "New", "Zone entry", asset, "A0 Entrance", "Ann", analytics.LocalId.ToString(), "North" },
                new[] { line.TimestampFieldString, line.PriorityNameField, line.StateNameField, line.EventTypeField, line.AssetField, line.SourceNameField, line.AssignedTo, line.LocalIdString, line.ZoneName });
            AeroAlarmLine userDefined = lines.Single(a => a.EventHeaderID == external.EventHeader.ID);
            Assert.Equal($"UserDefined Medium 2 External Event Ann {external.EventHeader.Timestamp.AddHours(5.5)}", $"{userDefined.SelviRioAlarmType} {userDefined.PriorityNameField} {userDefined.PriorityField} {userDefined.SourceNameField} {userDefined.AssignedTo} {userDefined.TimestampField}");
            Assert.DoesNotContain(lines, a => a.EventHeaderID == other.EventHeader.ID || a.EventHeaderID == incomplete.EventHeader.ID);
            Assert.Contains(asset, Background.AssetNames);
            Assert.Equal(LangUCGlobal.EventsViewItem_DD_Priority_All, Background.EventZoneNames.First());

            // The Events view's context menu "In progress" goes through the same alarm client.
            Background.AlarmClient.UpdateAlarmValues(analytics.EventHeader.ID, new[] { new KeyValuePair<string, string>("StateInt", "4"), new KeyValuePair<string, string>("StateName", "In Progress") });
            line = WaitForList(l => l.Any(a => a.EventHeaderID == analytics.EventHeader.ID && a.StateField == 4)).Single(a => a.EventHeaderID == analytics.EventHeader.ID);
            Assert.Equal("4 In Progress", $"{line.StateField} {line.StateNameField}");
        }

        /// <summary>The host's alarm client, holding the plug-in's first read of an alarm until released.</summary>
        private class HeldAlarmClient : IAlarmClient
        {
            public readonly IAlarmClient Inner;
            public readonly ManualResetEvent Held = new ManualResetEvent(false), Release = new ManualResetEvent(false);

            public HeldAlarmClient(IAlarmClient inner) => Inner = inner;
            public AlarmLine[] GetAlarmLines(int from, int maxCount, AlarmFilter filter) => Inner.GetAlarmLines(from, maxCount, filter);
            public Alarm Get(Guid alarmId)
            {
                Held.Set();
                Release.WaitOne();
                return Inner.Get(alarmId);
            }
            public void UpdateAlarmValues(Guid alarmId, KeyValuePair<string, string>[] values) => Inner.UpdateAlarmValues(alarmId, values);
            public void CloseClient() => Inner.CloseClient();
        }

        /// <summary>The Events view reads the alarm list at any time; while a refresh loads, it gets the whole last list.</summary>
        [Fact]
        public void AlarmListStaysWholeWhileARefreshLoads()
        {
            Alarm alarm = Raise("Panic", "External Event");
            WaitForList(l => l.Any(a => a.EventHeaderID == alarm.EventHeader.ID));
            var client = new HeldAlarmClient(Background.AlarmClient);
            Background.AlarmClient = client;
            try
            {
                Background.SignalRefreshAlarms();
                Assert.True(client.Held.WaitOne(10000));
                Assert.Contains(Background.GetAlarmLines(), a => a.EventHeaderID == alarm.EventHeader.ID);
            }
            finally
            {
                Background.AlarmClient = client.Inner;
                client.Release.Set();
            }
        }

        /// <summary>
        /// The settings panel (WPF, not loadable here) keeps its choice as JSON in its properties, which the host stores under
        /// the panel's id; the Maps view reads it through the background plug-in, "Both" while nothing is saved.
        /// </summary>
        [Fact]
        public void MapsViewReadsTheSavedMapChoice()
        {
            Assert.Equal(SettingsPanel.SelviRioSCSettings.MapType.Both, Background.SCSettings?.SelectedMap);

            var saved = new SettingsPanel.SelviRioSCSettings { SelectedMap = SettingsPanel.SelviRioSCSettings.MapType.XProtect };
            var stored = new XmlDocument();
            stored.LoadXml($"<properties><property key=\"SelviRioSettingsKey\" value='{saved.Serialize()}'/></properties>");
            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition.SelviRioSmartClientSettingsPluginId, true, stored.DocumentElement);

            Assert.Equal(SettingsPanel.SelviRioSCSettings.MapType.XProtect, Background.SCSettings?.SelectedMap);
        }

        /// <summary>Waits for the plug-in's task while this thread pumps the WinForms continuations it may post.</summary>
        private static T Pumped<T>(Task<T> task)
        {
            while (!task.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            return task.Result;
        }

        [Fact]
        public void LoginIsCheckedWithTheServerAndLeftForTheMapsView()
        {
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            TestHost.PostToThisThread();
            string address = TestHost.StartTrackingServer(@"{ ""user"": ""operator"", ""password"": ""pw1"" }");

            Assert.False(Pumped(SelviRioLogInWindow.LogIn(address, "operator", "wrong", false)));
            Assert.Equal("failedLogin", Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true).Name);
            Assert.True(Pumped(SelviRioLogInWindow.LogIn(address, "operator", "pw1", false)));

            // As the Maps view reads it: the server from the option's element name, its login from the credentials file.
            string baseAddress = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true).Name.ReplaceUnderscores();
            SelviRioCredentials credentials = SelviRioLogInWindow.ReadCredentials().Single(c => c.AeroIp.ReplaceUnderscores() == baseAddress);
            Assert.Equal($"{address} operator pw1", $"{baseAddress} {credentials.AeroUsername} {credentials.AeroPassword.DecryptString()}");
        }
    }
}

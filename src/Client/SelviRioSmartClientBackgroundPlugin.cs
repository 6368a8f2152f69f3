/*
 * Keeps a newest-first list of SelviRio alarm lines for the Smart Client, rebuilt on one
 * background worker thread. Init starts the worker and registers handlers for new-alarm,
 * changed-alarm, time-zone and map-response messages. It also sets the shared ManualResetEvent
 * once, so a first build runs. The alarm handlers, and a one-second timer that compares the newest
 * server alarm with the cached list, call SignalRefreshAlarms, which sets that event. The worker
 * rebuilds at most once per 300 ms, refetches two alarm sets, refills the filter name sets and
 * raises AlarmListChanged. Close clears the running flag, wakes the worker and releases the
 * message, client and timer resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Admin;
using Microsoft.IdentityModel.Tokens;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Proxy.Alarm;
using VideoOS.Platform.Proxy.AlarmClient;
using Logger = SelviRio.Common.Logger;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Smart Client background plugin that keeps a newest-first list of SelviRio analytics and
    /// external-event alarms and the filter choices built from them. A single worker thread
    /// rebuilds the list whenever a refresh is signalled.
    /// </summary>
    internal sealed class SelviRioSmartClientBackgroundPlugin : BackgroundPlugin
    {
        /// <summary>
        /// Incremented by SignalRefreshAlarms for every signal, so signals that merge into one
        /// rebuild still each add one.
        /// </summary>
        private int _alarmNotificationCounter;
        /// <summary>
        /// Number of rows requested when the previous fetch list is empty. In the worker the lists
        /// are cleared just before fetching, so there it is always the value used.
        /// </summary>
        private const int DisplayedAlarmsMaxCount = 100;

        private MessageCommunication _messageCommunication;
        /// <summary>
        /// Tokens returned by RegisterCommunicationFilter, kept so Close can unregister each
        /// handler.
        /// </summary>
        private readonly List<object> _communicationFilterObjects = new List<object>();
        private readonly AlarmClientManager _alarmClientManager = new AlarmClientManager();
        /// <summary>
        /// Filter choices for the view. The worker clears and refills them on every pass: the
        /// localized all-items entry first, then the names read from analytics alarms.
        /// </summary>
        public HashSet<string> EventZoneNames { get; private set; } = new HashSet<string>();
        public HashSet<string> CategoryNames { get; private set; } = new HashSet<string>();
        public HashSet<string> EventTypeNames { get; private set; } = new HashSet<string>();
        public HashSet<string> AssetNames { get; private set; } = new HashSet<string>();

        /// <summary>
        /// Last analytics fetch. CheckMissedAlarm uses its count as the number of rows to request
        /// between rebuilds.
        /// </summary>
        private List<AlarmLine> existingSelviRioAlarms = new List<AlarmLine>();
        /// <summary>
        /// Last fetch of alarms whose data source name contains "External Event"; these become the
        /// UserDefined lines.
        /// </summary>
        private List<AlarmLine> existingSelviRioAlarmsFromUD = new List<AlarmLine>();

        /// <summary>
        /// Filled once in Init from the Management Server item configurations.
        /// </summary>
        internal readonly List<SelviRioSettings> SelviRioSettings = new List<SelviRioSettings>();
        internal IAlarmClient AlarmClient;
        private MilestoneMapLoader _milestoneMapsLoader;
        private Thread _handleNewAlarmsThread;
        private bool _running = true;
        /// <summary>
        /// Cached lines handed out by GetAlarmLines. CreateSelviRioAlarmList replaces the whole
        /// list, and the worker then re-sorts it newest first.
        /// </summary>
        private List<AeroAlarmLine> _alarmLines = new List<AeroAlarmLine>();
        /// <summary>
        /// The worker blocks on this. Any number of Set calls before the worker resets it produce a
        /// single rebuild.
        /// </summary>
        internal ManualResetEvent AlarmLinesResetEvent { get; private set; } = new ManualResetEvent(false);
        /// <summary>
        /// Set when each pass finishes. It starts at construction, so the first rebuild may wait up
        /// to 300 ms.
        /// </summary>
        private DateTime _alarmLinesLastRefresh = DateTime.UtcNow;
        /// <summary>
        /// Polls the server for alarms the message handlers did not report. It is started only by
        /// the worker after each pass and is stopped during its own check.
        /// </summary>
        private System.Timers.Timer _checkMissedAlarmTimer = new System.Timers.Timer();

        private SelviRioSmartClientBackgroundPlugin() { }
        /// <summary>
        /// Because the constructor is private, this static instance is the only way to reach the
        /// plugin from outside the class.
        /// </summary>
        public static SelviRioSmartClientBackgroundPlugin Instance { get; private set; } = new SelviRioSmartClientBackgroundPlugin();

        /// <summary>
        /// Raised on the worker thread after every pass, including one that threw, so subscribers
        /// run off the UI thread.
        /// </summary>
        public event EventHandler AlarmListChanged;

        public override Guid Id
        {
            get
            {
                return SelviRioDefinition.SelviRioSmartClientBackgroundPluginId;
            }
        }

        public override string Name
        {
            get
            {
                return SelviRioDefinition.SelviRioSmartClientBackgroundPluginName;
            }
        }

        public override List<EnvironmentType> TargetEnvironments
        {
            get
            {
                // Loads only in the Smart Client environment.
                return new List<EnvironmentType> { EnvironmentType.SmartClient };
            }
        }

        internal SettingsPanel.SelviRioSCSettings SCSettings
        {
            get
            {
                try
                {
                    // Reads this plugin's Smart Client options and deserializes the value of the
                    // second attribute of the first child node. With no options node it returns
                    // default settings; on any read or parse error it logs and returns null, so
                    // callers can get either.
                    var optionsNode =
                        Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition.SelviRioSmartClientSettingsPluginId, true);
                    if (optionsNode == null)
                        return new SettingsPanel.SelviRioSCSettings();
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(optionsNode.InnerXml);

                    return SettingsPanel.SelviRioSCSettings.Deserialize(doc.ChildNodes[0].Attributes[1].Value);
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("Error deserializing SCSettings: {0}", ex));
                }

                return null;
            }
        }

        public override void Init()
        {
            try
            {
                // Communication for the master site is started before Get fetches the instance
                // used for filters and transmissions.
                MessageCommunicationManager.Start(EnvironmentManager.Instance.MasterSite.ServerId);
                // The worker starts here and waits on the reset event until a signal arrives.
                StartBackgroundProcess();
                _messageCommunication = MessageCommunicationManager.Get(EnvironmentManager.Instance.MasterSite.ServerId);
                // Each token is kept for Close. The new, time-zone and changed-alarm handlers only
                // signal a refresh; the map handler feeds a waiting loader.
                _communicationFilterObjects.Add(_messageCommunication.RegisterCommunicationFilter(NewAlarmMessageHandler, new CommunicationIdFilter(MessageId.Server.NewAlarmIndication)));
                _communicationFilterObjects.Add(_messageCommunication.RegisterCommunicationFilter(MapResponseHandler, new CommunicationIdFilter(MessageId.Server.GetMapResponse)));
                _communicationFilterObjects.Add(_messageCommunication.RegisterCommunicationFilter(TimeChangedHandler, new CommunicationIdFilter(MessageId.SmartClient.SmartClientTimeZoneChangedIndication)));
                _communicationFilterObjects.Add(_messageCommunication.RegisterCommunicationFilter(ChangedAlarmMessageHandler, new CommunicationIdFilter(MessageId.Server.ChangedAlarmIndication)));
                AlarmClient = _alarmClientManager.GetAlarmClient(EnvironmentManager.Instance.MasterSite.ServerId);
                // A failing settings read gives an empty list, so Init continues.
                SelviRioSettings.AddRange(GetAllSelviRioSettings());
                // Set to tick every second and keep repeating, but nothing starts it until the
                // worker finishes a pass.
                _checkMissedAlarmTimer.Interval = 1000;
                _checkMissedAlarmTimer.AutoReset = true;
                _checkMissedAlarmTimer.Elapsed += CheckMissedAlarm;
                // Requests the first build of the alarm list.
                AlarmLinesResetEvent.Set();
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the plugin may be left partly started.
                Logger.Log(ex);
            }
        }

        private void CheckMissedAlarm(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopped first, so a slow server call cannot overlap the next tick. The worker's
                // finally block restarts it after a rebuild; when the ids match, the timer stays
                // stopped until some other signal leads to a rebuild.
                _checkMissedAlarmTimer.Stop();
                // Asks for DisplayedAlarmsMaxCount rows when the last analytics fetch was empty,
                // otherwise for as many rows as it returned.
                int maxCount = existingSelviRioAlarms.Count == 0 ? DisplayedAlarmsMaxCount : existingSelviRioAlarms.Count;
                var alarmLines = AlarmClient?.GetAlarmLines(0, maxCount, new AlarmFilter());
                // Compares the newest unfiltered server alarm with the first cached line. Example:
                // cached newest LocalId 41, server newest 42, so a refresh is signalled; an empty
                // server result signals nothing.
                if (!alarmLines.IsNullOrEmpty() && _alarmLines.FirstOrDefault()?.LocalId != alarmLines[0].LocalId)
                {
                    SignalRefreshAlarms();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public List<AeroAlarmLine> GetAlarmLines()
        {
            // An empty list is logged but still returned.
            if (_alarmLines.Count == 0)
            {
                Logger.Log("*** Error empty alarm lines");
            }
            // Returns a copy, so callers can enumerate it while the worker replaces or re-sorts
            // the field.
            return _alarmLines.ToList();
        }

        private void StartBackgroundProcess()
        {
            // Creates the worker only once; calls made while the field is set do nothing.
            // IsBackground keeps the thread from holding the process open.
            if (_handleNewAlarmsThread == null)
            {
                _handleNewAlarmsThread = new Thread(ProcessAlarmsLoop)
                {
                    Priority = ThreadPriority.Normal,
                    IsBackground = true
                };
                _handleNewAlarmsThread.Start();
            }
        }

        internal void SignalRefreshAlarms()
        {
            // Setting the event wakes the worker, and signals that arrive before it resets the
            // event merge into one rebuild.
            if (AlarmLinesResetEvent != null)
            {
                _alarmNotificationCounter++;
                AlarmLinesResetEvent.Set();
            }
        }

        private void ProcessAlarmsLoop()
        {
            while (_running)
            {
                AlarmLinesResetEvent.WaitOne();
                // Reset right after waking, so a signal that arrives during the rebuild sets the
                // event again and causes exactly one more pass.
                AlarmLinesResetEvent.Reset();

                // Milliseconds since the last pass ended, made non-negative by Math.Abs. Example:
                // last pass 120 ms ago, so the worker sleeps 180 ms, rechecks, finds diff at least
                // 300 and continues.
                int diff = (int)Math.Abs((DateTime.UtcNow - _alarmLinesLastRefresh).TotalMilliseconds);
                const int quellPeriod = 300;
                while (diff < quellPeriod)
                {
                    Thread.Sleep(quellPeriod - diff);
                    Logger.Log(string.Format("Slept {0} ms", (quellPeriod - diff)));
                    diff = (int) Math.Abs((DateTime.UtcNow - _alarmLinesLastRefresh).TotalMilliseconds);
                }

                // Close may have cleared the flag during the wait or the sleep.
                if (!_running) break;

                try
                {
                    // The name sets are emptied before the server calls, so readers see them empty
                    // until this pass refills them.
                    CategoryNames.Clear();
                    EventTypeNames.Clear();
                    EventZoneNames.Clear();
                    AssetNames.Clear();
                    // Because both lists are emptied here, the fetch methods below see a count of
                    // zero and each request DisplayedAlarmsMaxCount rows.
                    existingSelviRioAlarms.Clear();
                    existingSelviRioAlarmsFromUD.Clear();
                    existingSelviRioAlarms = GetExistingSelviRioAlarmsFromAnalytics();
                    // Leaves as soon as Close clears the flag, skipping the remaining server
                    // calls; the finally block still runs.
                    if (!_running) break;

                    existingSelviRioAlarmsFromUD = GetExistingSelviRioAlarmsFromUserDefined();
                    if (!_running) break;

                    // The localized all-items choice goes into each filter set before
                    // CreateSelviRioAlarmList adds the names found on analytics alarms.
                    CategoryNames.Add(Properties.LangUCGlobal.EventsViewItem_DD_Priority_All);
                    AssetNames.Add(Properties.LangUCGlobal.EventsViewItem_DD_Priority_All);
                    EventTypeNames.Add(Properties.LangUCGlobal.EventsViewItem_DD_Priority_All);
                    EventZoneNames.Add(Properties.LangUCGlobal.EventsViewItem_DD_Priority_All);

                    CreateSelviRioAlarmList();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                finally
                {
                    // Runs after success, after an exception and after the break statements above,
                    // so every pass updates the timestamp, reorders the list, raises the event and
                    // restarts the timer.
                    _alarmLinesLastRefresh = DateTime.UtcNow;
                    // Sorting here keeps the cached list newest first even when the rebuild threw
                    // before replacing it.
                    _alarmLines = _alarmLines
                       .OrderByDescending(line => line.TimestampField).ToList();
                    AlarmListChanged?.Invoke(this, EventArgs.Empty);
                    // Stop followed by Start restarts the one-second interval from now.
                    _checkMissedAlarmTimer?.Stop();
                    _checkMissedAlarmTimer?.Start();
                }
            }
            Logger.Log("ProcessAlarmsLoop finished");
        }

        /// <summary>
        /// Rebuilds _alarmLines from the two fetched sets. A line that fails to load is logged and
        /// skipped, so one bad alarm does not empty the list. The new list replaces the old one only
        /// when complete, so GetAlarmLines on another thread never sees it half built.
        /// </summary>
        private void CreateSelviRioAlarmList()
        {
            var alarmLines = new List<AeroAlarmLine>();

            foreach (var selviRioAlarmFromUD in existingSelviRioAlarmsFromUD)
            {
                try
                {
                    // Fetches the full alarm for its event header id and reference list. A null
                    // AlarmClient makes alarm null, so the member access below throws and only
                    // this line is skipped.
                    var alarm = AlarmClient?.Get(selviRioAlarmFromUD.Id);
                    string priorityName = null;
                    // High priority gets a bullet prefix for display. The match is exact and
                    // case-sensitive: "High" becomes "● High", while "Medium" or "high" stays as
                    // it is.
                    if (selviRioAlarmFromUD.PriorityName == "High")
                    {
                        priorityName = "● " + selviRioAlarmFromUD.PriorityName;
                    }
                    else
                    {
                        priorityName = selviRioAlarmFromUD.PriorityName;
                    }

                    // The timestamp is converted from UTC to the time zone selected in the Smart
                    // Client; a time-zone change message triggers a rebuild that converts it
                    // again.
                    alarmLines.Add(new AeroAlarmLine
                    {
                        SelviRioAlarmType = "UserDefined",
                        LocalId = selviRioAlarmFromUD.LocalId,
                        EventHeaderID = alarm.EventHeader.ID,
                        MessageField = selviRioAlarmFromUD.Message,
                        PriorityNameField = priorityName,
                        SourceId = selviRioAlarmFromUD.SourceId,
                        SourceNameField = selviRioAlarmFromUD.SourceName,
                        StateField = selviRioAlarmFromUD.State,
                        StateNameField = selviRioAlarmFromUD.StateName,
                        PriorityField = selviRioAlarmFromUD.Priority.ToString(),
                        TimestampField = TimeZoneInfo.ConvertTimeFromUtc(selviRioAlarmFromUD.Timestamp, ClientControl.Instance.SelectedTimeZoneInfo),
                        AssignedTo = selviRioAlarmFromUD.AssignedTo,
                        References = alarm.ReferenceList
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("CreateSelviRioAlarmList on existingSelviRioAlarmsFromUD: {0}", ex), true);
                }
            }
            foreach (var selviRioAlarm in existingSelviRioAlarms)
            {
                try
                {
                    var alarm = AlarmClient?.Get(selviRioAlarm.Id);
                    // Splits the vendor custom data on '&' and takes fields 2, 3 and 5 as asset,
                    // zone and event type. Fewer than six fields throws, and this alarm is
                    // skipped.
                    var customData = alarm.Vendor.CustomData.Split(new[] { '&' });
                    var asset = customData[2];
                    var zoneName = customData[3];
                    var eventTypeName = customData[5];
                    var priorityName = selviRioAlarm.PriorityName == "High" ? $"● {selviRioAlarm.PriorityName}" : selviRioAlarm.PriorityName;
                    var timestamp = TimeZoneInfo.ConvertTimeFromUtc(selviRioAlarm.Timestamp, ClientControl.Instance.SelectedTimeZoneInfo);

                    alarmLines.Add(new AeroAlarmLine
                    {
                        SelviRioAlarmType = "Analytics",
                        LocalId = selviRioAlarm.LocalId,
                        MessageField = selviRioAlarm.Message,
                        PriorityNameField = priorityName,
                        PriorityField = selviRioAlarm.Priority.ToString(),
                        SourceId = selviRioAlarm.SourceId,
                        EventHeaderID = alarm.EventHeader.ID,
                        SourceNameField = selviRioAlarm.SourceName,
                        StateField = selviRioAlarm.State,
                        StateNameField = selviRioAlarm.StateName,
                        TimestampField = timestamp,
                        AssignedTo = selviRioAlarm.AssignedTo,
                        References = alarm.ReferenceList,
                        CategoryName = alarm.CategoryName,
                        CustomData = alarm.Vendor.CustomData,
                        AssetField = asset,
                        EventTypeField = eventTypeName,
                        ZoneName = zoneName
                    });
                    // Names are added only after the line itself has been added, and only
                    // analytics alarms feed the filter sets.
                    if (!CategoryNames.Contains(alarm.CategoryName))
                        CategoryNames.Add(alarm.CategoryName);
                    if (!AssetNames.Contains(asset))
                        AssetNames.Add(asset);
                    if (!EventTypeNames.Contains(eventTypeName))
                        EventTypeNames.Add(eventTypeName);
                    if (!EventZoneNames.Contains(zoneName))
                        EventZoneNames.Add(zoneName);
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("CreateSelviRioAlarmList on existingSelviRioAlarms: {0}", ex), true);
                }
            }
            _alarmLines = alarmLines;
        }

        private object MapResponseHandler(Message message, FQID destination, FQID sender)
        {
            // Casts the message data without a type check. The maps are forwarded only while
            // GetMilestoneMaps has a loader waiting; otherwise the response is dropped.
            var mapResponse = (MapResponseData)message.Data;
            if (_milestoneMapsLoader != null)
                _milestoneMapsLoader.ReceiveMaps(mapResponse.MapCollection);
            return null;
        }

        internal MilestoneMapDatas GetMilestoneMaps()
        {
            try
            {
                // Creates a loader, sends the map request and blocks until MapResponseHandler
                // hands over the maps. The finally block clears the loader, so later responses are
                // dropped; on error the method logs and returns null.
                if (_milestoneMapsLoader == null)
                    _milestoneMapsLoader = new MilestoneMapLoader();
                GetMaps();
                _milestoneMapsLoader.WaitForMilestoneMaps();
                return _milestoneMapsLoader.Maps;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                _milestoneMapsLoader = null;
            }
            return null;
        }

        private void GetMaps()
        {
            //get the map layout
            var mapRequest = new MapRequestData { MapGuid = string.Empty };

            // Sent without destination or sender; the reply arrives through MapResponseHandler.
            _messageCommunication.TransmitMessage(new Message(MessageId.Server.GetMapRequest, mapRequest), null, null, null);
        }

        private List<AlarmLine> GetExistingSelviRioAlarmsFromAnalytics()
        {
            AlarmFilter alarmFilter = new AlarmFilter();
            alarmFilter.Conditions = new[]
            {
                new Condition
                {
                    // Picks analytics alarms whose category or state contains "SelviRio".
                    Target = Target.CategoryAndState,
                    Operator = Operator.Contains,
                    Value = "SelviRio",
                }
            };
            try
            {
                int maxCount = existingSelviRioAlarms.Count == 0 ? DisplayedAlarmsMaxCount : existingSelviRioAlarms.Count;
                // Reads from row 0. If AlarmClient is null, ToList on the null result throws and
                // the catch returns an empty list.
                return (AlarmClient?.GetAlarmLines(0, maxCount, alarmFilter)).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new List<AlarmLine>();
            }
        }

        private List<AlarmLine> GetExistingSelviRioAlarmsFromUserDefined()
        {
            AlarmFilter alarmFilter = new AlarmFilter();
            alarmFilter.Conditions = new[]
            {
                new Condition
                {
                    Target = Target.DataSourceName,
                    Operator = Operator.Contains,
                    Value = "External Event",
                }
            };
            try
            {
                // Called by the worker just after the UD list was cleared, so this takes the
                // DisplayedAlarmsMaxCount branch.
                int maxCount = existingSelviRioAlarmsFromUD.Count == 0 ? DisplayedAlarmsMaxCount : existingSelviRioAlarms.Count;
                return (AlarmClient?.GetAlarmLines(0, maxCount, alarmFilter)).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new List<AlarmLine>();
            }
        }
        
        private object NewAlarmMessageHandler(Message message, FQID dest, FQID source)
        {
            // Every new alarm signals a refresh; selecting SelviRio alarms happens in the fetch
            // methods.
            SignalRefreshAlarms();
            return null;
        }

        private object ChangedAlarmMessageHandler(Message message, FQID destination, FQID sender)
        {
            try
            {
                object data = message.Data;
                // Looks up a public ChangeHint field by reflection on whatever type the data has.
                // A bulk-deletion hint is ignored, while any other hint or a missing field signals
                // a refresh. A null hint or null data throws, and the error is logged with no
                // refresh.
                var field = data.GetType().GetField("ChangeHint");
                if (field != null)
                {
                    if ( field.GetValue(data).ToString() != "MultipleAlarmsDeleted")
                    {
                        SignalRefreshAlarms();
                    }
                }
                else
                {
                    SignalRefreshAlarms();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Error in ChangedAlarmMessageHandler: " + ex.Message);
            }



            return null;
        }

        private object TimeChangedHandler(Message message, FQID dest, FQID source)
        {
            // A time-zone change signals a refresh, so the displayed timestamps are reconverted.
            SignalRefreshAlarms();
            return null;
        }

        /// <summary>
        /// Reads every SelviRio item from the Management Server. If the read fails or finds
        /// nothing, it returns an empty list and logs the problem.
        /// </summary>
        private List<SelviRioSettings> GetAllSelviRioSettings()
        {
            var selviRioSettings = new List<SelviRioSettings>();
            try
            {
                var selviRioItems =
                    Configuration.Instance.GetItemConfigurations(
                        SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind);
                // An empty result is only logged, and the loop below adds nothing.
                if (selviRioItems.Count == 0)
                {
                    Logger.Log("No SelviRio settings found on the Management Server or Management Server is offline.");
                }

                foreach (var itemConfiguration in selviRioItems)
                {
                    // A throwing item ends the loop; items read before it stay in the returned
                    // list.
                    selviRioSettings.Add(new SelviRioItem(itemConfiguration).GetSelviRioSettings());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return selviRioSettings;
        }

        internal void SendMessageToEventServer(Message message)
        {
            // Null messages are ignored. Send failures, including a call made before Init set up
            // communication, are logged and not rethrown.
            if (message == null)
                return;
            try
            {
                Logger.Log("Sending " + message.GetType().Name + ".");
                _messageCommunication.TransmitMessage(message, null, null, null);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Failed sending {0}: {1}.", message.GetType().Name, ex));
            }
        }

        public override void Close()
        {
            try
            {
                // Clearing the flag and setting the event wakes the worker, which stops at its next
                // check. The Join below waits at most 100 ms, and the thread is a background
                // thread, so it does not keep the process alive.
                _running = false;
                AlarmLinesResetEvent.Set();
                AlarmClient?.CloseClient();
                // Unregisters each handler on the instance it was registered with, before the
                // manager is stopped and that instance disposed.
                _communicationFilterObjects.ForEach(obj => _messageCommunication.UnRegisterCommunicationFilter(obj));

                MessageCommunicationManager.Stop(EnvironmentManager.Instance.MasterSite.ServerId);
                _messageCommunication?.Dispose();

                if (_handleNewAlarmsThread != null)
                {
                    _handleNewAlarmsThread.Join(100);
                    _handleNewAlarmsThread = null;
                }

                if (_checkMissedAlarmTimer != null)
                {
                    _checkMissedAlarmTimer.Stop();
                    // Disposed and then nulled; the worker's null-conditional Stop and Start calls
                    // then skip it.
                    _checkMissedAlarmTimer.Dispose();
                    _checkMissedAlarmTimer = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}

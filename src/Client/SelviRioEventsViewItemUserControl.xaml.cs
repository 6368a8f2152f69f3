/*
 * Shows alarm lines held by the background plug-in in a filterable table inside a Smart Client
 * view item, and lets the operator change an alarm's state from a context menu. Init hooks the
 * plug-in's AlarmListChanged event and the table events, builds the dropdowns and columns, then
 * asks the plug-in to refresh. Each AlarmListChanged reloads the zone, asset and event-type lists
 * in GrabData and rebuilds the table in FilterTable on the UI thread. The startup and
 * clearingFilters flags are shared by these paths and keep the dropdown change handlers from
 * filtering while the control is being set up or reset. Selecting a row sends camera messages,
 * plus map messages for Analytics alarms, and Close removes the handlers Init added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VideoOS.Platform;
using VideoOS.Platform.UI;
using VideoOS.Platform.UI.Controls;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Live;
using SelviRio.Common;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using SelviRio.Plugins.Properties;
using Newtonsoft.Json;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;
using System.Windows.Media.Animation;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// This is the ViewItemWpfUserControl object attached to the visual element in the Viewitem. 
    /// </summary>	
    public partial class SelviRioEventsViewItemUserControl : ViewItemWpfUserControl
    {
        public SelviRioEventsViewItemUserControl()
        {
            // The dropdowns that SetLanguage writes to are created here, so this call must come
            // first.
            InitializeComponent();
            SetLanguage();            
        }

        /// <summary>
        /// Only placeholder texts are set here; the dropdown items, column headers and button text
        /// are set in SetTableUI.
        /// </summary>
        private void SetLanguage()
        {
            DD_Asset.PlaceholderText = Properties.LangUCGlobal.EventsViewItem_DD_Asset;
            DD_EventType.PlaceholderText = Properties.LangUCGlobal.EventsViewItem_DD_EventType;
            DD_Priority.PlaceholderText = Properties.LangUCGlobal.EventsViewItem_DD_Priority;
            DD_Zone.PlaceholderText = Properties.LangUCGlobal.EventsViewItem_DD_Zone;
            DD_State.PlaceholderText = Properties.LangUCGlobal.EventsViewItem_DD_State;
        }

        /// <summary>
        /// Filled in SetTableUI; each column shows the AeroAlarmLine property given by name in
        /// ItemTextPropertyName.
        /// </summary>
        public ICollection<VideoOSTableColumnBase> Columns { get; set; }

        /// <summary>
        /// Apart from the first "All" entry, each item's Data text starts with a number that
        /// FilterTable reads: "2: ..." keeps lines whose PriorityField is "2".
        /// </summary>
        public ObservableCollection<VideoOSDropDownItem> PriorityItems { get; set; }
        /// <summary>
        /// The prefixes are the state ids compared with StateField: 1 new, 4 in progress, 9 on
        /// hold, 11 closed. The same ids drive the context menu and the values the state-change
        /// handlers write.
        /// </summary>
        public ObservableCollection<VideoOSDropDownItem> StateItems { get; set; }

        /// <summary>
        /// The row under the last context menu. It is set when the menu is built and read by
        /// CloseAlarm, SetAlarmOnHold and AcknowledgeAlarm, and stays null until a row has been
        /// right-clicked.
        /// </summary>
        private AeroAlarmLine selectedAlarm = null;
        /// <summary>
        /// True only while Btn_ClearFilters_Click resets the dropdowns, so their change handlers do
        /// not filter after each reset.
        /// </summary>
        private bool clearingFilters = false;
        /// <summary>
        /// True from Init until the first data is shown. While it is set, dropdown changes do not
        /// filter, and FilterTable selects the first row.
        /// </summary>
        internal bool startup;



        //Opens, pull alarmlist and connects to filter criterias in case they are changed earlier
        public override void Init()
        {
            // Set before SetTableUI selects the default state, so that selection change does not
            // filter an empty list.
            startup = true;
            // The handlers are hooked before the refresh so the AlarmListChanged it causes is
            // received.
            SetAlarmlistHandlers();
            SetTableUI();
            
            RefreshAlarmList();
            // The refresh above is only signalled, and the data arrives later through
            // AlarmListChanged, so GrabData clears startup once it has shown that data.
        }

        internal void SetAlarmlistHandlers()
        {
            // The plug-in is a shared instance; Close must remove this subscription, or the
            // plug-in keeps calling GrabData on this control.
            SelviRioSmartClientBackgroundPlugin.Instance.AlarmListChanged += AlarmListChangedHandler;

            TBL_AeroEvents.MouseRightButtonUp += TBL_AeroEvents_MouseRightButtonUp;
            TBL_AeroEvents.SelectionChanged += TBL_AeroEvents_SelectionChanged;  
        }

        internal void SetTableUI()
        {
            //On UI-thread
            Dispatcher.Invoke(new Action(() =>
            {

                //Prepare Priorities
                PriorityItems = new ObservableCollection<VideoOSDropDownItem>();
                // The All entry has no numeric prefix; FilterTable's priority checks look only at
                // the leading digit.
                PriorityItems.Add(new VideoOSDropDownItem() { Data = Properties.LangUCGlobal.EventsViewItem_DD_Priority_All });
                PriorityItems.Add(new VideoOSDropDownItem() { Data = "1: " + Properties.LangUCGlobal.EventsViewItem_DD_Priority_High });
                PriorityItems.Add(new VideoOSDropDownItem() { Data = "2: " + Properties.LangUCGlobal.EventsViewItem_DD_Priority_Med });
                PriorityItems.Add(new VideoOSDropDownItem() { Data = "3: " + Properties.LangUCGlobal.EventsViewItem_DD_Priority_Low });
                DD_Priority.ItemsSource = PriorityItems;

                //Prepare states
                StateItems = new ObservableCollection<VideoOSDropDownItem>();
                // "11" is listed last, but FilterTable must still test it before "1", since both
                // texts start with "1".
                StateItems.Add(new VideoOSDropDownItem() { Data = Properties.LangUCGlobal.EventsViewItem_DD_State_All });
                StateItems.Add(new VideoOSDropDownItem() { Data = "1: " + Properties.LangUCGlobal.EventsViewItem_DD_State_New });
                StateItems.Add(new VideoOSDropDownItem() { Data = "4: " + Properties.LangUCGlobal.EventsViewItem_DD_State_InProgress });
                StateItems.Add(new VideoOSDropDownItem() { Data = "9: " + Properties.LangUCGlobal.EventsViewItem_DD_State_OnHold });
                StateItems.Add(new VideoOSDropDownItem() { Data = "11: " + Properties.LangUCGlobal.EventsViewItem_DD_State_Closed });
                DD_State.ItemsSource = StateItems;
                //Set default view to "New"
                foreach (var item in DD_State.ItemsSource)
                {
                    // The default is found by rebuilding its display text, which assumes ToString
                    // of a VideoOSDropDownItem returns its Data text. FilterTable makes the same
                    // assumption.
                    if (item.ToString() == "1: " + Properties.LangUCGlobal.EventsViewItem_DD_State_New)
                    {
                        // Because startup is still true, the change handler does not filter here.
                        // The first FilterTable call, from GrabData, picks up this "New" state.
                        DD_State.SelectedItem = item;
                       
                    }
                    
                }

                //Columns and column headers
                Columns = new List<VideoOSTableColumnBase>();
                // Property names are matched at run time, not checked by the compiler, so renaming
                // an AeroAlarmLine property means changing these strings too.
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Time, ItemTextPropertyName = "TimestampFieldString" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Priority, ItemTextPropertyName = "PriorityNameField" });

                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_StateName, ItemTextPropertyName = "StateNameField" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_EventType, ItemTextPropertyName = "EventTypeField" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Asset, ItemTextPropertyName = "AssetField" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Source, ItemTextPropertyName = "SourceNameField" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Owner, ItemTextPropertyName = "AssignedTo" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_ID, ItemTextPropertyName = "LocalIdString" });
                Columns.Add(new VideoOSTableTextColumn { Header = Properties.LangUCGlobal.EventsViewItem_Header_Zone, ItemTextPropertyName = "ZoneName" });
                // The table gets the list only after all nine columns are added.
                TBL_AeroEvents.Columns = Columns;

                //Buttons and labels
                Btn_ClearFilters.Content = Properties.LangUCGlobal.EventsViewItem_Header_Clear;


            }));

        }

        internal void RefreshAlarmList()
        {
            // The background plug-in pulls the alarms; this only asks it to
            SelviRioSmartClientBackgroundPlugin.Instance.SignalRefreshAlarms();

        }

        /// <summary>
        /// Called from AlarmListChanged, which may arrive off the UI thread. Dispatcher.Invoke runs
        /// the work on the UI thread and blocks the caller until it finishes.
        /// </summary>
        internal void GrabData()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // The dropdowns are given new collections each time, and the null assignment
                // forces a rebind; the zone, asset or event type the operator had selected is
                // selected again afterwards.
                var selectedZone = DD_Zone.SelectedItem;
                // The new collection is a copy, so later changes to the plug-in's list do not show
                // until the next GrabData.
                var Zones = new ObservableCollection<string>(SelviRioSmartClientBackgroundPlugin.Instance.EventZoneNames);
                DD_Zone.ItemsSource = null;
                DD_Zone.ItemsSource = Zones;
                DD_Zone.SelectedItem = selectedZone;

                var selectedAsset = DD_Asset.SelectedItem;
                var Assets = new ObservableCollection<string>(SelviRioSmartClientBackgroundPlugin.Instance.AssetNames);
                DD_Asset.ItemsSource = null;
                DD_Asset.ItemsSource = Assets;
                DD_Asset.SelectedItem = selectedAsset;

                var selectedType = DD_EventType.SelectedItem;
                var EventTypes = new ObservableCollection<string>(SelviRioSmartClientBackgroundPlugin.Instance.EventTypeNames);
                DD_EventType.ItemsSource = null;
                DD_EventType.ItemsSource = EventTypes;
                DD_EventType.SelectedItem = selectedType;


                // Filters using the restored selections. On the first call startup is still true,
                // so FilterTable selects the first row.
                FilterTable();
                // Also cleared here, because FilterTable clears it only when the filtered list has
                // lines. A null list or an exception would otherwise leave the handlers blocked.
                startup = false;
            }));
        }

        //Opens context menu for the table
        private void TBL_AeroEvents_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The menu is for the selected row; nothing is built when no row is selected.
            var selectedAlarm = TBL_AeroEvents.SelectedItem as AeroAlarmLine;
            if (selectedAlarm == null)
                return;

            VideoOSTable uiTable = sender as VideoOSTable;
            // A new menu is built on every right-click so the enabled items match the current
            // row's state.
            ContextMenu contextMenu = new ContextMenu();
            MenuItem acknowledgeItem = new MenuItem();
            MenuItem holdItem = new MenuItem();
            MenuItem closeItem = new MenuItem();
            acknowledgeItem.Header = Properties.LangUCGlobal.EventsViewItem_Context_Ack;
            acknowledgeItem.Click += AcknowledgeAlarm;
            holdItem.Header = Properties.LangUCGlobal.EventsViewItem_Context_Hold;
            holdItem.Click += SetAlarmOnHold;
            closeItem.Header = Properties.LangUCGlobal.EventsViewItem_Context_Close;
            closeItem.Click += CloseAlarm;


            // Stored in the field because the menu's click handlers receive only the menu item as
            // sender.
            this.selectedAlarm = selectedAlarm;

            //Disables appropriate options from context menu according to state id
            if (selectedAlarm.StateField == 4)
            {
                acknowledgeItem.IsEnabled = false;
            }
            else if (selectedAlarm.StateField == 9)
            {
                acknowledgeItem.IsEnabled = false;
                holdItem.IsEnabled = false;
            }
            else if (selectedAlarm.StateField == 11)
            {
                acknowledgeItem.IsEnabled = false;
                holdItem.IsEnabled = false;
                closeItem.IsEnabled = false;
            }

            contextMenu.Items.Add(acknowledgeItem);
            contextMenu.Items.Add(holdItem);
            contextMenu.Items.Add(closeItem);
            // Replaces any menu left from an earlier right-click.
            uiTable.ContextMenu = contextMenu;
        }


        /// <summary>
        /// Writes both the numeric state and its display name for the stored row's EventHeaderID.
        /// 11 must stay in step with the Closed id used by the filters and the menu.
        /// </summary>
        private void CloseAlarm(object sender, RoutedEventArgs e)
        {
            try
            {
                KeyValuePair<string, string>[] columns = new KeyValuePair<string, string>[2];
                columns[0] = new KeyValuePair<string, string>("StateInt", "11");
                columns[1] = new KeyValuePair<string, string>("StateName", "Closed");
                SelviRioSmartClientBackgroundPlugin.Instance.AlarmClient.UpdateAlarmValues(selectedAlarm.EventHeaderID, columns);
            }
            catch (Exception ex)
            {
                // An exception, including one from a null selectedAlarm, is logged and the alarm
                // is left unchanged.
                Logger.Log(ex);
            }
        }

        private void SetAlarmOnHold(object sender, RoutedEventArgs e)
        {
            try
            {
                // 9 is the On hold id. FilterTable then rebuilds the table from the plug-in's
                // current lines.
                KeyValuePair<string, string>[] columns = new KeyValuePair<string, string>[2];
                columns[0] = new KeyValuePair<string, string>("StateInt", "9");
                columns[1] = new KeyValuePair<string, string>("StateName", "On hold");
                SelviRioSmartClientBackgroundPlugin.Instance.AlarmClient.UpdateAlarmValues(selectedAlarm.EventHeaderID, columns);
                FilterTable();
            }
            catch (Exception ex)
            {
                Logger.Log("Error in SetAlarmOnHold: " + ex.Message);
            }
        }

        private void AcknowledgeAlarm(object sender, RoutedEventArgs e)
        {
            try
            {
                // 4 is the In progress id. The menu offers this action for every state except 4, 9
                // and 11.
                KeyValuePair<string, string>[] columns = new KeyValuePair<string, string>[2];
                columns[0] = new KeyValuePair<string, string>("StateInt", "4");
                columns[1] = new KeyValuePair<string, string>("StateName", "In Progress");
                SelviRioSmartClientBackgroundPlugin.Instance.AlarmClient.UpdateAlarmValues(selectedAlarm.EventHeaderID, columns);
                FilterTable();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        //Alarmdata recieved
        private void AlarmListChangedHandler(object sender, EventArgs e)
        {
            // Every list change refreshes both the dropdown contents and the table.
            GrabData();
        }

        //Alarm list selection changed
        private void TBL_AeroEvents_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // The selection is null after FilterTable clears it following a rebind; no messages
            // are sent then.
            if (TBL_AeroEvents.SelectedItem == null)
                return;
            // Only AeroAlarmLine objects are bound to the table, by FilterTable and
            // Btn_ClearFilters_Click, so the cast holds.
            SendMessagesForSelectedEvent((AeroAlarmLine)TBL_AeroEvents.SelectedItem); 
        }

        //Handle message sending and finding milestone device references
        private void SendMessagesForSelectedEvent(AeroAlarmLine selectedEvent)
        {
            try
            {
                //Analytics events, send messages for cameras and maps
                if (selectedEvent.SelviRioAlarmType == "Analytics")
                {
                    Message camerasMessage = new Message(SelviRio.Plugins.SelviRioDefinition.SetCamerasMessageId);
                    // Carries the alarm's source id, its references and its timestamp to whichever
                    // part of the client handles SetCamerasMessageId.
                    camerasMessage.Data = new SetCamerasMessageData() { CameraId = selectedEvent.SourceId, References = selectedEvent.References, alarmTime = selectedEvent.TimestampField };

                    EnvironmentManager.Instance.SendMessage(camerasMessage);


                    Message mapsMessage = new Message(SelviRio.Plugins.SelviRioDefinition.SetMapsMessageId);

                    // CustomData holds '&'-separated fields: map id, then IP, then object id. For
                    // "a&b&c", MilestoneMapId is "a", SelviRioIP "b" and SelviRioObjectId "c".
                    // With fewer than three fields the indexing throws and the catch logs it,
                    // after the camera message has already gone out.
                    string[] fragments = selectedEvent.CustomData.Split('&');
                    mapsMessage.Data = new SetMapsMessageData() { SelviRioObjectId = fragments[2], SelviRioIP = fragments[1], MilestoneMapId = fragments.First() };

                    EnvironmentManager.Instance.SendMessage(mapsMessage);
                }
                //UserDefined, send message for cameras
                else if (selectedEvent.SelviRioAlarmType == "UserDefined")
                {
                    // Other alarm types send no messages.
                    Message camerasMessage = new Message(SelviRio.Plugins.SelviRioDefinition.SetCamerasMessageId);
                    camerasMessage.Data = new SetCamerasMessageData() { CameraId = selectedEvent.SourceId, References = selectedEvent.References, alarmTime = selectedEvent.TimestampField };

                    EnvironmentManager.Instance.SendMessage(camerasMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Error in SendMessagesForSelectedEvent: "+ex.Message);
            }
            
        }

        //Refreshes filtered view upon changes in alarmlist. This procedure is done on client side.
        private void FilterTable()
        {
            try
            {
                string selectedPriority;
                // Reads the priority selection. A null selection and the All entry both become the
                // All text, which adds no priority condition below.
                if (DD_Priority.SelectedItem != null && DD_Priority.SelectedItem.ToString() != Properties.LangUCGlobal.EventsViewItem_DD_Priority_All)
                {
                    selectedPriority = ((DD_Priority.SelectedItem) as VideoOSDropDownItem).Data as string;
                }
                else
                {
                    selectedPriority = Properties.LangUCGlobal.EventsViewItem_DD_Priority_All;
                }

                string selectedState;
                if (DD_State.SelectedItem != null && DD_State.SelectedItem.ToString() != Properties.LangUCGlobal.EventsViewItem_DD_State_All)
                {
                    selectedState = (DD_State.SelectedItem as VideoOSDropDownItem).Data as string;
                }
                else
                {
                    selectedState = Properties.LangUCGlobal.EventsViewItem_DD_State_All;
                }


                // These three dropdowns hold plain strings, so "as string" yields the name, or
                // null when nothing is selected.
                var selectedZone = DD_Zone.SelectedItem as string;
                var selectedType = DD_EventType.SelectedItem as string;
                var selectedAsset = DD_Asset.SelectedItem as string;


                // The result is a lazy LINQ chain over the plug-in's lines. Each Where below adds
                // a condition, and nothing runs until IsNullOrEmpty or the table enumerates it.
                IEnumerable<AeroAlarmLine> filteredList = SelviRioSmartClientBackgroundPlugin.Instance.GetAlarmLines();

                // When the background plugin returns null, the table is left unchanged; no lines
                // empty it.
                if (filteredList != null)
                {
                    //Filter based on selections
                    if (!selectedPriority.IsNullOrEmpty())
                    {
                        // Only the leading digit is checked: "3: ..." keeps PriorityField "3", and
                        // any other text adds no condition.
                        if (selectedPriority.StartsWith("1"))
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.PriorityField == "1");
                        }

                        else if (selectedPriority.StartsWith("2"))
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.PriorityField == "2");
                        }

                        else if (selectedPriority.StartsWith("3"))
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.PriorityField == "3");
                        }
                    }

                    if (!selectedState.IsNullOrEmpty())
                    {
                        // IsNullOrEmpty enumerates the chain built so far; a result that is
                        // already empty is left as it is.
                        if (!filteredList.IsNullOrEmpty() && selectedState != Properties.LangUCGlobal.EventsViewItem_DD_State_All)
                        {
                            // "11" is tested before "1" because "11: ..." also starts with "1". In
                            // the other order, choosing Closed would show state 1 lines.
                            if (selectedState.StartsWith("11"))
                            {
                                filteredList = filteredList.Where(a => (a != null) && a.StateField == 11);
                            }

                            else if (selectedState.StartsWith("9"))
                            {
                                filteredList = filteredList.Where(a => (a != null) && a.StateField == 9);
                            }

                            else if (selectedState.StartsWith("4"))
                            {
                                filteredList = filteredList.Where(a => (a != null) && a.StateField == 4);
                            }

                            else if (selectedState.StartsWith("1"))
                            {
                                filteredList = filteredList.Where(a => (a != null) && a.StateField == 1);
                            }
                        }
                    }

                    if (!selectedZone.IsNullOrEmpty())
                    {
                        // Zone, type and asset names are compared exactly with the line's field. A
                        // selection equal to the priority All text adds no condition.
                        if (!filteredList.IsNullOrEmpty() && selectedZone != Properties.LangUCGlobal.EventsViewItem_DD_Priority_All)
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.ZoneName == selectedZone);
                        }

                    }

                    if (!selectedType.IsNullOrEmpty())
                    {
                        if (!filteredList.IsNullOrEmpty() && selectedType != Properties.LangUCGlobal.EventsViewItem_DD_Priority_All)
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.EventTypeField == selectedType);
                        }
                    }

                    if (!selectedAsset.IsNullOrEmpty())
                    {
                        if (!filteredList.IsNullOrEmpty() && selectedAsset != Properties.LangUCGlobal.EventsViewItem_DD_Priority_All)
                        {
                            filteredList = filteredList.Where(a => (a != null) && a.AssetField == selectedAsset);
                        }
                    }


                    // Setting ItemsSource to null first forces the table to rebind to the new
                    // query.
                    TBL_AeroEvents.ItemsSource = null;
                    TBL_AeroEvents.ItemsSource = filteredList;
                    // The selection is cleared so a row from the old list is not kept. The layout
                    // is updated before the first row is selected at startup.
                    TBL_AeroEvents.SelectedItem = null;
                    TBL_AeroEvents.UpdateLayout();



                    //startup = Selects the first alarm and sends message with data for sourceId, references and time
                    if (!filteredList.IsNullOrEmpty() && startup)
                    {
                        // FilterTable runs several times while startup is set, but only this first
                        // non-empty result gets a row selected, because startup is then cleared.
                        TBL_AeroEvents.SelectedItem = filteredList.FirstOrDefault();
                        startup = false;
                    }
                }
            }

            catch (Exception ex)
            {
                // Only the message is logged, and the table keeps whatever it showed before the
                // failure.
                Logger.Log("Error in FilterTable: " + ex.Message);
            }


        }


        //Gets filter changes from sections
        private void DD_Priority_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Filters only for a real selection, and not during a reset or startup. At startup
            // GrabData does the first filtering.
            if (DD_Priority.SelectedItem != null && !clearingFilters && !startup)
            {
                FilterTable();
            }
        }

        private void DD_EventType_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Same guard as the priority handler.
            if (DD_EventType.SelectedItem != null && !clearingFilters && !startup)
            {
                FilterTable();
            }
        }

        private void DD_Zone_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Same guard as the priority handler.
            if (DD_Zone.SelectedItem != null && !clearingFilters && !startup)
            {
                FilterTable();
            }
        }

        private void DD_Asset_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Same guard as the priority handler.
            if (DD_Asset.SelectedItem != null && !clearingFilters && !startup)
            {
                FilterTable();
            }
        }

        private void DD_State_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Same guard as the priority handler; this one is skipped when SetTableUI selects
            // "New".
            if (DD_State.SelectedItem != null && !clearingFilters && !startup)
            {
                FilterTable();
            }
        }

        //Clears all filters and therefore refreshes view
        private void Btn_ClearFilters_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the five change handlers from filtering while the dropdowns are reset.
            clearingFilters = true;
            
            // With all five null, the next FilterTable call, for example from AlarmListChanged,
            // treats priority and state as All and adds no zone, type or asset condition.
            DD_Priority.SelectedItem = null;
            DD_State.SelectedItem = null;
            DD_Zone.SelectedItem = null;
            DD_EventType.SelectedItem = null;
            DD_Asset.SelectedItem = null;

            // The full list is bound directly, without FilterTable's null check or selection
            // reset.
            IEnumerable<AeroAlarmLine> fullList = SelviRioSmartClientBackgroundPlugin.Instance.GetAlarmLines();
            TBL_AeroEvents.ItemsSource = null;
            TBL_AeroEvents.ItemsSource = fullList;
            
            // Reset so later dropdown changes filter again.
            clearingFilters = false;
        }


        public override void Close()
        {
            // Removes the subscriptions added in SetAlarmlistHandlers; otherwise the plug-in would
            // keep referencing this control and call GrabData after it closes.
            SelviRioSmartClientBackgroundPlugin.Instance.AlarmListChanged -= AlarmListChangedHandler;

            TBL_AeroEvents.MouseRightButtonUp -= TBL_AeroEvents_MouseRightButtonUp;
            TBL_AeroEvents.SelectionChanged -= TBL_AeroEvents_SelectionChanged;

            // The base close runs after the handlers are removed.
            base.Close();
        }
    }
}

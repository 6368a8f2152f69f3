/*
 * Runs a diagnostics panel where the user builds a test event, sends it to the service through the
 * main server control, and views recent test alarms read from the VMS alarm client. The event is
 * built from a chosen event type, a JSON file or pasted text, and every path leaves its JSON in
 * TB_CopyPaste, which Btn_SendTestEvent_Click parses and forwards before setting sentTestEvent.
 * OnLoad gets the alarm client off the UI thread, then BuildListView loads up to 100 test alarms
 * through LoadTestEvents and fills the owner-drawn list. SetMainUC must run before any button
 * click or list rebuild, because the alarm filter and the send path read MainUC's settings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using SelviRio.Common;
using Newtonsoft.Json;
using VideoOS.Platform.Proxy.Alarm;
using System.Drawing;
using System.IO;
using VideoOS.Platform.Proxy.AlarmClient;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using VideoOS.Platform;
using SelviRio.Plugins.Client;
using Newtonsoft.Json.Linq;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public partial class UCDiagnostic : UserControl
    {
        /// <summary>
        /// Set only through SetMainUC; GetAlarmSearchConditions, the select, upload and send
        /// handlers all dereference it, so it must be assigned before they run.
        /// </summary>
        private SelviRioServerUserControl MainUC;
        /// <summary>
        /// Set after a send succeeds and cleared by RefreshListView or ShowErrorMessageWindow, so a
        /// sent event produces either the success message or the failure report.
        /// </summary>
        internal bool sentTestEvent = false;
        /// <summary>
        /// Read by Btn_SelectEventType_Click after the selector dialog returns OK; the selector
        /// form is given this control, so by then it holds the type that was picked.
        /// </summary>
        internal string ChosenEventType;
        /// <summary>
        /// Stays null until OnLoad's background fetch completes; LoadTestEvents returns early while
        /// it is null, and Dispose closes it.
        /// </summary>
        internal IAlarmClient alarmClient;
        private readonly AlarmClientManager alarmClientManager = new AlarmClientManager();
        /// <summary>
        /// Reused between loads: LoadTestEvents clears and refills it, and BuildListView turns each
        /// entry into one row.
        /// </summary>
        private readonly List<AeroAlarmLine> alarmLines = new List<AeroAlarmLine>();

        public UCDiagnostic()
        {
            // Texts are set by SetLanguage after the designer, so the localized strings replace
            // the designer's ones.
            InitializeComponent();
            this.SetLanguage();

            // Owner drawing must be on for the DrawColumnHeader, DrawItem and DrawSubItem handlers
            // to be raised.
            this.LW_TestEventsList.OwnerDraw = true;
            // set the row height of the list
            this.SetHeight(this.LW_TestEventsList, 35);

            // Sets the initial enabled state from the radio buttons and disables Send until an
            // event is selected, loaded or pasted.
            SetEnabledControls();
            SetLastColumnSize(LW_TestEventsList);

            // The EnabledChanged handlers only fire on a change, so the colours for the starting
            // Enabled state are applied here directly.
            SetButtonColorsPrimary(Btn_SendTestEvent);
            SetButtonColorsSecondary(Btn_UploadFile);
            SetButtonColorsSecondary(Btn_SelectEventType);
        }

        /// <summary>
        /// async void so the alarm client can be awaited without blocking the UI; the code after
        /// the await resumes on the UI thread, where touching the list view is allowed.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer there is no VMS environment, so no alarm client is requested and no
            // list is built.
            if (DesignMode)
            {
                return;
            }

            try
            {
                // get the alarm client in the background
                alarmClient = await GetAlarmClient();

                // show the test events
                this.BuildListView();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the list then stays empty and alarmClient stays null,
                // so later rebuilds do nothing.
                Logger.Log($"Error in UCDiagnostic OnLoad: {ex.Message}", false);
            }
        }

        /// <summary>
        /// Runs the alarm client lookup on a thread pool thread for the master site's server id and
        /// returns the pending task for OnLoad to await.
        /// </summary>
        private Task<IAlarmClient> GetAlarmClient()
        {
            try
            {
                return Task.Run(() =>
                {
                    // get the Alarm client from XProtect VMS
                    return alarmClientManager.GetAlarmClient(EnvironmentManager.Instance.MasterSite.ServerId);
                });
            }
            catch (Exception ex)
            {
                Logger.Log($"Error while getting the alarm client: {ex}", false);
                return null;
            }
        }

        /// <summary>
        /// Replaces every visible label, radio button, button and column header text with its
        /// LangUCGlobal string.
        /// </summary>
        private void SetLanguage()
        {
            this.Lbl_Title.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Lbl_Title;
            this.Lbl_Desc.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Lbl_Desc;
            this.Lbl_Show.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Lbl_Show;

            this.RB_AllServers.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_RB_AllServers;
            this.RB_CopyPaste.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_RB_CopyPaste;
            this.RB_CurrentServer.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_RB_CurrentServer;
            this.RB_EventType.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_RB_EventType;
            this.RB_Upload.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_RB_Upload;

            this.Btn_SelectEventType.Text = SelviRio.Plugins.Properties.LangUCGlobal.Btn_Select;
            this.Btn_UploadFile.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Btn_UploadFile;
            this.Btn_SendTestEvent.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Btn_SentTestEvent;

            this.clhdEventName.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_C_Name;
            this.clhdSource.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_C_Source;
            this.clhdLocalTime.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_C_Time;
            this.clhdEventType.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_C_Type;
            this.Lbl_DescTitle.Text = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Lbl_DescTitle;
        }

        /// <summary>
        /// Builds the alarm filter: vendor equal to "SelviRio" and indexed properties containing
        /// "IsTest", plus the configured AeroIP when "Current server" is checked.
        /// </summary>
        private Condition[] GetAlarmSearchConditions()
        {
            // alarms of the vendor that are marked as test
            Condition vendorCondition = new Condition()
            {
                Target = Target.Vendor,
                Operator = Operator.Equals,
                Value = "SelviRio"
            };

            Condition isTestCondition = new Condition()
            {
                Target = Target.EventIndexedProperty,
                Operator = Operator.Contains,
                Value = "IsTest"
            };

            // When AeroIP is empty a fixed non-empty literal is matched instead, so the Contains
            // condition never carries an empty value; this condition is built even for "All
            // servers" and then left out at the return.
            Condition serverAddressCondition = new Condition()
            {
                Target = Target.EventIndexedProperty,
                Operator = Operator.Contains,
                Value = MainUC.selviRioSettings.AeroIP != string.Empty ? MainUC.selviRioSettings.AeroIP : "IPnotsethere"
            };

            // Only RB_CurrentServer.Checked decides the filter, so each rebuild after switching
            // the server radio buttons returns different alarms.
            return (RB_CurrentServer.Checked) ? new[] { vendorCondition, isTestCondition, serverAddressCondition } : new[] { vendorCondition, isTestCondition };
        }

        /// <summary>
        /// Fills alarmLines from the VMS for BuildListView; with no alarm client yet, alarmLines
        /// keeps its previous contents.
        /// </summary>
        private void LoadTestEvents()
        {
            if (alarmClient == null)
                return;

            // create a filter for the test alarms
            AlarmFilter testAlarmFilter = new AlarmFilter()
            {
                Conditions = this.GetAlarmSearchConditions()
            };

            // Any failure here, including a missing Vendor or CustomData, is logged and the lines
            // added before it are kept.
            try
            {
                // get the alarm lines with the filter
                var alarmList = alarmClient.GetAlarmLines(0, 100, testAlarmFilter); // gets a maximum of 100 alarm lines with the filter

                // Cleared only after the query succeeded, so a failed query leaves the previous
                // lines in place.
                this.alarmLines.Clear();

                // populate the source and time from the alarm line and the event name and type from CustomData
                foreach (AlarmLine alarmLine in alarmList)
                {
                    // One extra request per alarm line, up to 100, because CustomData is only on
                    // the full alarm, not on the line.
                    var alarm = alarmClient.Get(alarmLine.Id);

                    // CustomData is split on '&', and fields 4 and 5 are read as the event name
                    // and type. An alarm with fewer than six fields is skipped, so the alarms after
                    // it are still listed.
                    string[] customData = alarm.Vendor.CustomData.Split('&');
                    if (customData.Length < 6) continue;

                    // For example, CustomData "a&b&c&d&DoorOpen&Access" gives name "DoorOpen" and
                    // type "Access"; any fields after the sixth are ignored.
                    var name = customData[4];
                    var type = customData[5];

                    this.alarmLines.Add(new AeroAlarmLine()
                    {
                        TimestampField = alarmLine.Timestamp,
                        SourceId = alarmLine.SourceId,
                        SourceNameField = alarmLine.SourceName,
                        EventNameField = name,
                        EventTypeField = type
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"Error while getting the alarms: {ex}", false);
            }
        }

        /// <summary>
        /// Must run on the UI thread; OnLoad, the server radio buttons and RefreshListView call it
        /// there, and it rebuilds every row from scratch after LoadTestEvents.
        /// </summary>
        private void BuildListView()
        {
            LoadTestEvents();

            // SuspendLayout disables visual updates
            this.LW_TestEventsList.SuspendLayout();

            //clear existing items
            this.LW_TestEventsList.Items.Clear();

            // add a line per alarm with the time stamp, source, event name and event type
            foreach (var alarmLine in this.alarmLines)
            {
                // Subitem 0 already exists on a new ListViewItem, so it is filled in place and the
                // other three columns are appended in column order.
                var listItem = new ListViewItem();

                // Local time
                listItem.SubItems[0].Name = "0";
                // Parsing uses the current culture, and ToString prints local time in the current
                // culture's short date and long time format.
                listItem.SubItems[0].Text = DateTime.Parse(alarmLine.TimestampFieldString).ToLocalTime().ToString(); // the stored date is UTC, show the local time

                // Source
                listItem.SubItems.Add(new ListViewItem.ListViewSubItem()
                {
                    Name = "1",
                    Text = alarmLine.SourceNameField
                }
                );

                // Event name
                listItem.SubItems.Add(new ListViewItem.ListViewSubItem()
                {
                    Name = "2",
                    Text = alarmLine.EventNameField
                }
                );

                // Event type
                listItem.SubItems.Add(new ListViewItem.ListViewSubItem()
                {
                    Name = "3",
                    Text = alarmLine.EventTypeField
                }
                );


                // Name is the source name and Tag keeps the whole AeroAlarmLine for code that
                // reads the selected row.
                listItem.Name = alarmLine.SourceNameField;
                listItem.Tag = alarmLine;

                this.LW_TestEventsList.Items.Add(listItem);
            }

            // resume updates
            this.LW_TestEventsList.ResumeLayout();
        }

        /// <summary>
        /// Called from outside this control after the service reports a sent event; the delay gives
        /// the alarm time to be stored before the list is read again.
        /// </summary>
        internal void RefreshListView()
        {
            // The list is reloaded after a one-second wait, and the success message shown, on the
            // control's own thread. The message appears only when a test event was sent, and the flag
            // is cleared so it appears once per send.
            Thread refreshThread = new Thread(new ThreadStart(async () =>
            {
                // Invoke throws if the control's handle is gone, for example after the panel was
                // closed; that is caught and logged.
                try
                {
                    await Task.Delay(1000);
                    // BuildListView touches the list view and the alarm client on the UI thread,
                    // which Invoke blocks on until it is done.
                    this.Invoke(new Action(this.BuildListView));

                    if (sentTestEvent)
                    {
                        sentTestEvent = false;
                        this.Invoke(new Action(() => MessageBox.Show(SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_MessageProcessed)));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log($"Error in RefreshListView: {ex.Message}", false);
                }
            }));
            refreshThread.Start();
        }

        /// <summary>
        /// Clearing the flag first stops a pending RefreshListView from also showing the success
        /// message for the same send.
        /// </summary>
        internal void ShowErrorMessageWindow(DiagnosticsEventProcessingFailedCommand eventFailure)
        {
            sentTestEvent = false;

            // The report form is modal and disposed when it closes.
            using (ReportForm reportForm = new ReportForm(eventFailure))
                reportForm.ShowDialog();
        }

        /// <summary>
        /// Resets the panel to its starting state; SetEnabledControls is called directly because
        /// setting Checked raises no CheckedChanged when the button is already checked.
        /// </summary>
        internal void SetUI()
        {
            SetEnabledControls();
            TB_SelviRioEventType.Text = null;
            TB_CopyPaste.Text = null;
            TB_UploadedEvent.Text = null;
            RB_EventType.Checked = true;
            RB_CurrentServer.Checked = true;
        }

        internal void SetMainUC(SelviRioServerUserControl main)
        {
            MainUC = main;
        }

        /// <summary>
        /// Draws each header with the themed header background, shifted one pixel right, and the
        /// text single-line and vertically centred with two pixels of side inset.
        /// </summary>
        private void LW_TestEventsList_DrawColumnHeader(object sender,
            DrawListViewColumnHeaderEventArgs e)
        {
            // The Selected state is shown with the hot header style; every other state uses the
            // normal one.
            VisualStyleElement state = e.State == ListViewItemStates.Selected ?
                VisualStyleElement.Header.Item.Hot : VisualStyleElement.Header.Item.Normal;

            VisualStyleRenderer renderer = new VisualStyleRenderer(state);

            Rectangle bounds = e.Bounds;
            bounds.X += 1;
            renderer.DrawBackground(e.Graphics, bounds);
            bounds.Inflate(-2, 0);
            const TextFormatFlags flags =
                        TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, bounds, e.ForeColor, flags);
        }

        /// <summary>
        /// Rows and cells use the default ListView drawing; only headers are custom drawn.
        /// </summary>
        private void LW_TestEventsList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void LW_TestEventsList_DrawSubItem(object sender,
            DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// A width of -2 makes the last column stretch to fill the remaining width of the list
        /// view.
        /// </summary>
        private void SetLastColumnSize(ListView listView)
        {
            listView.Columns[listView.Columns.Count - 1].Width = -2;
        }

        /// <summary>
        /// Re-applied on each resize so the last column keeps filling the list after the control
        /// changes width.
        /// </summary>
        private void LW_TestEventsList_Resize(object sender, EventArgs e)
        {
            SetLastColumnSize((ListView)sender);
        }

        /// <summary>
        /// Rows are at least as tall as the small images, so an empty 1 by height image list sets
        /// the row height, here 35 pixels.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {
            ImageList imgList = new ImageList();
            imgList.ImageSize = new Size(1, height);
            listView.SmallImageList = imgList;
        }

        /// <summary>
        /// Without zone mappings there are no zone ids for LeafZoneId, so the user is warned and no
        /// dialog opens.
        /// </summary>
        private void Btn_SelectEventType_Click(object sender, EventArgs e)
        {
            if (MainUC.selviRioSettings.ZoneMappings.Count == 0)
            {
                MessageBox.Show(SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Warning_Zonemappings, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EventSelectorForm eventSelectionForm = new EventSelectorForm(this, MainUC, true, true);
            if (eventSelectionForm.ShowDialog() == DialogResult.OK)
            {
                // For chosen type "Intrusion" this yields EventName "Intrusion Test", the current
                // local time as a culture-formatted string, and one LeafZoneId per zone mapping,
                // duplicates kept.
                var copyTestEvent = new EventDataDto()
                {
                    EventType = ChosenEventType,
                    EventName = $"{ChosenEventType} Test",
                    Date = DateTime.Now.ToString(),
                    LeafZoneId = new List<int>(MainUC.selviRioSettings.ZoneMappings.Select(zoneMapping => zoneMapping.ZoneId))
                };

                // The generated JSON is put in the paste box, which Send reads, so the user can
                // edit it before sending.
                TB_CopyPaste.Text = JsonConvert.SerializeObject(copyTestEvent, Newtonsoft.Json.Formatting.Indented);
                TB_SelviRioEventType.Text = ChosenEventType;
                Btn_SendTestEvent.Enabled = true;
            }
            eventSelectionForm.Dispose();
        }

        /// <summary>
        /// Loads a .json or .txt file, stores it as the only entry of MainUC.TestEvents and copies
        /// its text into the paste box for sending.
        /// </summary>
        private void Btn_UploadFile_Click(object sender, EventArgs e)
        {
            // config a new Dialog to select the file fro the desktop and upload it as test event
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "JSON Files|*.json|Text Files|*.txt",
                Title = SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_SelectEventFile
            };

            //select and upload the fie
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Unreadable files, invalid JSON, an empty file and a JSON array all throw here
                // and end in the loading error message; a JSON object without EventType loads with
                // a null type.
                try
                {
                    string path = openFileDialog.FileName;
                    string fileContent = File.ReadAllText(path);

                    // deserialize the event file to extract the event type
                    dynamic eventData = JsonConvert.DeserializeObject(fileContent);
                    string eventType = eventData.EventType;

                    // set the UI controls
                    TB_SelviRioEventType.Text = null;
                    // The path is only shown; the file content itself is what gets sent.
                    TB_UploadedEvent.Text = path;

                    // set the test event
                    MainUC.TestEvents.Clear();
                    MainUC.TestEvents.Add(new SelviRioTestEvent()
                    {
                        EventType = eventType,
                        EventContent = fileContent
                    });

                    // load the content in the text box
                    TB_CopyPaste.Text = fileContent;
                    Btn_SendTestEvent.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Warning_LoadingError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log("Error while loading test event from file: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends whatever JSON is in the paste box, whichever radio button produced it, with the
        /// type read from its EventType field.
        /// </summary>
        private void Btn_SendTestEvent_Click(object sender, EventArgs e)
        {
            string eventType = string.Empty;

            try
            {
                // Invalid JSON or empty text throws here, so nothing is sent and sentTestEvent
                // stays unchanged.
                dynamic eventData = JsonConvert.DeserializeObject(TB_CopyPaste.Text);
                eventType = eventData.EventType;

                // save in a class object send it to the service
                MainUC.SendMessageToService(new DiagnosticsEventsCommand()
                {
                    DiagnosticEvent = new SelviRioTestEvent()
                    {
                        EventType = eventType,
                        EventContent = TB_CopyPaste.Text
                    },
                    AeroIP = MainUC.selviRioSettings.AeroIP
                });

                // Set only after SendMessageToService returned without throwing; RefreshListView
                // reads it to show the success message.
                sentTestEvent = true;
            }
            catch (Exception ex)
            {
                // The same error message covers both parsing failures and failures while sending.
                MessageBox.Show(SelviRio.Plugins.Properties.LangUCGlobal.UCDiag_Warning_Invalid, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("Error while handling the test event locally: " + ex.Message);
            }

        }

        /// <summary>
        /// Enables only the controls of the checked input mode, clears the type and file text boxes
        /// and disables Send; the paste box is left enabled in every mode.
        /// </summary>
        private void SetEnabledControls()
        {
            TB_SelviRioEventType.Enabled = RB_EventType.Checked;
            TB_SelviRioEventType.Text = string.Empty;

            Btn_SelectEventType.Enabled = RB_EventType.Checked;

            TB_UploadedEvent.Enabled = RB_Upload.Checked;
            TB_UploadedEvent.Text = string.Empty;

            Btn_UploadFile.Enabled = RB_Upload.Checked;

            TB_CopyPaste.Enabled = true;
            // Send is enabled again by a successful select or upload, or at once when the paste
            // mode is chosen.
            Btn_SendTestEvent.Enabled = false;
        }

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being checked; the
        /// Checked test makes the reset run once per switch.
        /// </summary>
        private void RB_EventType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                SetEnabledControls();
                TB_CopyPaste.Text = string.Empty;
            }
        }

        private void RB_Upload_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                SetEnabledControls();
                TB_CopyPaste.Text = string.Empty;
            }
        }

        private void RB_CopyPaste_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                SetEnabledControls();
                // Paste mode needs no select or upload step, so Send is enabled right after
                // SetEnabledControls disabled it.
                Btn_SendTestEvent.Enabled = true;
                TB_CopyPaste.Text = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilding re-runs GetAlarmSearchConditions, which now adds the AeroIP condition.
        /// </summary>
        private void RB_CurrentServer_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                BuildListView();
            }
        }

        /// <summary>
        /// Rebuilding re-runs GetAlarmSearchConditions, which now drops the AeroIP condition.
        /// </summary>
        private void RB_AllServers_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                BuildListView();
            }
        }

        internal void ShowAlarmNotReceivedWarning()
        {
            MessageBox.Show(LangUCGlobal.UCDiag_AlarmNotReceived);
        }

        private void btnPrimary_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColorsPrimary((Button)sender);
        }
        private void btnSecondary_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColorsSecondary((Button)sender);
        }
        /// <summary>
        /// Primary style: white text on blue when enabled, on the system ActiveCaption colour when
        /// disabled, with a matching border.
        /// </summary>
        private void SetButtonColorsPrimary(Button button)
        {
            button.ForeColor = Color.White;
            button.BackColor = button.Enabled ?
                    Color.FromArgb(255, 0, 118, 168) :
                    SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled ?
                Color.FromArgb(255, 0, 118, 168) :
                SystemColors.ActiveCaption;
        }
        /// <summary>
        /// Secondary style: blue text and border on white when enabled, ActiveCaption text and
        /// border when disabled.
        /// </summary>
        private void SetButtonColorsSecondary(Button button)
        {
            button.ForeColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
            button.BackColor = Color.White;
            button.FlatAppearance.BorderColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
        }

        /// <summary>
        /// Clears the button's own text and draws the given string centred and word-wrapped in the
        /// button's ForeColor, so the colours chosen by SetButtonColorsPrimary or
        /// SetButtonColorsSecondary also apply to the text.
        /// </summary>
        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            button.Text = null;
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }
        /// <summary>
        /// Each Paint handler passes its localized caption, because DrawButtonText leaves the
        /// button's Text empty.
        /// </summary>
        private void btnSelectType_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Select);
        }
        private void btnSelectFile_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.UCDiag_Btn_UploadFile);
        }
        private void btnSend_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.UCDiag_Btn_SentTestEvent);
        }

        /// <summary>
        /// The alarm client is closed only on the disposing path, together with the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                alarmClient?.CloseClient();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

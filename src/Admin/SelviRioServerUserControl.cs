/*
 * Hosts the admin page for one SelviRio item in a five-tab WinForms control: settings, zone
 * mappings, event mappings, import/export and diagnostics. UpdateUserControlFromItem reads the
 * item's settings and overlays any credentials stored for that item in an XML file. It then passes
 * this control to each child through SetMainUC, so the children share its settings and lists.
 * SetSettings copies the values back onto the item and raises SettingsChanged. For diagnostics,
 * SendMessageToService sends test events through VideoOS.Platform message communication and starts
 * a 10-second timer. A matching test alarm or a failure reply from the service stops the timer;
 * otherwise the timer shows a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using Message = VideoOS.Platform.Messaging.Message;

namespace SelviRio.Plugins.Admin
{
    public class SelviRioServerUserControl : UserControl
    {
        /// <summary>
        /// Reads and writes the server name held by the settings tab control; no separate copy is
        /// kept here.
        /// </summary>
        internal string DisplayName { get { return ucSettings.ServerName; } set { ucSettings.ServerName = value; } }
        /// <summary>
        /// Replaced by the item's own settings object on every UpdateUserControlFromItem call;
        /// until then it is an empty default instance.
        /// </summary>
        internal SelviRioSettings selviRioSettings = new SelviRioSettings();
        private SelviRioItem selviRioItem;
        /// <summary>
        /// Rebuilt by SetUI after ClearFields empties it, so it holds exactly the settings, rules
        /// and diagnostic controls (three entries), not the zone or import/export controls.
        /// </summary>
        internal List<UserControl> userControls = new List<UserControl>();
        /// <summary>
        /// SetUI assigns the settings' own EventMappingRules list here, so edits to MappedRules
        /// change that list directly until SetSettings replaces it with a copy.
        /// </summary>
        internal List<EventMappingRule> MappedRules = new List<EventMappingRule>();
        /// <summary>
        /// Emptied by ClearFields each time an item is loaded.
        /// </summary>
        internal List<SelviRioTestEvent> TestEvents = new List<SelviRioTestEvent>();
        /// <summary>
        /// Raised by SetSettings only when it is called with shouldAskUserToSave set to true.
        /// </summary>
        internal event EventHandler SettingsChanged;

        /// <summary>
        /// Holds the tokens returned by RegisterCommunicationFilter, so that
        /// StopMilestoneCommunications can unregister each filter later.
        /// </summary>
        private readonly List<object> messageRegistrationObjects = new List<object>();
        /// <summary>
        /// True while UpdateUserControlFromItem runs; SetSettings checks it so that it does not
        /// read UI fields that have not been filled yet.
        /// </summary>
        internal bool startup = false;
        MessageCommunication _messageCommunication;
        /// <summary>
        /// Measures how long a diagnostic test has waited for its answer; it is configured in
        /// StartMilestoneCommunications and started only by SendMessageToService.
        /// </summary>
        System.Timers.Timer _checkTestAlarmTimer = new System.Timers.Timer();

        private const string SelviRioCredentialsFileName = "SelviRioCredentials.xml";
        /// <summary>
        /// One file holds the credentials for all items, with each entry keyed by ItemId.
        /// </summary>
        private readonly string SelviRioCredentialsFilePath = Path.Combine(Utils.AppDataFolder, SelviRioCredentialsFileName);
        /// <summary>
        /// Passwords stay encrypted in this list; an entry with a null username and password is a
        /// placeholder for an item with no saved credentials.
        /// </summary>
        private List<SelviRioCredentials> allCredentials = new List<SelviRioCredentials>();

        public SelviRioServerUserControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets text on tab pages that
            // InitializeComponent creates.
            SetLanguage();
        }

        private void SelviRioServerUserControl_Load(object sender, EventArgs e)
        {
            StartMilestoneCommunications();
            ucSettings.StartCommunications();
            // LoadCredentials replaces the whole list, so any placeholder entries added by an
            // earlier UpdateUserControlFromItem call are dropped.
            LoadCredentials();
        }

        private void LoadCredentials()
        {
            // Without the file the list stays empty, and each item loaded afterwards gets a
            // placeholder entry.
            if(!File.Exists(SelviRioCredentialsFilePath))
            {
                return;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
            using (StreamReader reader = new StreamReader(SelviRioCredentialsFilePath))
            {
                allCredentials = (List<SelviRioCredentials>)serializer.Deserialize(reader);
            }
        }

        private void StartMilestoneCommunications()
        {
            try
            {
                // If Get returns null, the method logs and returns, leaving no filters registered
                // and the timer unconfigured; SendMessageToService checks for that null before
                // sending.
                MessageCommunicationManager.Start(EnvironmentManager.Instance.MasterSite.ServerId);
                _messageCommunication = MessageCommunicationManager.Get(EnvironmentManager.Instance.MasterSite.ServerId);

                if(_messageCommunication == null)
                {
                    Logger.Log("Message Communications not started", true);
                    return;
                }

                // Routes replies carrying the test-events response id to
                // HandleManagementClientTestEventsResponse.
                messageRegistrationObjects.Add(_messageCommunication.RegisterCommunicationFilter(
                     new MessageReceiver(HandleManagementClientTestEventsResponse),
                     new CommunicationIdFilter(Command.MessageIdSelviRioManagementClientTestEventsResponse)));

                // Every new alarm indication on the site reaches NewAlarmMessageHandler, which
                // filters the alarms itself.
                messageRegistrationObjects.Add(_messageCommunication.RegisterCommunicationFilter(
                     new MessageReceiver(NewAlarmMessageHandler),
                     new CommunicationIdFilter("Server.NewAlarmIndication")));

                // 10000 ms is 10 seconds. AutoReset is true, but every handler that reacts to the
                // timer stops it, so each start gives at most one warning.
                _checkTestAlarmTimer.Interval = 10000;
                _checkTestAlarmTimer.AutoReset = true;
                // Raises Elapsed on the thread that owns this control, so
                // ShowAlarmNotReceivedWarning can touch UI controls.
                _checkTestAlarmTimer.SynchronizingObject = this;
                _checkTestAlarmTimer.Elapsed += new System.Timers.ElapsedEventHandler(checkTestAlarmTimer_Elapsed);
                // Kept stopped until a test message is actually sent.
                _checkTestAlarmTimer.Stop();
            }
            catch(Exception ex)
            {
                Logger.Log("Error in StartMilestoneCommunications: " + ex.Message);
            }
        }

        private object NewAlarmMessageHandler(Message message, FQID dest, FQID source)
        {
            // Messages whose Data is not an Alarm are ignored.
            VideoOS.Platform.Data.Alarm alarm = message.Data as VideoOS.Platform.Data.Alarm;
            if(alarm == null)
                return null;

            // Only alarms of type SelviRio whose indexed properties contain "IsTest" count as answers
            // to a diagnostic test; all other alarms are ignored.
            if(alarm.EventHeader.Type == "SelviRio" && alarm.EventHeader.CustomTag?.Contains("IsTest") == true)
            {
                try
                {
                    // Stopping the timer first prevents the "alarm not received" warning from
                    // firing after the test succeeded.
                    _checkTestAlarmTimer.Stop();
                    // Invoke runs the list refresh on the thread that owns the diagnostic control.
                    ucDiagnostic.Invoke(new Action(ucDiagnostic.RefreshListView));
                }
                catch(Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }
            // Returns no reply message.
            return null;
        }

        private object HandleManagementClientTestEventsResponse(Message message, FQID destination, FQID sender)
        {
            try
            {
                MilestoneCommand command = message.Data as MilestoneCommand;
                // Only commands whose source identity is the integration service are examined;
                // others are ignored.
                if(command.Source.IdentityName == Command.SourceIdIntegrationService)
                {
                    // A command that deserializes as DiagnosticsEventProcessingFailedCommand stops
                    // the timer and shows an error window in place of the timeout warning.
                    object genericCommand = Command.Deserialize(command.Entry, typeof(DiagnosticsEventProcessingFailedCommand));
                    if(genericCommand != null)
                    {
                        DiagnosticsEventProcessingFailedCommand failedCommand = genericCommand as DiagnosticsEventProcessingFailedCommand;
                        if(failedCommand != null)
                        {
                            _checkTestAlarmTimer.Stop();
                            ucDiagnostic.ShowErrorMessageWindow(failedCommand);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log("Error in HandleManagementClientTestEventsResponse: " + ex.Message);
            }

            return null;
        }

        void checkTestAlarmTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped first so that AutoReset does not repeat the warning every 10 seconds.
            _checkTestAlarmTimer.Stop();
            ucDiagnostic.ShowAlarmNotReceivedWarning();
        }

        public void UpdateUserControlFromItem(SelviRioItem item)
        {
            try
            {
                Logger.Log("Updating the UserControl");
                startup = true; //the startup variable shouldn't be changed until the end of the function

                // Computed before selviRioItem is replaced, because it compares the incoming item
                // with the one shown until now; a null current item counts as a change so the
                // first load resets the tab selection.
                bool selectedServerChanged = selviRioItem == null || selviRioItem.FQID.ObjectId != item.FQID.ObjectId;

                selviRioItem = item;
                selviRioSettings = selviRioItem.GetSelviRioSettings();

                // Matches on the item's ObjectId and takes the first entry found.
                SelviRioCredentials itemCredentials = allCredentials.FirstOrDefault(credentials => credentials.ItemId == selviRioItem.FQID.ObjectId);
                if(itemCredentials != null)
                {
                    // The admin changed a credential so we'll overwrite the data we get from Setting.
                    selviRioSettings.AeroUsername = itemCredentials.AeroUsername;
                    // The file holds the encrypted password; only the in-memory settings get the
                    // decrypted value.
                    selviRioSettings.AeroPassword = EncryptionUtils.DecryptString(itemCredentials.AeroPassword);
                }
                else
                {
                    // Adds a placeholder so that SaveCredentials always finds an entry for the
                    // loaded item.
                    allCredentials.Add(new SelviRioCredentials { ItemId = selviRioItem.FQID.ObjectId, AeroUsername = null, AeroPassword = null });
                }

                if (ucZoneMappings != null)
                {
                    // Unhooked here because SetUI subscribes again; without this, each reload
                    // would add one more handler and each zone change would save more than once.
                    ucZoneMappings.ZoneMappingsChanged -= UcZoneMappings_ZoneMappingsChanged;
                }

                // Must run before SetUI, which adds the three child controls to userControls
                // again.
                ClearFields();

                // Settings that have never stored an item id (null or Guid.Empty) get one through
                // SetID.
                if (selviRioSettings?.ItemId == null || selviRioSettings?.ItemId == Guid.Empty)
                    SetID();
                
                SetUI(selectedServerChanged);

                startup = false;
            }
            catch (Exception ex)
            {
                Logger.Log("Error in SelviRioServerUserControl UpdateUserControlFromItem(): " + ex.Message);
            }
        }

        private void SetLanguage()
        {
            TBP_Settings.Text = LangUCGlobal.SelviRioServerUC_TBP_Settings;
            TBP_Rules.Text = LangUCGlobal.SelviRioServerUC_TBP_Rules;
            TBP_Zones.Text = LangUCGlobal.SelviRioServerUC_TBP_Zones;
            TBP_Diagnostic.Text = LangUCGlobal.SelviRioServerUC_TBP_Diagnostic;
            TBP_ImportExport.Text = LangUCGlobal.SelviRioServerUC_TBP_ImpExp;
        }

        private void ClearFields()
        {
            userControls.Clear();
            MappedRules.Clear();
            TestEvents.Clear();
        }

        private void SetID()
        {
            // Because startup is still true here, the SetSettings call below takes its else
            // branch: it copies only the item name, stores the settings and raises
            // SettingsChanged.
            selviRioSettings.ItemId = selviRioItem.FQID.ObjectId;
            selviRioSettings.ItemName = selviRioItem.Name;
            selviRioItem.SaveConfig();
            SetSettings(true);
        }

        internal void SetUI(bool selectedServerChanged)
        {
            try
            {
                userControls.Add(ucSettings);
                userControls.Add(ucRules);
                userControls.Add(ucDiagnostic);

                ucSettings.SetMainUC(this);
                // Only the settings tab is refreshed now; the other tabs call SetUI when they are
                // selected.
                ucSettings.SetUI();
                ucRules.SetMainUC(this);
                ucDiagnostic.SetMainUC(this);


                // A reference assignment, so MappedRules and the settings share one list.
                MappedRules = selviRioSettings.EventMappingRules;

                ucZoneMappings.SetMainUC(this);
                ucZoneMappings.UpdateUserControlFromSettings(selviRioSettings);
                ucZoneMappings.ZoneMappingsChanged += UcZoneMappings_ZoneMappingsChanged;

                // When the same item is reloaded, the tab currently shown is kept.
                if (selectedServerChanged)
                {
                    //user selected a different SelviRioItem in the system tree
                    //these instructions are useful to SELECT tab settings when the user changes any property
                    tabControl.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void UcZoneMappings_ZoneMappingsChanged(object sender, EventArgs e)
        {
            // Each zone mapping change is written to the item, and the user is prompted to save.
            SetSettings(true);
        }

        internal void SaveCredentials(string username, string password)
        {
            // The settings keep the plain password in memory; only the file receives an encrypted
            // copy.
            selviRioSettings.AeroUsername = username;
            selviRioSettings.AeroPassword = password;
            try
            {
                // This relies on UpdateUserControlFromItem having added an entry for the current
                // item; called before any item is loaded, selviRioItem is null and the exception
                // is only logged.
                SelviRioCredentials itemCredentials = allCredentials.FirstOrDefault(credentials => credentials.ItemId == selviRioItem.FQID.ObjectId);
                itemCredentials.AeroUsername = username;
                itemCredentials.AeroPassword = EncryptionUtils.EncryptString(password);

                // Does nothing if the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(SelviRioCredentialsFilePath));

                XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
                // StreamWriter overwrites the file, so the whole list, placeholders included, is
                // rewritten on every save.
                using(StreamWriter sw = new StreamWriter(SelviRioCredentialsFilePath))
                {
                    serializer.Serialize(sw, allCredentials);
                    Logger.Log($"Saved SelviRio credentials to {SelviRioCredentialsFilePath}.");
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// This function is needed to save new entries into the SelviRioSettings Item and to set the PluginUI correctly when a new property is added to the SelviRioSettings
        /// </summary>
        internal void SetSettings(bool shouldAskUserToSave)
        {
            if (!startup)
            {
                try
                {
                    //here we assume to set the properties of the plugins when the user clicks any value in the UI
                    selviRioSettings.AeroIP = ucSettings.AeroIP;
                    selviRioSettings.IgnoreCertificateValidation = ucSettings.IgnoreCertificateValidation;
                    selviRioSettings.ItemName = ucSettings.ServerName;

                    // Copies the list, so later edits to MappedRules do not reach the stored
                    // settings until the next SetSettings call.
                    selviRioSettings.EventMappingRules = new List<EventMappingRule>(MappedRules);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }
            else
            {
                //this else should be activated only at the first start of the application or when you re-enter in the plugin settings and the  application tries to save something

                //here we don't set properties directly from the UI because the SelviRioSettings could not be initialized yet
                selviRioSettings.ItemName = selviRioItem.Name;
            }

            try
            {
                Logger.Log("Saving new settings");
                // Runs in both branches, so the item receives the settings even during startup.
                selviRioItem.SetSelviRioSettings(selviRioSettings);

                if(shouldAskUserToSave)
                {
                    SettingsChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }
        }

        internal void SendMessageToService(DiagnosticsEventsCommand diagnosticsEvents)
        {
            // With no DiagnosticEvent, nothing is sent and the timer is not started.
            if(diagnosticsEvents.DiagnosticEvent != null)
            {
                try
                {
                    // The source identity marks the message as coming from the management client;
                    // HandleManagementClientTestEventsResponse checks the reply's source in the
                    // same way.
                    MilestoneCommand milestoneCommand = new MilestoneCommand
                    {
                        Source = new EndPointIdentityData
                        {
                            IdentityName = Command.SourceIdManagementClient,
                            EndPointFQID = MessageCommunicationManager.EndPointFQID
                        },
                        Entry = Command.Serialize(diagnosticsEvents)

                    };

                    // When communication is missing or disconnected, the method logs and returns
                    // before starting the timer or logging a successful send.
                    if(_messageCommunication != null && _messageCommunication.IsConnected)
                    {
                        _messageCommunication.TransmitMessage(new Message(Command.MessageIdSelviRioManagementClientTestEvents, milestoneCommand), null, null, null);
                        // Started after transmitting; an IsTest alarm or a failure reply within 10
                        // seconds stops it.
                        _checkTestAlarmTimer.Start();
                    }
                    else
                    {
                        Logger.Log($"Unable to send message: communications not connected.");
                        return;
                    }

                    Logger.Log($"Message sent to service: {diagnosticsEvents.GetType()}.");
                }
                catch(Exception ex)
                {
                    Logger.Log($"Unable to send message: {ex}.", true);
                }
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices follow the order of tabControl.Controls.Add in InitializeComponent: 0
            // settings, 1 zones, 2 rules, 3 import/export, 4 diagnostics. The pages' TabIndex
            // values play no part in this.
            if(tabControl.SelectedIndex == 0)
            {
                ucSettings.SetUI();
            }
            else if(tabControl.SelectedIndex == 1)
            {
                ucZoneMappings.SetUI();
            }
            else if(tabControl.SelectedIndex == 2)
            {
                ucRules.SetUI();
            }
            else if(tabControl.SelectedIndex == 3)
            {
                // The references are handed over each time the tab opens, because
                // UpdateUserControlFromItem replaces selviRioSettings and selviRioItem for every
                // item.
                ucImportExport.SetMainUC(this);
                ucImportExport.SetUI();
                ucImportExport.SetSelviRioSettings(selviRioSettings);
                ucImportExport.SetItem(selviRioItem);
                ucImportExport.SetUCZoneMappings(ucZoneMappings);
            }
            else if (tabControl.SelectedIndex == 4)
            {
                ucDiagnostic.SetUI();

                try
                {
                    // Resets the diagnostic control's sent flag before the list refresh each time
                    // the tab is shown.
                    ucDiagnostic.sentTestEvent = false;
                    ucDiagnostic.Invoke(new Action(ucDiagnostic.RefreshListView));
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }
        }

        /// <summary>
        /// Walks the child controls first, then assigns each control a new Font with the same
        /// family, size and style; an explicitly set Font stops the control from inheriting its
        /// parent's font.
        /// </summary>
        private void ForceNonAmbientFontRecursive(Control.ControlCollection ctrls)
        {
            foreach (Control c in ctrls)
            {
                if (c.Controls != null)
                {
                    this.ForceNonAmbientFontRecursive(c.Controls);
                }

                if (c != null)
                {
                    string fontName = c.Font.FontFamily.Name;
                    FontStyle currentStyle = c.Font.Style;
                    c.Font = new Font(fontName, c.Font.Size, currentStyle);
                }
            }
        }

        internal void StopMilestoneCommunications()
        {
            // Each stored token is unregistered before communication for the master site is
            // stopped.
            messageRegistrationObjects.ForEach(x => _messageCommunication.UnRegisterCommunicationFilter(x));
            MessageCommunicationManager.Stop(EnvironmentManager.Instance.MasterSite.ServerId);
        }

        public void Close()
        {
            try
            {
                StopMilestoneCommunications();

                if (ucZoneMappings != null)
                {
                    ucZoneMappings.ZoneMappingsChanged -= UcZoneMappings_ZoneMappingsChanged;
                }

                // The settings tab runs its own communication, started in the Load handler, so it
                // is stopped separately.
                ucSettings?.StopMilestoneCommunications();
                ucDiagnostic?.alarmClient?.CloseClient();

                if(_checkTestAlarmTimer != null)
                {
                    _checkTestAlarmTimer.Stop();
                    _checkTestAlarmTimer.Dispose();
                    // Set to null so that a later Close call skips the timer.
                    _checkTestAlarmTimer = null;
                }
                Logger.Log("SelviRio Server page closed.");
            }
            catch (Exception ex)
            {
                Logger.Log("Error in SelviRioServerUserControl Close(): " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private UCSettings ucSettings;
        private UCRules ucRules;
        private UCDiagnostic ucDiagnostic;
        private TabControl tabControl;
        private TabPage TBP_Settings;
        private TabPage TBP_Zones;
        private TabPage TBP_Rules;
        private TabPage TBP_Diagnostic;
        private UCZoneMappings ucZoneMappings;
        private TabPage TBP_ImportExport;
        private UCImportExport ucImportExport;

        /// <summary>
        /// Builds a tab control that fills this control, with five pages that each host one docked
        /// child control. The order of Controls.Add fixes the SelectedIndex values that
        /// tabControl_SelectedIndexChanged relies on. It also wires the Load and
        /// SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.TBP_Settings = new System.Windows.Forms.TabPage();
            this.ucSettings = new SelviRio.Plugins.Admin.UCSettings();
            this.TBP_Zones = new System.Windows.Forms.TabPage();
            this.ucZoneMappings = new SelviRio.Plugins.Admin.UCZoneMappings();
            this.TBP_Rules = new System.Windows.Forms.TabPage();
            this.ucRules = new SelviRio.Plugins.Admin.UCRules();
            this.TBP_ImportExport = new System.Windows.Forms.TabPage();
            this.ucImportExport = new SelviRio.Plugins.Admin.UCImportExport();
            this.TBP_Diagnostic = new System.Windows.Forms.TabPage();
            this.ucDiagnostic = new SelviRio.Plugins.Admin.UCDiagnostic();
            this.tabControl.SuspendLayout();
            this.TBP_Settings.SuspendLayout();
            this.TBP_Zones.SuspendLayout();
            this.TBP_Rules.SuspendLayout();
            this.TBP_ImportExport.SuspendLayout();
            this.TBP_Diagnostic.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.TBP_Settings);
            this.tabControl.Controls.Add(this.TBP_Zones);
            this.tabControl.Controls.Add(this.TBP_Rules);
            this.tabControl.Controls.Add(this.TBP_ImportExport);
            this.tabControl.Controls.Add(this.TBP_Diagnostic);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(50, 25);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1100, 700);
            this.tabControl.TabIndex = 62;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // TBP_Settings
            // 
            this.TBP_Settings.Controls.Add(this.ucSettings);
            this.TBP_Settings.Location = new System.Drawing.Point(4, 29);
            this.TBP_Settings.Name = "TBP_Settings";
            this.TBP_Settings.Size = new System.Drawing.Size(1092, 667);
            this.TBP_Settings.TabIndex = 1;
            this.TBP_Settings.Text = "Settings";
            this.TBP_Settings.UseVisualStyleBackColor = true;
            // 
            // ucSettings
            // 
            this.ucSettings.BackColor = System.Drawing.Color.White;
            this.ucSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSettings.Location = new System.Drawing.Point(0, 0);
            this.ucSettings.Margin = new System.Windows.Forms.Padding(0);
            this.ucSettings.Name = "ucSettings";
            this.ucSettings.ServerName = "SelviRio Server";
            this.ucSettings.Size = new System.Drawing.Size(1092, 667);
            this.ucSettings.TabIndex = 54;
            // 
            // TBP_Zones
            // 
            this.TBP_Zones.Controls.Add(this.ucZoneMappings);
            this.TBP_Zones.Location = new System.Drawing.Point(4, 29);
            this.TBP_Zones.Name = "TBP_Zones";
            this.TBP_Zones.Size = new System.Drawing.Size(1092, 667);
            this.TBP_Zones.TabIndex = 2;
            this.TBP_Zones.Text = "Zone mappings";
            this.TBP_Zones.UseVisualStyleBackColor = true;
            // 
            // ucZoneMappings
            // 
            this.ucZoneMappings.BackColor = System.Drawing.Color.White;
            this.ucZoneMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucZoneMappings.Location = new System.Drawing.Point(0, 0);
            this.ucZoneMappings.Margin = new System.Windows.Forms.Padding(0);
            this.ucZoneMappings.Name = "ucZoneMappings";
            this.ucZoneMappings.Size = new System.Drawing.Size(1092, 667);
            this.ucZoneMappings.TabIndex = 0;
            // 
            // TBP_Rules
            // 
            this.TBP_Rules.Controls.Add(this.ucRules);
            this.TBP_Rules.Location = new System.Drawing.Point(4, 29);
            this.TBP_Rules.Name = "TBP_Rules";
            this.TBP_Rules.Size = new System.Drawing.Size(1092, 667);
            this.TBP_Rules.TabIndex = 3;
            this.TBP_Rules.Text = "Event mappings";
            this.TBP_Rules.UseVisualStyleBackColor = true;
            // 
            // ucRules
            // 
            this.ucRules.BackColor = System.Drawing.Color.White;
            this.ucRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRules.Location = new System.Drawing.Point(0, 0);
            this.ucRules.Margin = new System.Windows.Forms.Padding(0);
            this.ucRules.Name = "ucRules";
            this.ucRules.Size = new System.Drawing.Size(1092, 667);
            this.ucRules.TabIndex = 57;
            // 
            // TBP_ImportExport
            // 
            this.TBP_ImportExport.Controls.Add(this.ucImportExport);
            this.TBP_ImportExport.Location = new System.Drawing.Point(4, 29);
            this.TBP_ImportExport.Name = "TBP_ImportExport";
            this.TBP_ImportExport.Size = new System.Drawing.Size(1092, 667);
            this.TBP_ImportExport.TabIndex = 5;
            this.TBP_ImportExport.Text = "Export and Import";
            this.TBP_ImportExport.UseVisualStyleBackColor = true;
            // 
            // ucImportExport
            // 
            this.ucImportExport.BackColor = System.Drawing.Color.White;
            this.ucImportExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucImportExport.Location = new System.Drawing.Point(0, 0);
            this.ucImportExport.Margin = new System.Windows.Forms.Padding(0);
            this.ucImportExport.Name = "ucImportExport";
            this.ucImportExport.Size = new System.Drawing.Size(1092, 667);
            this.ucImportExport.TabIndex = 0;
            // 
            // TBP_Diagnostic
            // 
            this.TBP_Diagnostic.Controls.Add(this.ucDiagnostic);
            this.TBP_Diagnostic.Location = new System.Drawing.Point(4, 29);
            this.TBP_Diagnostic.Name = "TBP_Diagnostic";
            this.TBP_Diagnostic.Size = new System.Drawing.Size(1092, 667);
            this.TBP_Diagnostic.TabIndex = 4;
            this.TBP_Diagnostic.Text = "Diagnostics";
            this.TBP_Diagnostic.UseVisualStyleBackColor = true;
            // 
            // ucDiagnostic
            // 
            this.ucDiagnostic.BackColor = System.Drawing.Color.White;
            this.ucDiagnostic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDiagnostic.Location = new System.Drawing.Point(0, 0);
            this.ucDiagnostic.Margin = new System.Windows.Forms.Padding(0);
            this.ucDiagnostic.Name = "ucDiagnostic";
            this.ucDiagnostic.Size = new System.Drawing.Size(1092, 667);
            this.ucDiagnostic.TabIndex = 60;
            // 
            // SelviRioServerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SelviRioServerUserControl";
            this.Size = new System.Drawing.Size(1100, 700);
            this.Load += new System.EventHandler(this.SelviRioServerUserControl_Load);
            this.tabControl.ResumeLayout(false);
            this.TBP_Settings.ResumeLayout(false);
            this.TBP_Zones.ResumeLayout(false);
            this.TBP_Rules.ResumeLayout(false);
            this.TBP_ImportExport.ResumeLayout(false);
            this.TBP_Diagnostic.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

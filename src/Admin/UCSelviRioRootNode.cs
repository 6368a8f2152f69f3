/*
 * Shows the integration service's status, edits three queue and log option values, and lists the
 * configured servers with a button that refreshes the names stored in their mappings. On Load it
 * starts message communication for the master site, registers a filter for service-info messages
 * and starts a 2 s watchdog timer; each message resets the watchdog counter and updates the labels
 * and server rows. SetUI then combines item configurations with local credentials into
 * allAeroSettings, loads the option values and builds the list, while the startup flag stops the
 * ValueChanged handlers from saving. The update button fetches zones, assets and event specs for
 * the selected server, renames mapping entries whose id matches but whose name differs, shows a
 * report and saves the item if anything changed.
 */
using SelviRio.Common;
using SelviRio.Common.Comms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using System.Xml.Serialization;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Messaging;
using ContentAlignment = System.Drawing.ContentAlignment;
using Timer = System.Timers.Timer;
using Message = VideoOS.Platform.Messaging.Message;

namespace SelviRio.Plugins.Admin
{
    public partial class UCSelviRioRootNode : ItemNodeUserControl
    {
        /// <summary>
        /// Stays true until SetUI ends, so loading stored values into the numeric controls does not
        /// call SetIntegrationSettings, which would save them again and show a message box. It is
        /// cleared even when SetUI throws.
        /// </summary>
        private bool startup = true;

        /// <summary>
        /// Consecutive watchdog ticks without a service-info message.
        /// HandleSelviRioIntegrationServiceInfo sets it back to 0.
        /// </summary>
        private int connectionCheckRetryNumber;
        /// <summary>
        /// Started only when StartMilestoneCommunications obtains a MessageCommunication.
        /// StopMilestoneCommunications stops and disposes it.
        /// </summary>
        private Timer checkServiceTimer = new Timer();
        private MessageCommunication _messageCommunication;

        /// <summary>
        /// Handles returned by RegisterCommunicationFilter, kept so StopMilestoneCommunications can
        /// unregister each one.
        /// </summary>
        private readonly List<object> communicationFilterObjects = new List<object>();

        /// <summary>
        /// One entry per configured server. The click handler finds an entry by its AeroIP and
        /// renames the mapping entries inside it in place.
        /// </summary>
        private List<SelviRioSettings> allAeroSettings = new List<SelviRioSettings>();
        /// <summary>
        /// Searched by FQID.ObjectId against a row's Tag to find the item whose configuration is
        /// saved.
        /// </summary>
        private readonly List<SelviRioItem> allSelviRioItems = new List<SelviRioItem>();

        /// <summary>
        /// Last list fetched by GetAssetsAsync, and the source GetAssetCategories reads.
        /// </summary>
        private List<SelviRioAssetDto> allAssets = new List<SelviRioAssetDto>();
        /// <summary>
        /// Rebuilt on each asset fetch, and matched against asset-category conditions in
        /// UpdateEventMappings.
        /// </summary>
        private List<SelviRioAssetCategory> allAssetCategories = new List<SelviRioAssetCategory>();

        internal event EventHandler SettingsChanged;

        public UCSelviRioRootNode()
        {
            InitializeComponent();
            // Communication and UI setup wait for Load, and the timer's SynchronizingObject is
            // this control.
            Load += UCSelviRioRootNode_Load;
        }

        private void UCSelviRioRootNode_Load(object sender, EventArgs e)
        {
            // Communication starts first, so an early service-info message finds no rows yet, and
            // its label values are then overwritten by SetUI and SetLanguage.
            StartMilestoneCommunications();
            SetUI();
        }

        /// <summary>
        /// Returns an empty list when the credentials file does not exist. The file holds a
        /// serialized List&lt;SelviRioCredentials&gt;, and a malformed file throws to the caller.
        /// </summary>
        private List<SelviRioCredentials> GetCredentials()
        {
            var selviRioCredentialsList = new List<SelviRioCredentials>();
            var fileName = "SelviRioCredentials.xml";
            // The file is read from Utils.AppDataFolder, so each machine has its own credentials.
            var credentialsFilePath = Path.Combine(Utils.AppDataFolder, fileName);

            if (!File.Exists(credentialsFilePath))
            {
                return selviRioCredentialsList;
            }

            var serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));

            using (var sr = new StreamReader(credentialsFilePath))
            {
                // The file's root must match the XmlSerializer output for
                // List<SelviRioCredentials>.
                selviRioCredentialsList = (List<SelviRioCredentials>)serializer.Deserialize(sr);
            }

            return selviRioCredentialsList;
        }

        private void StartMilestoneCommunications()
        {
            MessageCommunicationManager.Start(EnvironmentManager.Instance.MasterSite.ServerId);
            // Start is called before Get for the same master-site server id.
            _messageCommunication = MessageCommunicationManager.Get(EnvironmentManager.Instance.MasterSite.ServerId);

            // With no communication object, no filter is registered and the timer never starts, so
            // the health label keeps its connecting text.
            if (_messageCommunication == null)
            {
                Logger.Log("Message Communications not started", true);
                return;
            }

            // The id filter lets only service-info messages reach the handler.
            communicationFilterObjects.AddRange(new[]
            {
                _messageCommunication.RegisterCommunicationFilter(HandleSelviRioIntegrationServiceInfo, new CommunicationIdFilter(Command.MessageIdSelviRioIntegrationServiceInfo)),
            });

            checkServiceTimer.Interval = 2000;
            checkServiceTimer.AutoReset = true;
            // Setting SynchronizingObject to this control marshals Elapsed onto the UI thread, so
            // the handler can change labels and list rows directly.
            checkServiceTimer.SynchronizingObject = this;
            checkServiceTimer.Elapsed += checkServiceTimer_Elapsed;
            checkServiceTimer.Start();

        }

        /// <summary>
        /// Watchdog for the service heartbeat. It fires every 2 s on the UI thread, because
        /// SynchronizingObject is this control. Each tick without a service-info message increments
        /// the counter. Once the counter reaches 3, roughly 6 s of silence, the service label and
        /// every server row are marked offline. HandleSelviRioIntegrationServiceInfo resets the
        /// counter to 0.
        /// </summary>
        private void checkServiceTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping at entry and starting again in finally stops ticks from overlapping,
                // and it restarts the timer even after an exception.
                checkServiceTimer.Stop();

                // After a message the counter is 0. Ticks that see 0, 1 and 2 only increment it.
                // The first tick that sees 3 marks everything offline, and the count stays at 3,
                // so each later tick marks offline again until a message arrives.
                if (connectionCheckRetryNumber >= 3)
                {
                    Lbl_HealthState.Text = Properties.LangUCGlobal.HealthState_Offline;
                    Lbl_HealthState.ForeColor = Color.Red;

                    foreach (ListViewItem item in LW_ServerList.Items)
                    {
                        // Index 2 is the status column that BuildListView creates. This text has
                        // no symbol prefix, unlike the handler's own offline text.
                        item.SubItems[2].Text = Properties.LangUCGlobal.HealthState_Offline;
                        item.SubItems[2].ForeColor = Color.Red;
                    }
                }
                else
                {
                    connectionCheckRetryNumber++;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            finally
            {
                checkServiceTimer?.Start();
            }
        }

        private void StopMilestoneCommunications()
        {
            communicationFilterObjects.ForEach(obj =>
            {
                _messageCommunication.UnRegisterCommunicationFilter(obj);
            });

            MessageCommunicationManager.Stop(EnvironmentManager.Instance.MasterSite.ServerId);

            if (checkServiceTimer != null)
            {
                checkServiceTimer.Stop();
                checkServiceTimer.Dispose();
            }
        }

        private object HandleSelviRioIntegrationServiceInfo(Message message, FQID destination, FQID sender)
        {
            try
            {
                // The reset comes before any parsing, so any message with this id counts as a
                // heartbeat, even one from another source or one that fails to deserialize.
                connectionCheckRetryNumber = 0;

                // If Data is not a MilestoneCommand, command is null and the next line throws into
                // the catch, which only logs.
                var command = message.Data as MilestoneCommand;

                // Only messages from the integration service source are parsed.
                if (command.Source.IdentityName == Command.SourceIdIntegrationService)
                {
                    if (Command.Deserialize(command.Entry, typeof(IntegrationServiceInfoCommand)) is IntegrationServiceInfoCommand integrationServiceInfo)
                    {
                        // The secure port is shown when UseAPISecure is set, otherwise the plain
                        // port.
                        Lbl_PortValue.Text = integrationServiceInfo.UseAPISecure ? integrationServiceInfo.APIPortSecure.ToString() : integrationServiceInfo.APIPort.ToString();
                        Lbl_HostnameValue.Text = integrationServiceInfo.Hostname.ToString();
                        Lbl_HealthState.Text = integrationServiceInfo.IsOnline ? $"{'\u2714'} {Properties.LangUCGlobal.HealthState_Running}" : $"{'\u2718'} {Properties.LangUCGlobal.HealthState_Offline}";
                        Lbl_HealthState.ForeColor = integrationServiceInfo.IsOnline ? Color.Green : Color.Red;

                        // Only CertificateStatus.Exist counts as valid. Every other status shows
                        // the missing text.
                        if (integrationServiceInfo.CertificateStatus == CertificateStatus.Exist)
                        {
                            Lbl_CertificateState.Text = $"{'\u2714'} {Properties.LangUCGlobal.CertificateState_Valid}";
                            Lbl_CertificateState.ForeColor = Color.Green;
                        }
                        else
                        {
                            Lbl_CertificateState.Text = $"{'\u2718'} {Properties.LangUCGlobal.CertificateState_Missing}";
                            Lbl_CertificateState.ForeColor = Color.Red;
                        }

                        // Each reported server is matched by BaseAddress against the address
                        // column. Rows not named in the message keep their previous status.
                        foreach (var selviRioInfo in integrationServiceInfo.SelviRioInfos)
                        {
                            UpdateConnectionStatusOnServersListView(selviRioInfo.BaseAddress, selviRioInfo.IsOnline);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log("Service Info message error:" + exception.Message);
            }

            return null;
        }

        private void SetUI()
        {
            try
            {
                SetLanguage();
                // The designer leaves the button disabled, so it starts in the disabled colors.
                SetButtonColors(btnUpdateMappings);

                // Clears the designer placeholder text until the first service-info message fills
                // it.
                Lbl_PortValue.Text = string.Empty;
                Lbl_HostnameValue.Text = string.Empty;

                //Sets settings table
                allAeroSettings = GetAllSelviRioSettings();

                // A missing node leaves the control at its designer value. A stored value above
                // Maximum (1000 for queue size, the default 100 for the other two) throws, and the
                // catch skips the remaining steps, including BuildListView.
                var queueRetentionNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition.SelviRioQueueRetentionPropertyID, false);
                var queueSizeNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition.SelviRioQueueSizePropertyID, false);
                var logRetentionNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition.SelviRioLogRetentionPropertyID, false);

                if (queueRetentionNode != null)
                {
                    // decimal.Parse uses the current culture, and non-numeric text throws into the
                    // catch below.
                    NUD_QueueRetention.Value = decimal.Parse(GetInnerText(queueRetentionNode).Value);
                }

                if (queueSizeNode != null)
                {
                    NUD_QueueSize.Value = decimal.Parse(GetInnerText(queueSizeNode).Value);
                }

                if (logRetentionNode != null)
                {
                    NUD_LogRetention.Value = decimal.Parse(GetInnerText(logRetentionNode).Value);
                }

                // Enable ownerdrawn
                LW_ServerList.OwnerDraw = true;

                // Rows take their height from the image list, which makes each row 35 px tall.
                SetHeight(LW_ServerList, 35);

                BuildListView();

                Dock = DockStyle.Fill;
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            // Handlers may save from here on, even if setup failed part way.
            startup = false;
        }

        private void SetLanguage()
        {
            Lbl_IntegrationService.Text = Properties.LangUCGlobal.UCRoot_Lbl_IntegrationService;
            Lbl_Hostname.Text = Properties.LangUCGlobal.UCRoot_Lbl_Hostname;
            Lbl_Port.Text = Properties.LangUCGlobal.UCRoot_Lbl_Port;
            Lbl_ServiceHealth.Text = Properties.LangUCGlobal.UCRoot_Lbl_ServiceHealth;
            Lbl_Certificate.Text = Properties.LangUCGlobal.UCRoot_Lbl_Certificate;
            Lbl_QueueSettings.Text = Properties.LangUCGlobal.UCRoot_Lbl_QueueSettings;
            Lbl_LoggerSettings.Text = Properties.LangUCGlobal.UCRoot_Lbl_LoggerSettings;
            Lbl_RetentionPeriod.Text = Properties.LangUCGlobal.UCRoot_Lbl_RetentionPeriod;
            Lbl_QueueRetention.Text = Properties.LangUCGlobal.UCRoot_Lbl_QueueRetention;
            Lbl_QueueSize.Text = Properties.LangUCGlobal.UCRoot_Lbl_QueueSize;

            Lbl_Servers.Text = Properties.LangUCGlobal.UCRoot_Lbl_Servers;
            Col_Address.Text = Properties.LangUCGlobal.UCRoot_Col_Address;
            Col_Server.Text = Properties.LangUCGlobal.UCRoot_Col_Server;
            Col_Status.Text = Properties.LangUCGlobal.UCRoot_Col_Status;

            // These placeholder states stay until the first message or watchdog verdict.
            Lbl_CertificateState.Text = Properties.LangUCGlobal.CertificateState_Missing;
            Lbl_HealthState.Text = Properties.LangUCGlobal.UCRoot_Lbl_HealthState_Connecting;
            Lbl_HealthState.ForeColor = Color.Gray;

            btnUpdateMappings.Text = Properties.LangUCGlobal.UCRoot_UpdateMappings;

            toolTip.SetToolTip(btnUpdateMappings, Properties.LangUCGlobal.UCRoot_UpdateMappingsTooltip);
        }

        /// <summary>
        /// Builds one row per configured server. The columns are name, address (AeroIP), status and
        /// last updated, and other code uses the indexes 1, 2 and 3 directly. The Tag holds the
        /// item id, which the update-mappings handler uses to find the SelviRioItem to save.
        /// </summary>
        private void BuildListView()
        {
            // create the listview
            LW_ServerList.Items.Clear();

            // Rows are ordered by String.Compare on column 0, the server name.
            LW_ServerList.ListViewItemSorter = new ListViewItemComparer(0);

            // now get some items in the view
            foreach (var setting in allAeroSettings)
            {
                // UseItemStyleForSubItems must be false, or the per-cell ForeColor set for status
                // would be ignored. Tag holds the item id that the click handler casts to Guid.
                var listViewItem = new ListViewItem(setting.ItemName) { UseItemStyleForSubItems = false, Tag = setting.ItemId };

                var subItemAddress = new ListViewItem.ListViewSubItem(listViewItem, setting.AeroIP);
                listViewItem.SubItems.Add(subItemAddress);

                var subItemStatus = new ListViewItem.ListViewSubItem(listViewItem, Properties.LangUCGlobal.HealthState_Offline)
                {
                    ForeColor = Color.Gray
                };
                listViewItem.SubItems.Add(subItemStatus);

                // A null LastUpdatedUtc gives an empty cell. Otherwise the time is shown in local
                // time in the current culture's format.
                var subItemLastUpdated = new ListViewItem.ListViewSubItem(listViewItem, setting.LastUpdatedUtc?.ToLocalTime().ToString());
                listViewItem.SubItems.Add(subItemLastUpdated);

                LW_ServerList.Items.Add(listViewItem);
            }
        }

        private void UpdateConnectionStatusOnServersListView(string serverIP, bool isOnline)
        {
            foreach (ListViewItem item in LW_ServerList.Items)
            {
                var statusSubItem = item.SubItems[2];
                // Only the first row whose address matches is updated, because of the break. If
                // two servers share an address, the second keeps its old status.
                if (item.SubItems[1] != null && item.SubItems[1].Text == serverIP && statusSubItem != null)
                {
                    statusSubItem.Text = isOnline ? Properties.LangUCGlobal.HealthState_Running : Properties.LangUCGlobal.HealthState_Offline;
                    statusSubItem.ForeColor = isOnline ? Color.Green : Color.Red;
                    break;
                }
            }
        }

        private void LW_ServerList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Only the header is custom drawn. A selected state uses the Hot header style.
            var isSelected = e.State == ListViewItemStates.Selected;
            var style = isSelected
            ? VisualStyleElement.Header.Item.Hot
            : VisualStyleElement.Header.Item.Normal;

            var renderer = new VisualStyleRenderer(style);

            var bounds = e.Bounds;
            // The background is shifted 1 px right, and the text is inset by 2 px on each side.
            bounds.X += 1;
            renderer.DrawBackground(e.Graphics, bounds);

            bounds.Inflate(-2, 0);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, bounds, e.ForeColor, flags);
        }

        /// <summary>
        /// With OwnerDraw on, rows and cells are drawn only when they opt into default drawing, as
        /// these handlers do.
        /// </summary>
        private void LW_ServerList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }
        private void LW_ServerList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void AdjustLWLastColumn(object sender, EventArgs e)
        {
            // A width of -2 makes the last column fill the space left after a resize.
            LW_ServerList.Columns[LW_ServerList.Columns.Count - 1].Width = -2;
        }

        private void SetHeight(ListView listView, int height)
        {
            // The 1 px wide image exists only to set the row height.
            var imgList = new ImageList();
            imgList.ImageSize = new Size(1, height);
            listView.SmallImageList = imgList;
        }

        private void btnUpdate_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColors((Button)sender);
        }

        private void SetButtonColors(Button button)
        {
            button.ForeColor = Color.White;
            // The enabled colors match the designer's blue. Disabled buttons use
            // SystemColors.ActiveCaption for both back and border.
            button.BackColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
        }

        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            // Clearing Text keeps the button's own painting from drawing a label, so only the text
            // drawn below shows. WordBreak lets a long localized label wrap.
            button.Text = null;

            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;

            TextRenderer.DrawText(
                graphics,
                text,
                button.Font,
                rectangle,
                button.ForeColor,
                flags);
        }

        private void btnUpdate_Paint(object sender, PaintEventArgs e)
        {
            // The text comes from resources, because the button's Text has already been cleared.
            // The tooltip still carries the localized hint.
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, Properties.LangUCGlobal.UCRoot_UpdateMappings);
        }

        /// <summary>
        /// Loads every plugin item from the Management Server and combines each with its
        /// credentials from the local XML file, matched by item ObjectId. A missing credential is
        /// only logged, and that server is still listed. Each item is also added to
        /// allSelviRioItems, which is later used to save the last-updated time.
        /// </summary>
        private List<SelviRioSettings> GetAllSelviRioSettings()
        {
            var selviRioSettingList = new List<SelviRioSettings>();

            try
            {
                // The settings list is built fresh each time, but allSelviRioItems is only added
                // to.
                var itemConfigs = Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind);

                if (itemConfigs.Count == 0)
                {
                    Logger.Log("No SelviRio settings found on the Management Server or Management Server is offline.");
                    return selviRioSettingList;
                }

                var selviRioCredentials = GetCredentials();

                foreach (var itemconfig in itemConfigs)
                {
                    SelviRioItem selviRioItem = new SelviRioItem(itemconfig);

                    allSelviRioItems.Add(selviRioItem);

                    SelviRioSettings selviRioSettings = selviRioItem.GetSelviRioSettings();
                    // Credentials match on the item's ObjectId. If several records share an id,
                    // the first one wins.
                    SelviRioCredentials itemCredentials = selviRioCredentials.FirstOrDefault(credentials => credentials.ItemId == selviRioItem.FQID.ObjectId);

                    if (itemCredentials != null)
                    {
                        selviRioSettings.AeroUsername = itemCredentials.AeroUsername;
                        // The stored password is decrypted before it goes into the settings used
                        // by the HTTP clients.
                        selviRioSettings.AeroPassword = EncryptionUtils.DecryptString(itemCredentials.AeroPassword);
                    }
                    else
                    {
                        Logger.Log($"Credentials were not found for SelviRio server {selviRioSettings.AeroIP}.");
                    }

                    selviRioSettingList.Add(selviRioSettings);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return selviRioSettingList;
        }

        /// <summary>
        /// The element is made the root of a new document, so it has an owner document. For
        /// example, ToXml("QueueSize", "250") gives &lt;QueueSize&gt;250&lt;/QueueSize&gt;.
        /// </summary>
        private XmlElement ToXml(string key, string value)
        {
            XmlDocument document = new XmlDocument();
            XmlElement settingsNode = document.CreateElement(key);
            settingsNode.InnerText = value;
            document.AppendChild(settingsNode);
            return settingsNode;
        }

        /// <summary>
        /// A null node gives a default pair whose Value is null, which decimal.Parse rejects. SetUI
        /// checks for null before calling.
        /// </summary>
        private KeyValuePair<string, string> GetInnerText(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                return new KeyValuePair<string, string>(xmlNode.Name, xmlNode.InnerText);
            }

            return new KeyValuePair<string, string>();
        }

        /// <summary>
        /// Runs on every value change after startup, so one arrow click saves all three values,
        /// writes an audit entry and shows a message.
        /// </summary>
        private void SetIntegrationSettings()
        {
            // IntegrationSettings Queue and Logs settings
            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition.SelviRioQueueRetentionPropertyID, false, ToXml("QueueRetention", NUD_QueueRetention.Value.ToString()));
            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition.SelviRioQueueSizePropertyID, false, ToXml("QueueSize", NUD_QueueSize.Value.ToString()));
            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition.SelviRioLogRetentionPropertyID, false, ToXml("LogRetention", NUD_LogRetention.Value.ToString()));

            // An audit failure is only logged and does not stop the confirmation message.
            try
            {
                Logger.Log("Logging to Audit");
                LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.SelviRio_AdminUpdatedSettings);
            }
            catch (Exception exc)
            {
                Logger.Log("Error while saving to Audit: " + exc.Message);
            }

            // The watchdog sets the plain offline text and the message handler prefixes it with a
            // symbol, so the end of the text is compared.
            if (Lbl_HealthState.Text.EndsWith(Properties.LangUCGlobal.HealthState_Offline))
            {
                // BeginInvoke posts the message box, so it opens after the ValueChanged handler
                // has returned.
                BeginInvoke((Action)(() => MessageBox.Show(Properties.LangUCGlobal.UCRoot_MessageSaveSettingsOffline)));
            }
            else
            {
                BeginInvoke((Action)(() => MessageBox.Show(Properties.LangUCGlobal.UCRoot_MessageSaveSettings)));
            }
        }

        private void NUD_QueueSize_ValueChanged(object sender, EventArgs e)
        {
            // Suppresses saving while SetUI loads stored values.
            if (startup) return;
            SetIntegrationSettings();
        }

        private void NUD_QueueRetention_ValueChanged(object sender, EventArgs e)
        {
            if (startup) return;
            SetIntegrationSettings();
        }

        private void NUD_LogRetention_ValueChanged(object sender, EventArgs e)
        {
            if (startup) return;
            SetIntegrationSettings();
        }

        public override void Close()
        {
            // Filters are unregistered and the timer disposed before the base control closes.
            StopMilestoneCommunications();
            base.Close();
        }

        public class ListViewItemComparer : IComparer
        {
            private int col;
            public ListViewItemComparer()
            {
                col = 0;
            }

            public ListViewItemComparer(int column)
            {
                col = column;
            }

            /// <summary>
            /// String.Compare here is culture-aware and case-sensitive. Both arguments must be
            /// ListViewItems that have the column.
            /// </summary>
            public int Compare(object x, object y)
            {
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y)
                    .SubItems[col].Text);
            }
        }

        /// <summary>
        /// The zone and event updates run one after the other, and the button stays disabled with a
        /// wait cursor until the report is closed.
        /// </summary>
        private async void btnUpdateMappings_Click(object sender, EventArgs e)
        {
            // The button is enabled only with a selection, but this also guards a click that
            // arrives after the selection is cleared.
            if (LW_ServerList.SelectedItems.Count == 0)
            {
                return;
            }

            var selectedListViewItem = LW_ServerList.SelectedItems[0];
            var selectedSelviRioIp = selectedListViewItem.SubItems[1].Text;
            // The settings are found by the address text. The first entry with that AeroIP is
            // used.
            var selectedSettings = allAeroSettings.FirstOrDefault(settings => settings.AeroIP == selectedSelviRioIp);

            btnUpdateMappings.Enabled = false;
            UseWaitCursor = true;

            // Both updates rename entries inside selectedSettings in place, and each one fetches
            // the zones again.
            var updateZoneMappingsResult = await UpdateZoneMappings(selectedSettings);
            var updateEventMappingsResult = await UpdateEventMappings(selectedSettings);

            UseWaitCursor = false;

            //show result window
            var reportForm = new ReportForm(new[] { updateZoneMappingsResult, updateEventMappingsResult });
            reportForm.ShowDialog();
            reportForm.Dispose();

            // The button is re-enabled after the dialog closes, whatever the current selection.
            btnUpdateMappings.Enabled = true;

            // The item is saved only when either result reports an update. The cell is updated
            // before the save, and a failed save is only logged.
            if (updateZoneMappingsResult.Updated || updateEventMappingsResult.Updated)
            {
                try
                {
                    selectedSettings.LastUpdatedUtc = DateTime.UtcNow;
                    selectedListViewItem.SubItems[3].Text = selectedSettings.LastUpdatedUtc?.ToLocalTime().ToString();

                    // The row's Tag Guid is matched against each item's ObjectId to find the
                    // configuration to write back.
                    var selviRioItem = allSelviRioItems.FirstOrDefault(item => item.FQID.ObjectId == (Guid)selectedListViewItem.Tag);
                    selviRioItem.SetSelviRioSettings(selectedSettings);
                    selviRioItem.SaveConfig();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }
        }

        private async Task<UpdateNamesResult> UpdateZoneMappings(SelviRioSettings selviRioSettings)
        {
            var allMapZones = await GetZonesAsync(selviRioSettings);

            // Zones from all maps are flattened with their nested children. The first zone with a
            // matching id gives the new name.
            var allFlatZones = FlattenZones(allMapZones.SelectMany(kvp => kvp.Value)).ToList();

            var updateNamesResult = UpdateNamesResult.NoUpdate;

            foreach (var zoneMapping in selviRioSettings.ZoneMappings)
            {
                var zone = allFlatZones.FirstOrDefault(z => z.Id == zoneMapping.ZoneId);

                // Mappings whose zone id is no longer returned keep their old name.
                if (zone != null && zoneMapping.ZoneName != zone.Name)
                {
                    updateNamesResult.AddMessage("SelviRio Zone", zoneMapping.ZoneName, zone.Name);
                    zoneMapping.ZoneName = zone.Name;
                }
            }

            return updateNamesResult;
        }

        private async Task<List<SelviRioAssetDto>> GetAssetsAsync(SelviRioSettings selviRioSettings)
        {
            var allAssets = new List<SelviRioAssetDto>();
            // Clearing first means that when no client exists, or the fetch fails, no stale
            // categories are matched.
            allAssetCategories.Clear();

            var aeroHttpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(selviRioSettings);

            if (aeroHttpClient == null)
            {
                return allAssets;
            }

            try
            {
                allAssets = await aeroHttpClient.GetAllAssets();
                // The local list shadows the field. The field receives the fetched list, or an
                // empty one when the fetch returns null.
                this.allAssets = allAssets ?? new List<SelviRioAssetDto>();

                GetAssetCategories();
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }

            return allAssets;
        }

        private void GetAssetCategories()
        {
            allAssetCategories.Clear();

            // One category is added per asset that has a primary category. For example, three
            // assets in category 5 give three identical entries, and matching uses the first.
            allAssetCategories.AddRange(allAssets.Where(asset => asset?.primaryCategory != null).Select(asset => new SelviRioAssetCategory
            {
                id = asset.primaryCategory.id,
                name = asset.primaryCategory.name
            }));
        }

        private async Task<List<SelviRioEventSpecDto>> GetEventsAsync(SelviRioSettings selviRioSettings)
        {
            var allEvents = new List<SelviRioEventSpecDto>();

            var aeroHttpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(selviRioSettings);

            if (aeroHttpClient == null)
            {
                return allEvents;
            }

            try
            {
                // On failure the exception is logged and the empty list is returned, so no event
                // names are changed.
                allEvents = await aeroHttpClient.GetAllEventSpecs();
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }

            return allEvents;
        }

        /// <summary>
        /// Assets must be fetched before the category loop, because GetAssetsAsync rebuilds
        /// allAssetCategories. Rules without Conditions, and condition types that are absent, are
        /// skipped.
        /// </summary>
        private async Task<UpdateNamesResult> UpdateEventMappings(SelviRioSettings selviRioSettings)
        {
            //Zones
            var allMapZones = await GetZonesAsync(selviRioSettings);

            var allZonesAndLeafZones = FlattenZones(allMapZones.SelectMany(kvp => kvp.Value)).ToList();

            var result = UpdateNamesResult.NoUpdate;

            //SelviRio Assets
            var fetchedAssets = await GetAssetsAsync(selviRioSettings);

            //SelviRio Events
            var allEvents = await GetEventsAsync(selviRioSettings);

            //Event Mappings
            foreach (var eventMappingRule in selviRioSettings.EventMappingRules)
            {
                if (eventMappingRule.Conditions is null)
                {
                    continue;
                }

                //SelviRio Event names
                if (eventMappingRule.Conditions.EventNamesCondition != null)
                {
                    foreach (var eventMappingEvent in eventMappingRule.Conditions.EventNamesCondition.SelvirioEventNames)
                    {
                        var aeroEvent = allEvents.FirstOrDefault(aev => aev.Id == eventMappingEvent.Id);

                        if (aeroEvent != null && eventMappingEvent.Name != aeroEvent.Name)
                        {
                            result.AddMessage("SelviRio Event", eventMappingEvent.Name, aeroEvent.Name);
                            eventMappingEvent.Name = aeroEvent.Name;
                        }
                    }
                }

                // Zones
                if (eventMappingRule.Conditions.ZonesCondition != null)
                {
                    foreach (var eventMappingZone in eventMappingRule.Conditions.ZonesCondition.Zones)
                    {
                        var zone = allZonesAndLeafZones.FirstOrDefault(z => z.Id == eventMappingZone.Id);

                        if (zone != null && eventMappingZone.Name != zone.Name)
                        {
                            result.AddMessage("SelviRio Zone", eventMappingZone.Name, zone.Name);
                            eventMappingZone.Name = zone.Name;
                        }
                    }
                }

                //Assets
                if (eventMappingRule.Conditions.AssetsCondition != null)
                {
                    foreach (var eventMappingAsset in eventMappingRule.Conditions.AssetsCondition.Assets)
                    {
                        var asset = fetchedAssets.FirstOrDefault(a => a.Id == eventMappingAsset.Id);

                        if (asset != null && eventMappingAsset.Name != asset.Name)
                        {
                            result.AddMessage("SelviRio Asset", eventMappingAsset.Name, asset.Name);
                            eventMappingAsset.Name = asset.Name;
                        }
                    }
                }

                //Asset Categories
                if (eventMappingRule.Conditions.AssetCategoriesCondition != null)
                {
                    foreach (var eventMappingAssetCategory in eventMappingRule.Conditions.AssetCategoriesCondition.Categories)
                    {
                        var category = allAssetCategories.FirstOrDefault(ac => ac.id == eventMappingAssetCategory.Id);

                        if (category != null && eventMappingAssetCategory.Name != category.name)
                        {
                            result.AddMessage("SelviRio Asset Category", eventMappingAssetCategory.Name, category.name);
                            eventMappingAssetCategory.Name = category.name;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// One call lists the maps, then one call per map fetches its zones. The results are keyed
        /// by map id.
        /// </summary>
        private async Task<Dictionary<int, List<SelviRioZoneDto>>> GetZonesAsync(SelviRioSettings selviRioSettings)
        {
            var allZones = new Dictionary<int, List<SelviRioZoneDto>>();

            var aeroHttpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(selviRioSettings);

            if (aeroHttpClient == null)
            {
                return allZones;
            }

            var allMaps = await aeroHttpClient.GETFindAllMaps();

            if (allMaps == null)
            {
                return allZones;
            }

            try
            {
                foreach (var map in allMaps)
                {
                    var mapZones = await aeroHttpClient.GetZonesByMapId(map.id);
                    // A duplicate map id makes Add throw. The catch then returns the zones
                    // collected so far.
                    allZones.Add(map.id, mapZones);
                }

                return allZones;
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
                return allZones;
            }
        }

        private IEnumerable<SelviRioZoneDto> FlattenZones(IEnumerable<SelviRioZoneDto> zones)
        {
            // Each level comes before its children. For zones A (child B, whose child is C) and D,
            // this gives A, D, B, C. The sequence is lazy and is built again each time it is
            // enumerated.
            return zones.Concat(zones.SelectMany(z => FlattenZones(z.Children)));
        }

        private void LW_ServerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is selected after BuildListView, so the button stays disabled until a row is
            // chosen.
            btnUpdateMappings.Enabled = LW_ServerList.SelectedItems.Count > 0;
        }
    }
}

/*
 * Shows the zone mappings held in the settings object as a searchable, sortable list, and lets the
 * user add, edit or remove them through ZoneMappingForm. The constructor collects the ids of every
 * camera in the user-defined camera hierarchy, and the camera column counts only a mapping's
 * cameras found in that set. UpdateUserControlFromSettings must run before any button or search
 * handler, because they all work on the settings list it stores. On load, a map request goes to
 * the master site, and the response handler appends the returned maps to the list that is handed
 * to the form. Each add, edit or delete changes the settings list in place, refreshes the rows,
 * raises ZoneMappingsChanged and sends an audit message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common.Comms;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using System.Drawing;
using System.Threading.Tasks;
using SelviRio.Common;
using SelviRio.Plugins.Properties;
using Newtonsoft.Json;
using Message = VideoOS.Platform.Messaging.Message;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// The list is rebuilt from the settings list on each search, and each row's Tag holds the
    /// settings entry it shows.
    /// </summary>
    public class UCZoneMappings : UserControl
    {
        /// <summary>
        /// Null until the first map request; Dispose checks it to decide whether there is a filter
        /// to unregister and a communication to stop.
        /// </summary>
        private MessageCommunication messageCommunication;
        /// <summary>
        /// The handle returned when the response handler is registered, kept so Dispose can
        /// unregister that same handler.
        /// </summary>
        private object mapResponseFilter;
        /// <summary>
        /// The settings whose ZoneMappings list is shown and edited; null until
        /// UpdateUserControlFromSettings assigns it.
        /// </summary>
        private SelviRioSettings selviRioSettings;
        /// <summary>
        /// Only passed on to each ZoneMappingForm opened from this control.
        /// </summary>
        private SelviRioServerUserControl MainUC;

        private System.ComponentModel.IContainer components;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private TextBox txtSearchZoneMapping;
        private Label lblZoneMappingsTitle;
        private ListView lvZoneMappings;
        private ColumnHeader colZoneName;
        private ColumnHeader colMapName;
        private ColumnHeader colCameraCount;
        private PictureBox pictureBoxSearch;
        private Panel Pnl_ZoneMappings;

        /// <summary>
        /// Raised after an add, an edit or a delete has changed the settings list, and before the
        /// audit message is sent.
        /// </summary>
        public event EventHandler ZoneMappingsChanged;

        /// <summary>
        /// Filled by GetMapResponseHandler on the UI thread and passed to every ZoneMappingForm, so
        /// a form opened before the response arrives gets an empty or partial list.
        /// </summary>
        private List<VideoOS.Platform.Messaging.MapResponseDataInstance> maps = new List<VideoOS.Platform.Messaging.MapResponseDataInstance>();

        /// <summary>
        /// A predicate that accepts every mapping, used for the first build and when the search box
        /// is empty.
        /// </summary>
        private readonly Func<ZoneMapping, bool> takeAllFilter = (_) => true;
        /// <summary>
        /// Installed as the list view's sorter in SetUI; column clicks change its SortColumn and
        /// Order before sorting.
        /// </summary>
        private readonly ListViewColumnComparer listViewColumnComparer = new ListViewColumnComparer();
        private Dictionary<int, List<SelviRioZoneDto>> allZones = new Dictionary<int, List<SelviRioZoneDto>>();
        private List<SelviRioMap> allSelviRioMaps = new List<SelviRioMap>();
        /// <summary>
        /// Filled once in the constructor; a HashSet, so a camera reached through several folders
        /// is stored once.
        /// </summary>
        private readonly HashSet<Guid> allCameraIds = new HashSet<Guid>();

        public UCZoneMappings()
        {
            // Controls must exist before SetUI reads and sets them.
            InitializeComponent();
            SetUI();

            // The recursion starts from each returned top-level item, so cameras under all of them
            // are collected.
            var allCameraItems = Configuration.Instance.GetItemsByKind(Kind.Camera, ItemHierarchy.UserDefined);
            // begin and end of recursive function to get all cameras in Milestone
            foreach (var cameraItem in allCameraItems)
                GetCameraItemIdsFromUserDefinedHierarchyRecursive(cameraItem, ref allCameraIds);
        }

        /// Set the attributes of several UI components so they can be properly initialized
        internal void SetUI()
        {
            // The same comparer instance is later changed by column clicks, so sorting always goes
            // through it.
            lvZoneMappings.ListViewItemSorter = listViewColumnComparer;

            // User should not be able to edit a zone mapping from this component
            btnEdit.Enabled = false;

            // User should not attempt to delete a zone table from this component
            btnDelete.Enabled = false;

            // Stretch the last column to fully fill the list view
            SetLastColumnSize(lvZoneMappings);

            // The designer already sets these buttons to disabled, so setting Enabled to false
            // again raises no EnabledChanged event; the colours are applied here by hand.
            SetButtonColorsSecondary(btnEdit);
            SetButtonColorsSecondaryRed(btnDelete);


            // Localization
            SetLocalizationTexts();

            // Clearing the selection raises SelectedIndexChanged, which keeps Edit and Remove
            // disabled.
            if (lvZoneMappings.SelectedItems.Count > 0)
                lvZoneMappings.SelectedItems.Clear();


        }

        /// Recursive method to return all of the parent, sub-child... ItemHiearchy.UserDefined folders. This will allow us to filter for only Kind.Camera items that exist in these folders without needing to parse the entire Milestone Camera ItemHierarchy.
        /// Begin the recursion by calling Configuration.Instance.GetItemsByKind and passing in Kind.Camera and ItemHierarchy.UserDefined, then send each Item in this returned list into this method.
        /// The variable allCameraIds is a ref variable that will contain all of the camera ids from the Milestone camera item hierarchy.
        private void GetCameraItemIdsFromUserDefinedHierarchyRecursive(Item rootItem, ref HashSet<Guid> allCameraIds)
        {
            // A camera item returns before its children are used, so only folders are searched
            // further.
            var children = rootItem.GetChildren();

            // A camera item that is not a folder is a leaf camera; a folder of camera kind falls
            // through and is searched. Example: a folder with a sub-folder holding two cameras
            // yields two ids.
            if (rootItem.FQID.Kind == Kind.Camera && rootItem.FQID.FolderType == FolderType.No)
            {
                allCameraIds.Add(rootItem.FQID.ObjectId);
                return;
            }

            foreach (var child in children)
            {
                GetCameraItemIdsFromUserDefinedHierarchyRecursive(child, ref allCameraIds);
            }
        }

        /// This is ran when the User Control is laoded and it sends a message to Milestone to get all of the maps available in Smart Client
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipping this in the designer keeps it from contacting the server.
            if (DesignMode) return;

            // The request is sent in the background; the map list fills in later through the
            // response handler. A failed request leaves the list empty.
            try
            {
                // Awaiting the returned task brings both a synchronous send failure and a failure
                // inside the background transmission to the catch below.
                await SendGetMilestoneMapsRequest();
            }
            catch (Exception ex)
            {
                Logger.Log($"Error in UCZoneMappings OnLoad: {ex.Message}");
            }
        }

        /// Assign the current language to all user interface components.
        private void SetLocalizationTexts()
        {
            lblZoneMappingsTitle.Text = LangUCGlobal.UCZoneMappings_lblZoneMappingsTitle;
            btnAdd.Text = LangUCGlobal.Btn_Add;
            btnEdit.Text = LangUCGlobal.Btn_Edit;
            btnDelete.Text = LangUCGlobal.Btn_Remove;
            colMapName.Text = LangUCGlobal.UCZoneMappings_Col_XProtect;
            colZoneName.Text = LangUCGlobal.UCZoneMappings_Col_ZoneName;
            colCameraCount.Text = LangUCGlobal.UCZoneMappings_Col_NbCameras;
        }


        /// <summary>
        /// Stores the control handed to every ZoneMappingForm; call it before the user can open a
        /// form.
        /// </summary>
        internal void SetMainUC(SelviRioServerUserControl mainUC)
        {
            MainUC = mainUC;
        }

        internal void UpdateUserControlFromSettings(SelviRioSettings settings)
        {
            // Settings must be assigned here before any add, edit, delete or search handler runs,
            // since they all dereference selviRioSettings.
            selviRioSettings = settings;
            // Starts with every mapping shown, whatever the search box holds.
            BuildListView(takeAllFilter);
        }

        /// <summary>
        /// Stretches the last column of the list view to fill the remaining width.
        /// </summary>
        /// <param name="listView">The list view whose last column is resized.</param>
        private void SetLastColumnSize(ListView listView)
            => listView.Columns[listView.Columns.Count - 1].Width = -2;

        private void lvZoneMappings_Resize(object sender, EventArgs e)
        {
            // Keeps the last column filling the width each time the list view is resized.
            SetLastColumnSize((ListView)sender);
        }

        private void btnAddZoneMapping_Click(object sender, EventArgs e)
        {
            // The new mapping is not in the settings list until the form returns OK.
            var newZoneMapping = new ZoneMapping();
            // The id is one more than the highest id in use, so it never repeats one that exists.
            newZoneMapping.Id = selviRioSettings.ZoneMappings.Select(m => m.Id).DefaultIfEmpty(0).Max() + 1;
            // The form fills in newZoneMapping itself, since this handler reads its names and
            // cameras afterwards.
            var zoneMappingForm = new ZoneMappingForm(ZoneMappingFormOpenMode.Add, maps, newZoneMapping, MainUC);
            if (zoneMappingForm.ShowDialog() == DialogResult.OK)
            {
                // Only an OK adds the mapping; a cancelled form leaves the settings unchanged.
                selviRioSettings.ZoneMappings.Add(newZoneMapping);
                var listViewItem = new ListViewItem();
                // The zone name serves as both text and name of the first cell.
                listViewItem.SubItems[0].Text = listViewItem.SubItems[0].Name = newZoneMapping.ZoneName;
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Name = newZoneMapping.MapName, Text = newZoneMapping.MapName });
                // As in BuildListView, only cameras found in allCameraIds are counted.
                var cameraCount = newZoneMapping.Cameras.Count(cam => allCameraIds.Contains(Guid.Parse(cam.Id))).ToString();
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Name = cameraCount, Text = cameraCount });
                // The id becomes the row's key in the list view's item collection.
                listViewItem.Name = newZoneMapping.Id.ToString();
                // The Tag is the same object as the settings entry, so edit and delete act on that
                // entry directly.
                listViewItem.Tag = newZoneMapping;
                lvZoneMappings.Items.Add(listViewItem);
                ZoneMappingsChanged?.Invoke(this, EventArgs.Empty);

                // An audit failure is only logged; the mapping stays added and the event has
                // already been raised.
                try
                {
                    Logger.Log("Logging to Audit");
                    LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.ZoneMappingCreated);
                }
                catch (Exception ex)
                {
                    Logger.Log("Error while saving to Audit: " + ex.Message);
                }
            }
            // The form is disposed whether the dialog ended with OK or not.
            zoneMappingForm.Dispose();
        }

        /// <summary>
        /// Edits the selected mapping; the double-click handler below follows the same steps.
        /// </summary>
        private void btnEditZoneMapping_Click(object sender, EventArgs e)
        {
            if (lvZoneMappings.SelectedItems.Count == 0) return;
            // The Tag is the settings entry itself, so the form's changes reach the settings
            // without copying back.
            var zoneMapping = (ZoneMapping)lvZoneMappings.SelectedItems[0].Tag;
            var zoneMappingForm = new ZoneMappingForm(ZoneMappingFormOpenMode.Edit, maps, zoneMapping, MainUC);
            if (zoneMappingForm.ShowDialog() == DialogResult.OK)
            {
                // The form edits the mapping in place, so only the row's texts need refreshing
                // afterwards.
                UpdateListViewItem(lvZoneMappings.SelectedItems[0], zoneMapping);
                ZoneMappingsChanged?.Invoke(this, EventArgs.Empty);

                try
                {
                    Logger.Log("Logging to Audit");
                    LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.ZoneMappingUpdated);
                }
                catch (Exception ex)
                {
                    Logger.Log("Error while saving to Audit: " + ex.Message);
                }
            }
            zoneMappingForm.Dispose();
        }

        private void lvZoneMappings_DoubleClick(object sender, EventArgs e)
        {
            if (lvZoneMappings.SelectedItems.Count == 0) return;
            var zoneMapping = (ZoneMapping)lvZoneMappings.SelectedItems[0].Tag;
            var zoneMappingForm = new ZoneMappingForm(ZoneMappingFormOpenMode.Edit, maps, zoneMapping, MainUC);
            if (zoneMappingForm.ShowDialog() == DialogResult.OK)
            {
                UpdateListViewItem(lvZoneMappings.SelectedItems[0], zoneMapping);
                ZoneMappingsChanged?.Invoke(this, EventArgs.Empty);

                try
                {
                    Logger.Log("Logging to Audit");
                    LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.ZoneMappingUpdated);
                }
                catch (Exception ex)
                {
                    Logger.Log("Error while saving to Audit: " + ex.Message);
                }
            }
            zoneMappingForm.Dispose();
        }

        /// Updates the display texts of the components in the listViewItem based on the given zone mapping.
        private void UpdateListViewItem(ListViewItem listViewItem, ZoneMapping zoneMapping)
        {
            // The indices follow the column order set in BuildListView: zone, map, camera count.
            listViewItem.SubItems[0].Text = zoneMapping.ZoneName;
            listViewItem.SubItems[1].Text = zoneMapping.MapName;
            // As in BuildListView, only cameras found in allCameraIds are counted.
            listViewItem.SubItems[2].Text = zoneMapping.Cameras.Count(cam => allCameraIds.Contains(Guid.Parse(cam.Id))).ToString();
        }

        private void btnDeleteZoneMapping_Click(object sender, EventArgs e)
        {
            // The list view allows a single selection, so only the first selected row matters.
            if (lvZoneMappings.SelectedItems.Count == 0) return;

            var result = System.Windows.Forms.MessageBox.Show(LangUCGlobal.UCZoneMappings_Warning, LangUCGlobal.UCZoneMappings_WarningTile, MessageBoxButtons.YesNo, MessageBoxIcon.None);

            // Any answer other than No goes on to remove the mapping.
            if (result == DialogResult.No)
                return;

            var zoneMapping = (ZoneMapping)lvZoneMappings.SelectedItems[0].Tag;
            // Removal is by reference, matching the Tag object that the settings list holds.
            selviRioSettings.ZoneMappings.Remove(zoneMapping);
            // Removing the selected row clears the selection, which disables Edit and Remove
            // through SelectedIndexChanged.
            lvZoneMappings.Items.RemoveAt(lvZoneMappings.SelectedIndices[0]);
            ZoneMappingsChanged?.Invoke(this, EventArgs.Empty);

            try
            {
                Logger.Log("Logging to Audit");
                LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.ZoneMappingDeleted);
            }
            catch (Exception ex)
            {
                Logger.Log("Error while saving to Audit: " + ex.Message);
            }
        }

        private void txtSearchZoneMapping_TextChanged(object sender, EventArgs e)
        {
            // Example: typing "lob" matches a map named "Lobby" or a zone named "Global", case
            // ignored.
            string filterString = ((TextBox)sender).Text;
            Func<ZoneMapping, bool> filterPredicate = null;

            // no filter if nothing is typed in search box
            if (string.IsNullOrEmpty(filterString)) filterPredicate = takeAllFilter;
            // optional: require at least 1 character to be typed before filtering
            else if (filterString.Length >= 1)
            {
                // A null name yields null from the ?. operator, and null >= 0 is false, so a null
                // name never matches.
                filterPredicate = (zoneMapping) =>
                    zoneMapping.MapName?.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    zoneMapping.ZoneName?.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            if (filterPredicate != null)
                BuildListView(filterPredicate);
        }

        private void BuildListView(Func<ZoneMapping, bool> filterPredicate)
        {
            // A null predicate leaves the current rows untouched.
            if (filterPredicate == null) return;

            lvZoneMappings.SuspendLayout();
            // Rebuilding clears all rows, so any selection is lost and the buttons become
            // disabled.
            lvZoneMappings.Items.Clear();

            foreach (var zoneMapping in selviRioSettings.ZoneMappings.Where(filterPredicate))
            {
                var listViewItem = new ListViewItem();
                listViewItem.SubItems[0].Text = listViewItem.SubItems[0].Name = zoneMapping.ZoneName;
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Name = zoneMapping.MapName, Text = zoneMapping.MapName });
                // Example: a mapping with cameras A, B and C, where only A and C are in
                // allCameraIds, shows "2". A camera Id that is not a GUID string makes Guid.Parse
                // throw.
                var cameraCount = zoneMapping.Cameras.Count(cam => allCameraIds.Contains(Guid.Parse(cam.Id))).ToString();
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Name = cameraCount, Text = cameraCount });
                listViewItem.Name = zoneMapping.Id.ToString();
                // Keeping the settings entry in the Tag is what the edit and delete handlers
                // depend on.
                listViewItem.Tag = zoneMapping;
                lvZoneMappings.Items.Add(listViewItem);
            }

            lvZoneMappings.ResumeLayout();
        }

        private void lvZoneMappings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Remove are enabled only while a row is selected.
            if(lvZoneMappings.SelectedItems.Count == 0)
            {
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
            else
            {
                btnDelete.Enabled = true;
                btnEdit.Enabled = true;
            }
        }

        // Requests all maps from the Milestone server.
        // Responses are handled in the callback <see cref="GetMapResponseHandler(Message, FQID, FQID)"/>.
        private Task SendGetMilestoneMapsRequest()
        {
            // The communication and the response filter must exist before the request goes out, or
            // the response would have no handler.
            EnsureMessageCommunicationInitialized();

            try
            {
                var requestMessageData = new MapRequestData() { MapGuid = string.Empty };

                // The transmission runs on a pool thread, so the UI thread does not wait for it;
                // an exception inside it faults the returned task.
                return Task.Run(() =>
                {
                    // Responses are separated by the communication id filter registered for the handler.
                    messageCommunication.TransmitMessage(
                        new Message(MessageId.Server.GetMapRequest, requestMessageData),
                        null, null, null);
                });
            }
            catch (Exception ex)
            {
                Logger.Log($"Failed to send {MessageId.Server.GetMapRequest} message. {ex}");
                // Returning a faulted task hands the failure to the awaiting OnLoad.
                return Task.FromException(ex);
            }
        }

        /// <summary>
        /// Starts the message communication with the master site and registers the handler
        /// for Server.GetMapResponse messages, once, before the first query is sent.
        /// </summary>
        private void EnsureMessageCommunicationInitialized()
        {
            // Guards against starting the communication or registering the handler twice.
            if (messageCommunication != null) return;

            // Start must come before Get for the same server id.
            MessageCommunicationManager.Start(EnvironmentManager.Instance.MasterSite.ServerId);
            messageCommunication = MessageCommunicationManager.Get(EnvironmentManager.Instance.MasterSite.ServerId);
            // The filter lets only Server.GetMapResponse messages reach GetMapResponseHandler.
            mapResponseFilter = messageCommunication.RegisterCommunicationFilter(GetMapResponseHandler, new CommunicationIdFilter(MessageId.Server.GetMapResponse));
        }

        // Collects the maps received in a Server.GetMapResponse message.
        private object GetMapResponseHandler(Message message, FQID destination, FQID sender)
        {
            // Assumes every message passed in carries MapResponseData, which the registered filter
            // is meant to ensure.
            var mapResponseData = (MapResponseData)message.Data;
            
            // Responses are appended without clearing or de-duplication, so a repeated request
            // adds the same maps again; the handler may run off the UI thread, so the list is
            // changed on the control's own thread.
            BeginInvoke(new Action(() => maps.AddRange(mapResponseData.MapCollection)));
            // The handler sends no reply.
            return null;
        }


        /// <summary>
        /// Example: clicking column 1 sorts it ascending, clicking it again sorts it descending,
        /// and clicking column 2 then sorts that column ascending.
        /// </summary>
        private void lvZoneMappings_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == listViewColumnComparer.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (listViewColumnComparer.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    listViewColumnComparer.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    listViewColumnComparer.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                listViewColumnComparer.SortColumn = e.Column;
                listViewColumnComparer.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // Sorting goes through listViewColumnComparer, which the list view uses as its sorter.
            lvZoneMappings.Sort();
        }

        /// <summary>
        /// These handlers repaint a button's colours whenever it is enabled or disabled.
        /// </summary>
        private void btnPrimary_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColorsPrimary((Button)sender);
        }
        private void btnSecondary_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColorsSecondary((Button)sender);
        }
        private void btnSecondaryRed_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColorsSecondaryRed((Button)sender);
        }

        private void SetButtonColorsPrimary(Button button)
        {
            button.ForeColor = Color.White;
            // Enabled buttons use the blue brand colour; disabled ones use the system
            // ActiveCaption colour.
            button.BackColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
        }

        private void SetButtonColorsSecondary(Button button)
        {
            button.ForeColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
            button.BackColor = Color.White;
            button.FlatAppearance.BorderColor = button.Enabled ? Color.FromArgb(255, 0, 118, 168) : SystemColors.ActiveCaption;
        }

        private void SetButtonColorsSecondaryRed(Button button)
        {
            button.ForeColor = button.Enabled ? Color.Red : SystemColors.ActiveCaption;
            button.BackColor = Color.White;
            button.FlatAppearance.BorderColor = button.Enabled ? Color.Red : SystemColors.ActiveCaption;
        }

        /// <summary>
        /// Draws the label centred and wrapped inside the given bounds, in the button's current
        /// fore colour. Setting the button's own Text to null keeps the standard painting from
        /// drawing a second label on later paints.
        /// </summary>
        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            button.Text = null;
            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }

        /// <summary>
        /// Paints the localized Edit text, so the label follows the colour set for the enabled or
        /// disabled state.
        /// </summary>
        private void btnEdit_Paint(object sender, PaintEventArgs e)
        {
            // Uses the button's client area as the text bounds, so a partial repaint draws the
            // text in the same place.
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Edit);
        }
        /// <summary>
        /// Same as btnEdit_Paint, with the localized Remove text.
        /// </summary>
        private void btnRemove_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Remove);
        }

        /// <summary>
        /// Frees the designer components and, only if a map request was ever sent, unregisters the
        /// response handler before stopping the communication with the master site.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && messageCommunication != null)
            {
                messageCommunication.UnRegisterCommunicationFilter(mapResponseFilter);
                MessageCommunicationManager.Stop(EnvironmentManager.Instance.MasterSite.ServerId);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Edit and Remove are wired to the Paint and EnabledChanged handlers that
        /// draw their colours and text, while Add has only its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.txtSearchZoneMapping = new TextBox();
            this.lblZoneMappingsTitle = new Label();
            this.lvZoneMappings = new ListView();
            this.colZoneName = new ColumnHeader();
            this.colMapName = new ColumnHeader();
            this.colCameraCount = new ColumnHeader();
            this.pictureBoxSearch = new PictureBox();
            this.btnDelete = new Button();
            this.Pnl_ZoneMappings = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearch)).BeginInit();
            this.Pnl_ZoneMappings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.BackColor = Color.FromArgb(0, 118, 168);
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Tahoma", 12F);
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(1254, 185);
            this.btnAdd.Margin = new Padding(4, 5, 4, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(112, 45);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAddZoneMapping_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEdit.BackColor = Color.White;
            this.btnEdit.Enabled = false;
            this.btnEdit.FlatAppearance.BorderColor = Color.FromArgb(0, 118, 168);
            this.btnEdit.FlatAppearance.BorderSize = 2;
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Tahoma", 12F);
            this.btnEdit.ForeColor = Color.FromArgb(0, 118, 168);
            this.btnEdit.Location = new Point(1376, 185);
            this.btnEdit.Margin = new Padding(4, 5, 4, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(112, 45);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.EnabledChanged += new EventHandler(this.btnSecondary_EnabledChanged);
            this.btnEdit.Click += new EventHandler(this.btnEditZoneMapping_Click);
            this.btnEdit.Paint += new PaintEventHandler(this.btnEdit_Paint);
            // 
            // txtSearchZoneMapping
            // 
            this.txtSearchZoneMapping.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchZoneMapping.Location = new Point(100, 185);
            this.txtSearchZoneMapping.Margin = new Padding(4, 5, 4, 5);
            this.txtSearchZoneMapping.Name = "txtSearchZoneMapping";
            this.txtSearchZoneMapping.Size = new Size(748, 36);
            this.txtSearchZoneMapping.TabIndex = 0;
            this.txtSearchZoneMapping.TextChanged += new EventHandler(this.txtSearchZoneMapping_TextChanged);
            // 
            // lblZoneMappingsTitle
            // 
            this.lblZoneMappingsTitle.AutoSize = true;
            this.lblZoneMappingsTitle.Font = new Font("Tahoma", 42F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblZoneMappingsTitle.Location = new Point(48, 49);
            this.lblZoneMappingsTitle.Margin = new Padding(0);
            this.lblZoneMappingsTitle.Name = "lblZoneMappingsTitle";
            this.lblZoneMappingsTitle.Size = new Size(343, 51);
            this.lblZoneMappingsTitle.TabIndex = 5;
            this.lblZoneMappingsTitle.Text = "Zone mappings";
            // 
            // lvZoneMappings
            // 
            this.lvZoneMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvZoneMappings.Columns.AddRange(new ColumnHeader[] {
                this.colZoneName,
                this.colMapName,
                this.colCameraCount});
            this.lvZoneMappings.Font = new Font("Tahoma", 12F);
            this.lvZoneMappings.FullRowSelect = true;
            this.lvZoneMappings.GridLines = true;
            this.lvZoneMappings.HideSelection = false;
            this.lvZoneMappings.Location = new Point(48, 238);
            this.lvZoneMappings.Margin = new Padding(0, 5, 0, 0);
            this.lvZoneMappings.MultiSelect = false;
            this.lvZoneMappings.Name = "lvZoneMappings";
            this.lvZoneMappings.Size = new Size(1582, 441);
            this.lvZoneMappings.TabIndex = 4;
            this.lvZoneMappings.UseCompatibleStateImageBehavior = false;
            this.lvZoneMappings.View = View.Details;
            this.lvZoneMappings.ColumnClick += new ColumnClickEventHandler(this.lvZoneMappings_ColumnClick);
            this.lvZoneMappings.SelectedIndexChanged += new EventHandler(this.lvZoneMappings_SelectedIndexChanged);
            this.lvZoneMappings.DoubleClick += new EventHandler(this.lvZoneMappings_DoubleClick);
            this.lvZoneMappings.Resize += new EventHandler(this.lvZoneMappings_Resize);
            // 
            // colZoneName
            // 
            this.colZoneName.Text = "SelviRio zone";
            this.colZoneName.Width = 400;
            // 
            // colMapName
            // 
            this.colMapName.Text = "Map from XProtect Smart Client";
            this.colMapName.Width = 400;
            // 
            // colCameraCount
            // 
            this.colCameraCount.Text = "Cameras";
            this.colCameraCount.Width = 196;
            // 
            // pictureBoxSearch
            // 
            this.pictureBoxSearch.ErrorImage = null;
            this.pictureBoxSearch.Image = Resources.Search;
            this.pictureBoxSearch.ImageLocation = "";
            this.pictureBoxSearch.InitialImage = null;
            this.pictureBoxSearch.Location = new Point(48, 185);
            this.pictureBoxSearch.Margin = new Padding(0, 5, 4, 5);
            this.pictureBoxSearch.Name = "pictureBoxSearch";
            this.pictureBoxSearch.Size = new Size(44, 45);
            this.pictureBoxSearch.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxSearch.TabIndex = 7;
            this.pictureBoxSearch.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDelete.BackColor = Color.White;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatAppearance.BorderColor = Color.Red;
            this.btnDelete.FlatAppearance.BorderSize = 2;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = Color.Red;
            this.btnDelete.Location = new Point(1497, 185);
            this.btnDelete.Margin = new Padding(4, 5, 0, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(135, 45);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Remove";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.EnabledChanged += new EventHandler(this.btnSecondaryRed_EnabledChanged);
            this.btnDelete.Click += new EventHandler(this.btnDeleteZoneMapping_Click);
            this.btnDelete.Paint += new PaintEventHandler(this.btnRemove_Paint);
            // 
            // Pnl_ZoneMappings
            // 
            this.Pnl_ZoneMappings.Controls.Add(this.pictureBoxSearch);
            this.Pnl_ZoneMappings.Controls.Add(this.lvZoneMappings);
            this.Pnl_ZoneMappings.Controls.Add(this.lblZoneMappingsTitle);
            this.Pnl_ZoneMappings.Controls.Add(this.txtSearchZoneMapping);
            this.Pnl_ZoneMappings.Controls.Add(this.btnDelete);
            this.Pnl_ZoneMappings.Controls.Add(this.btnEdit);
            this.Pnl_ZoneMappings.Controls.Add(this.btnAdd);
            this.Pnl_ZoneMappings.Dock = DockStyle.Fill;
            this.Pnl_ZoneMappings.Location = new Point(0, 0);
            this.Pnl_ZoneMappings.Margin = new Padding(0);
            this.Pnl_ZoneMappings.Name = "Pnl_ZoneMappings";
            this.Pnl_ZoneMappings.Padding = new Padding(48, 49, 48, 49);
            this.Pnl_ZoneMappings.Size = new Size(1680, 731);
            this.Pnl_ZoneMappings.TabIndex = 83;
            // 
            // UCZoneMappings
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.Pnl_ZoneMappings);
            this.Margin = new Padding(0);
            this.Name = "UCZoneMappings";
            this.Size = new Size(1680, 731);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearch)).EndInit();
            this.Pnl_ZoneMappings.ResumeLayout(false);
            this.Pnl_ZoneMappings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

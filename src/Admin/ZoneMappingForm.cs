using SelviRio.Common;
using SelviRio.Plugins.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.UI;

namespace SelviRio.Plugins.Admin
{
    public partial class ZoneMappingForm : Form
    {
        /// <summary>
        /// The limit applies to the list view count in AddCamerasToListView. Dropping or
        /// double-clicking more cameras than this stops at the limit without a message.
        /// </summary>
        private const int MappedCamerasCountMax = 9;             // Maximum number of cameras that can be added to a zone map

        private readonly ZoneMappingFormOpenMode openMode;       // Represents if user has chosen to add or edit
        private readonly ZoneMapping zoneMapping;                // Settings of the zone map. ZoneMapping instance is used by data bindings.
        private readonly string zoneMappingAtOpen;               // The form edits zoneMapping in place; Cancel restores this copy.
        private readonly List<Item> allCameraItems = new List<Item>();      // All cameras in the Milestone server
        private readonly Func<Item, bool> takeAllFilter = _ => true;        // Filter for tree/list views that takes all the cameras
        private BitmapSource bitmapSource;                       // Gets camera preview and formats it
        private SelviRioServerUserControl MainUC;
        
        public ZoneMappingForm(
            ZoneMappingFormOpenMode openMode,               // Mode to use (add or edit)
            List<MapResponseDataInstance> maps,             // List of maps in the Milestone server
            ZoneMapping zoneMapping,
            SelviRioServerUserControl mainUC)
        {
        
            InitializeComponent();

            treeViewCameras.ImageList = Util.ImageList;

            this.openMode = openMode;
            this.zoneMapping = zoneMapping;
            this.zoneMappingAtOpen = JsonConvert.SerializeObject(zoneMapping);
            this.MainUC = mainUC;

            SetArrowButtons(false, false);
            SetButtonColors(btnSave);
            SetLocalizationTexts();
            InitializeComboBoxMaps(maps);
            InitializeZoneSelect();
            InitializeCameraPreview();

            // The camera list is filled after InitializeComponent and the Initialize calls, and
            // the Load handler builds both views from it. Each of its elements is a root when
            // searching by id.
            allCameraItems.AddRange(
                Configuration.Instance.GetItemsByKindSorted(Kind.Camera, ItemHierarchy.SystemDefined));
        }

        #region Construction

        /// <summary>
        /// Sets the button colors depending on the button Enabled -property.
        /// </summary>
        private void SetButtonColors(Button button)
        {
            button.ForeColor = Color.White;
            // The same colour is used for the background and the border, so the flat button shows
            // no visible border.
            button.BackColor = button.Enabled
                ? Color.FromArgb(255, 0, 118, 168)
                : SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled
                ? Color.FromArgb(255, 0, 118, 168)
                : SystemColors.ActiveCaption;
        }

        private void SetArrowButtons(bool left, bool right)
        {
            if (left)
            { 
                this.btnMoveLeft.Enabled = true;
                this.btnMoveLeft.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                this.btnMoveLeft.Enabled = false;
                this.btnMoveLeft.FlatAppearance.BorderColor = Color.Gray;
            }
            if (right)
            {
                this.btnMoveRight.Enabled = true;
                this.btnMoveRight.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                this.btnMoveRight.Enabled = false;
                this.btnMoveRight.FlatAppearance.BorderColor = Color.Gray;
            }

        }

        /// <summary>
        /// Sets the texts in UI elements using the selected language.
        /// </summary>
        private void SetLocalizationTexts()
        {
            if (this.openMode == ZoneMappingFormOpenMode.Add)
            {
                this.Text = LangUCGlobal.UCZoneMappingFormTitle;
                this.lblZoneMappingTitle.Text = LangUCGlobal.UCZoneMappingFormTitle;
            }
            else
            {
                this.Text = LangUCGlobal.UCZoneMappingFormTitleEdit;
                this.lblZoneMappingTitle.Text = LangUCGlobal.UCZoneMappingFormTitleEdit;
                this.lblAddZoneMappingDescription.Visible = false;
            }

            // This replaces the mode-specific title set just above, and Load replaces it again.
            this.lblZoneMappingTitle.Text = LangUCGlobal.UCZoneMappings_lblZoneMappingsTitle;
            this.lblAddZoneMappingDescription.Text = LangUCGlobal.UCZoneMappingForm_Description;

            this.lblSelviRioZone.Text = LangUCGlobal.UCZoneMappingForm_lblSelviRioZone;
            this.lblMilestoneCameras.Text = LangUCGlobal.UCZoneMappingForm_lblMilestoneCameras;
            this.lblMilestoneMap.Text = LangUCGlobal.UCZoneMappingForm_lblMilestoneMap;

            this.groupBoxCameraPreview.Text = LangUCGlobal.UCZoneMappingForm_GBCameraPrev;
            this.groupBoxAvailable.Text = LangUCGlobal.UCZoneMappingForm_GBAvailable;
            this.groupBoxSelected.Text = LangUCGlobal.UCZoneMappingForm_GBSelected;

            this.btnSave.Text = LangUCGlobal.Btn_Save;
            this.btnCancel.Text = LangUCGlobal.Btn_Cancel;
            this.btnSelectSelvirioZone.Text = LangUCGlobal.Btn_Select;
        }

        /// <summary>
        /// Initializes data binding of textbox for zone selection.
        /// </summary>
        private void InitializeZoneSelect()
        {
            // The binding uses OnValidation, so the text box writes to ZoneName only when it is
            // validated. The text box itself is read-only.
            this.txtSelvirioZone.DataBindings.Add(
                new Binding("Text", this.zoneMapping, "ZoneName", true, DataSourceUpdateMode.OnValidation)
            );
        }

        /// <summary>
        /// Initializes the picturebox to show camera preview.
        /// </summary>
        private void InitializeCameraPreview()
        {
            // The preview needs its own playback controller, so that the BitmapSource delivers
            // live frames independently of other views.
            FQID playbackFQID = ClientControl.Instance.GeneratePlaybackController();
            bitmapSource = new VideoOS.Platform.Client.BitmapSource();
            bitmapSource.PlaybackFQID = playbackFQID;
            bitmapSource.NewBitmapEvent += BitmapSource_NewBitmapEvent;
            // Selected is set to true after the event handler is attached, so frames are delivered
            // to BitmapSource_NewBitmapEvent.
            bitmapSource.Selected = true;
        }

        /// <summary>
        /// Resizes camera preview bitmap to fit the picturebox.
        /// Bitmap is rescaled and the scale is kept. 
        /// The picturebox displays the full picture without zooming.
        /// <param name="bitmap">The bitmap to resize being delivered to the event handler.</param>
        /// </summary>
        private void BitmapSource_NewBitmapEvent(System.Drawing.Bitmap bitmap)
        {
            float ratio;

            // The smaller of the two scale factors keeps the aspect ratio and fits the frame
            // inside the picture box. For example, a 289x269 box with a 1920x1080 frame gives
            // min(0.1505, 0.2491) = 0.1505, so the preview is 288x162.
            var widthRatio = (float)pictureBoxCameraPreview.Width / bitmap.Width;
            var heightRatio = (float)pictureBoxCameraPreview.Height / bitmap.Height;
            ratio = Math.Min(widthRatio, heightRatio);

            Bitmap previewBitmap = new Bitmap(
                original: bitmap,                           // The image to resize
                width: (int)(ratio * bitmap.Width),         // The width of the resized image
                height: (int)(ratio * bitmap.Height)        // The height of the resized image
                );

            var previousBitmap = pictureBoxCameraPreview.Image;
            pictureBoxCameraPreview.Image = previewBitmap;
            // The incoming frame is disposed after the scaled copy is made. The copy becomes the
            // picture box image, and the previous image is disposed once replaced.
            previousBitmap?.Dispose();
            bitmap.Dispose();
        }

        #endregion Construction

        #region Event handlers

        /// <summary>
        /// Actions made when form is loaded.
        /// </summary>
        private void ZoneMappingForm_Load(object sender, EventArgs e)
        {
            // This overrides the title that SetLocalizationTexts set in the constructor, because
            // Load runs after the constructor.
            this.lblZoneMappingTitle.Text = openMode == ZoneMappingFormOpenMode.Add
                ? LangUCGlobal.UCZoneMappingForm_lblZoneMappingTitleAdd
                : LangUCGlobal.Btn_Edit;

            this.lblAddZoneMappingDescription.Visible = (this.openMode == ZoneMappingFormOpenMode.Add);

            this.SetLastColumnSize(this.listViewCameras);
            this.BuildTreeViewCamerasFull();
            this.BuildListViewCamerasFull();
            UpdateSaveButton();
        }

        /// <summary>
        /// Builds the tree view for camera search. 
        /// The cameras to show can be filtered by filter function. 
        /// </summary>
        /// <param name="filterPredicate">Delegate to filter function.</param>
        private void BuildTreeViewCamerasFiltered(Func<Item, bool> filterPredicate)
        {
            treeViewCameras.BeginUpdate();
            treeViewCameras.Nodes.Clear();

            foreach (var cameraItem in allCameraItems)
            {
                var node = new TreeNode(cameraItem.Name)
                {
                    ToolTipText = cameraItem.FQID != null ? cameraItem.FQID.ToString() : cameraItem.Name,
                    Tag = cameraItem
                };
                treeViewCameras.Nodes.Add(node);
                // Top-level items are always added, whatever the filter says. Only their
                // descendants are filtered.
                if (cameraItem.GetChildren().Count > 0)
                {
                    AddItemRecursive(cameraItem, node, filterPredicate);
                }
                node.Expand();
            }
            treeViewCameras.EndUpdate();
        }

        /// <summary>
        /// Builds the list view for already selected cameras.
        /// The item iteration has been made by Linq query to be easier to make filtering in future if necessary.
        /// </summary>
        /// <param name="filterPredicate">Delegate to filter function.</param>
        /// Note. Do not refactor this to combine with BuildTreeViewCamerasFiltered(...) because of differences
        /// in iteration loops (returned and iterated different types).
        private void BuildListViewCamerasFiltered(Func<MilestoneCamera, bool> filterPredicate)
        {
            // A null filter leaves the list view unchanged rather than clearing it.
            if (filterPredicate == null) return;

            listViewCameras.SuspendLayout();
            listViewCameras.Items.Clear();
            foreach (var camera in zoneMapping.Cameras.Where(filterPredicate))
            {
                var listViewItem = new ListViewItem(camera.Name)            // Text: camera visible name
                {
                    Name = camera.Name,                                     // Camera name for identification in search
                    Tag = allCameraItems.FirstOrDefault(
                        cameraItem => cameraItem.FQID.ObjectId.ToString() == camera.Id)
                };
                listViewCameras.Items.Add(listViewItem);
            }
            listViewCameras.ResumeLayout();
        }

        /// <summary>
        /// Builds the full tree view for cameras search.
        /// </summary>
        private void BuildTreeViewCamerasFull()
        {
            BuildTreeViewCamerasFiltered(takeAllFilter);
        }

        /// <summary>
        /// Builds the full list view for already selected cameras.
        /// The current camera names are taken from Configuration by using the camera id
        /// (GetListViewItemsWithCurrentCameraNames). 
        /// </summary>
        private void BuildListViewCamerasFull()
        {
            // AddRange appends, so this is expected to run once on an empty list, as it does in
            // Load.
            listViewCameras.Items.AddRange(GetListViewItemsWithCurrentCameraNames());
        }

        /// <summary>
        /// Gets camera names (those are deleted from configuration after ZoneMapping saved) for list view.
        /// </summary>
        /// <returns>Array of ListViewItems ready to put to list view.</returns>
        private ListViewItem[] GetListViewItemsWithCurrentCameraNames()
        {
            List<ListViewItem> listViewItems = new List<ListViewItem>();
            foreach (var camera in zoneMapping.Cameras)
            {
                // Every top-level item is searched. Cameras that no longer exist in the configuration
                // are skipped, which drops them from the list view but not from zoneMapping.Cameras.
                Item cameraItem = allCameraItems.Select(rootItem => GetItemFromHierarchyRecursive(Guid.Parse(camera.Id), rootItem)).FirstOrDefault(item => item != null);
                if (cameraItem == null) continue;
                listViewItems.Add(new ListViewItem
                {
                    Text = cameraItem.Name,
                    Name = cameraItem.Name,
                    Tag = camera
                });
            }
            return listViewItems.ToArray();
        }

        /// <summary>
        /// Initializes combobox for stored Milestone maps.
        /// </summary>
        private void InitializeComboBoxMaps(List<MapResponseDataInstance> maps)
        {
            // If user has opened for adding new ZoneMapping, set map as "No map from XProtect Smart Client"
            if (this.openMode == ZoneMappingFormOpenMode.Add)
            {
                // In Add mode the mapping starts on the "no map" entry. FormClosing turns this
                // Guid.Empty id back into null values.
                zoneMapping.MapId = Guid.Empty.ToString();
                zoneMapping.MapName = LangUCGlobal.UCZoneMappingForm_SelectXProtect;
            }

            var cmbMapList = maps != null ? maps.Select(m => new Pair<string, string>(m.Id, m.DisplayName)).ToList() : new List<Pair<string, string>>();

            // Index 0 is the "no map" entry with Guid.Empty as its id. In Add mode the constructor
            // has already set MapId to this id, so the binding below selects it first.
            cmbMapList.Insert(0, new Pair<string, string>(Guid.Empty.ToString(), LangUCGlobal.UCZoneMappingForm_SelectXProtect));

            cmbMilestoneMaps.DataSource = cmbMapList;

            // SelectedValue is bound to MapId and Text to MapName, both with OnPropertyChanged, so
            // choosing an entry writes the id and the display name into zoneMapping at once.
            cmbMilestoneMaps.DataBindings.Add("SelectedValue", zoneMapping, "MapId", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbMilestoneMaps.DataBindings.Add("Text", zoneMapping, "MapName", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Adds Milestone Items in tree node recursively. 
        /// Items are filtered by delegate filterPredicate. 
        /// Node won't be added if it has no children or those do not match the filter.
        /// <param name="parentItem">Item from where the recursion started.</param>
        /// <param name="parentNode">Node from where the recursion started.</param>
        /// <param name="filterPredicate">Delegate to filter function.</param>
        /// </summary>
        private void AddItemRecursive(Item parentItem, TreeNode parentNode, Func<Item, bool> filterPredicate)
        {
            foreach (var childItem in parentItem.GetChildrenSorted())
            {
                int imageIndex;
                // Kinds missing from Util.KindToImageIndex, or an item without an FQID, fall back
                // to the hardware icon instead of aborting the tree build.
                try
                {
                    if (childItem.FQID.FolderType == FolderType.No)
                        imageIndex = Util.KindToImageIndex[childItem.FQID.Kind];
                    else
                        imageIndex = Util.FolderIconIx;
                }
                catch
                {
                    imageIndex = Util.HardwareIx;
                }
                var childNode = new TreeNode(childItem.Name)
                {
                    Tag = childItem,
                    ImageIndex = imageIndex,
                    SelectedImageIndex = imageIndex,
                    ToolTipText = childItem.FQID != null ? childItem.FQID.ToString() : childItem.Name
                };
                
                // Recursion comes before the parent decision, because childNode.Nodes is empty
                // until this call returns.
                AddItemRecursive(childItem, childNode, filterPredicate);

                // For easier filtering creates the entire tree view and shows only cameras that match the filter and their parents.
                if (filterPredicate(childItem) || childNode.Nodes.Count > 0)
                {
                    parentNode.Nodes.Add(childNode);
                }
                childNode.Expand();
            }
        }

        /// <summary>
        /// Handling Right arrow button click.
        /// Adds the cameras of the selected tree node to right side list view.
        /// </summary>
        private void btnMoveRight_Click(object sender, EventArgs e)
        {
            if (treeViewCameras.SelectedNode == null) return;
            var cameraItems = GetCameraItemsFromTreeNodeRecursive(treeViewCameras.SelectedNode);
            AddCamerasToListView(cameraItems);
            // Both arrows are disabled after adding, so the user has to select again.
            SetArrowButtons(false, false);
        }

        /// <summary>
        /// Gets camera items from the given tree node recursively. 
        /// If tree node is camera node, returns list of camera item.
        /// Otherwise goes recursively to child nodes under the given tree node.
        /// </summary>
        private List<Item> GetCameraItemsFromTreeNodeRecursive(TreeNode treeNode)
        {
            var cameraItems = new List<Item>();
            // A camera node returns only itself. Its child nodes, if any, are not visited.
            if (TreeNodeIsCameraNode(treeNode, out var cameraItem))
            {
                cameraItems.Add(cameraItem);
            }
            else
            {
                foreach (TreeNode child in treeNode.Nodes)
                {
                    cameraItems.AddRange(GetCameraItemsFromTreeNodeRecursive(child));
                }
            }
            return cameraItems;
        }

        /// <summary>
        /// Handling Left arrow button click.
        /// Removes a camera from right side list view.
        /// </summary>
        private void btnMoveLeft_Click(object sender, EventArgs e)
        {
            // The loop always acts on SelectedItems[0], and each removal shrinks SelectedItems.
            // The Tag must be the MilestoneCamera instance held in zoneMapping.Cameras, so that
            // Remove can find it.
            foreach (var selectedItem in listViewCameras.SelectedItems)
            {
                this.zoneMapping.Cameras.Remove((MilestoneCamera)listViewCameras.SelectedItems[0].Tag);
                listViewCameras.Items.Remove(listViewCameras.SelectedItems[0]);
            }

            SetArrowButtons(false, false);
            UpdateSaveButton();
        }

        /// <summary>
        /// Handling Selvirio zone selection.
        /// Opens zone selection dialog window.
        /// Sets the selected zone values to zoneMapping.
        /// <param name="sender">Select button.</param>
        /// </summary>
        private void btnSelectSelvirioZone_Click(object sender, EventArgs e)
        {
            // setting arrow buttons
            SetArrowButtons(false, false);

            var zoneSelectorForm = new ZoneSelectorForm(this.zoneMapping, this.MainUC);                   // "Zone selection" window
            var result = zoneSelectorForm.ShowDialog();

            // DialogResult.OK is returned when user closes the dialog window using 'Ok' button
            if (result == DialogResult.OK)
            {
                // Sets the selected zone values to be used in zone mapping and save them to be used in data binders.
                if (zoneSelectorForm.SelectedZone != null)
                {
                    this.zoneMapping.ZoneId = zoneSelectorForm.SelectedZone.ZoneId;
                    this.zoneMapping.ZoneName = zoneSelectorForm.SelectedZone.ZoneName;
                    // The text box is set directly as well, because its binding only writes to
                    // ZoneName on validation and does not refresh from it.
                    this.txtSelvirioZone.Text = this.zoneMapping.ZoneName;
                }
                else
                {
                    // An OK result with no zone chosen clears the zone, and UpdateSaveButton then
                    // disables Save.
                    this.zoneMapping.ZoneId = 0;
                    this.zoneMapping.ZoneName = null;
                    this.txtSelvirioZone.Text = null;
                }

            }
            zoneSelectorForm.Dispose();

            UpdateSaveButton();
        }

        /// <summary>
        /// Handling of camera search box's text changed event. 
        /// When text changes, the tree view is rebuilt with the cameras whose name contains the text.
        /// <param name="sender">Search input text box.</param>
        /// </summary>
        private void txtMilestoneCameraSearch_TextChanged(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);

            var filterString = ((TextBox)sender).Text;
            // An empty search box restores the unfiltered tree.
            if (string.IsNullOrEmpty(filterString))
            {
                this.BuildTreeViewCamerasFull();
                return;
            }

            // Searching only from tree view camera nodes.
            if (filterString.Length >= 1)
            {
                // The match ignores case and can occur anywhere in the name. Folders stay visible
                // only when they contain a matching camera.
                this.BuildTreeViewCamerasFiltered(item => item.Name.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        /// <summary>
        /// Handling the left's treeview's selection event when some camera node has been selected.
        /// </summary>
        private void treeViewCameras_AfterSelect(object sender, TreeViewEventArgs e)
        {
            StopCameraPreview();
            if (TreeNodeIsCameraNode(e.Node, out Item cameraItem))
            {
                StartCameraPreview(cameraItem);
            }
            // The right arrow is enabled for any selected node, including folders, whose cameras
            // are gathered recursively.
            SetArrowButtons(false, true);
        }

        /// <summary>
        /// Stops the camera live preview. 
        /// Sets the default camera icon for the picturebox.
        /// </summary>
        private void StopCameraPreview()
        {
            // StopCameraPreview does nothing before the first Init, which avoids LiveStop and
            // Close on a source that never started.
            if (!bitmapSource.IsInitialized) return;             // No need to stop the preview if it has not been started

            bitmapSource.LiveStop();
            bitmapSource.Close(false);
            this.pictureBoxCameraPreview.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.pictureBoxCameraPreview.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxCameraPreview.Image = Resources.VideoCameraIcon16x16;
        }

        /// <summary>
        /// Starts the camera live preview.
        /// </summary>
        /// <param name="cameraItem">Milestone Item of the selected camera.</param>
        private void StartCameraPreview(Item cameraItem)
        {
            // Starting is skipped only while this camera is already live; callers run
            // StopCameraPreview first, so a new selection never keeps showing the old camera.
            if (bitmapSource.IsInitialized && bitmapSource.Item == cameraItem) return;      // No need to start the preview again

            pictureBoxCameraPreview.Image = null;
            pictureBoxCameraPreview.SizeMode = PictureBoxSizeMode.Zoom;
            bitmapSource.Item = cameraItem;
            bitmapSource.Init();
            bitmapSource.LiveStart();
        }

        /// <summary>
        /// Handling list view's resize event. 
        /// Makes list view's only column as long as the list view itself.
        /// </summary>
        private void listViewCameras_Resize(object sender, EventArgs e)
        {
            SetLastColumnSize((ListView)sender);
        }

        /// <summary>
        /// Identifies if node is camera node (means: FolderType == No, which means no child nodes). Returns the camera item.
        /// <param name="node">Node to perform the check.</param>
        /// <param name="cameraItem">Item of the node if it is a camera node. Otherwise nul.</param>
        /// <returns>True if node is camera node.</returns>
        /// </summary>
        private bool TreeNodeIsCameraNode(TreeNode node, out Item cameraItem)
        {
            cameraItem = null;
            if (node == null) return false;
            if (!(node.Tag is Item item)) return false;
            // Only items whose FolderType is No count as cameras. Folders are expanded by
            // GetCameraItemsFromTreeNodeRecursive instead.
            if (item.FQID.FolderType != FolderType.No) return false;
            cameraItem = item;
            return true;
        }

        /// <summary>
        /// Identifies if camera is already added to zone mapping's cameras and list view (right) cameras. 
        /// The cameras are identified using the name.
        /// <param name="cameraItem">Item of the camera to identify.</param>
        /// <returns>True if camera is already added.</returns>
        /// </summary>
        private bool CameraIsAlreadyAdded(Item cameraItem)
        {
            // ContainsKey matches the ListViewItem.Name key, which is set to the camera name when
            // items are added.
            return listViewCameras.Items.ContainsKey(cameraItem.Name);
        }

        /// <summary>
        /// Sets the lists view's column size so that last column's right border is compatible with list view.
        /// <param name="listView">Lists view to perform the action for.</param>
        /// </summary>
        private void SetLastColumnSize(ListView listView)
        {
            // A width of -2 makes the last column stretch to fill the remaining width of the list
            // view.
            listView.Columns[listView.Columns.Count - 1].Width = -2;
        }

        /// <summary>
        /// Handling form closing event.
        /// Performs validation for zone mapping if the form is going to be closed with OK button.
        /// If form is closed with Cancel button, closes preview anyway.
        /// </summary>
        private void ZoneMappingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // Cancelling the close keeps the dialog open when Save is pressed while the
                // mapping is incomplete.
                if (!ValidateZoneMapping(zoneMapping))
                {
                    e.Cancel = true;

                    // Perform the validation for mapping cameras and zone map.
                    return;
                }
            }
            else
                JsonConvert.PopulateObject(zoneMappingAtOpen, zoneMapping, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });

            // The Guid.Empty id stands for the "no map" entry inserted at index 0 of the combo
            // list, so it is turned back into null MapId and MapName before the mapping leaves the
            // form.
            if (zoneMapping.MapId == Guid.Empty.ToString())
            {
                zoneMapping.MapId = null;
                zoneMapping.MapName = null;
            }
            
            // Closes preview
            bitmapSource.LiveStop();
            bitmapSource.Close(false);
        }

        /// <summary>
        /// Handling the double click mouse event for items in the left tree view of available cameras.
        /// Adds camera(s) to the right list view (if recursion not ended with dead end).
        /// </summary>
        private void treeViewCameras_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeViewCameras.SelectedNode == null) return;
            var cameraItems = GetCameraItemsFromTreeNodeRecursive(treeViewCameras.SelectedNode);
            AddCamerasToListView(cameraItems);
        }

        /// <summary>
        /// Adds camera to right input box, i.e. selected camera list.
        /// <param name="cameraItems">Items of cameras.</param>
        /// </summary>
        private void AddCamerasToListView(IEnumerable<Item> cameraItems)
        {
            foreach (var cameraItem in cameraItems)
            {
                // The limit is checked before each camera, so a folder with more cameras than free
                // slots adds them in tree order until the list holds 9 and silently skips the
                // rest.
                if (listViewCameras.Items.Count >= MappedCamerasCountMax) break;
                // Duplicates are found by display name (the list view item Name), not by camera
                // id, so two different cameras with the same name cannot both be added.
                if (!CameraIsAlreadyAdded(cameraItem))
                {
                    var milestoneCamera = new MilestoneCamera
                    {
                        Id = cameraItem.FQID.ObjectId.ToString(),
                        Name = cameraItem.Name
                    };
                    zoneMapping.Cameras.Add(milestoneCamera);
                    var listViewItem = new ListViewItem(cameraItem.Name)
                    {
                        Name = cameraItem.Name,
                        Tag = milestoneCamera
                    };
                    listViewCameras.Items.Add(listViewItem);
                }
            }

            UpdateSaveButton();
        }

        /// <summary>
        /// Handling the item drag send event between two list views.
        /// </summary>
        private void treeViewCameras_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var node = e.Item as TreeNode;
            var cameraItems = GetCameraItemsFromTreeNodeRecursive(node);
            // The payload is the List<Item> type that listViewCameras_DragDrop checks for, so both
            // sides must use the same type.
            DoDragDrop(cameraItems, DragDropEffects.Copy);
        }

        private void treeViewCameras_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void tableLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void tableLayoutPanel1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void listViewCameras_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        private void listViewCameras_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void listViewCameras_DragDrop(object sender, DragEventArgs e)
        {
            // Drops of any other data type are ignored.
            if (e.Data.GetDataPresent(typeof(List<Item>)))
            {
                var cameraItems = (List<Item>)e.Data.GetData(typeof(List<Item>));
                AddCamerasToListView(cameraItems);
            }
        }

        private void cmbMilestoneMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);
            UpdateSaveButton();
        }

        /// <summary>
        /// Sets the save button's Enabled value depending on if the zone mapping is valid.
        /// </summary>
        private void UpdateSaveButton()
        {
            btnSave.Enabled = ValidateZoneMapping(this.zoneMapping);
        }

        /// <summary>
        /// Validates the zone mapping.
        /// <param name="zoneMapping">Zone mapping to validate.</param>
        /// <returns>True if the zone mapping is valid.</returns>
        /// </summary>
        private bool ValidateZoneMapping(ZoneMapping zoneMapping)
        {
            // The mapping is valid when it has a zone id other than 0, a non-blank zone name and
            // at least one camera. The map is optional, and the parameter is ignored in favour of
            // this.zoneMapping.
            return this.zoneMapping.ZoneId != 0
                && !string.IsNullOrWhiteSpace(this.zoneMapping.ZoneName)
                && this.zoneMapping.Cameras.Count > 0;
        }

        /// <summary>
        /// Raises the Validating event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
        }

        /// <summary>
        /// Enables the left arrow button and shows the preview of the selected mapped camera.
        /// </summary>
        private void listViewCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewCameras.SelectedItems.Count == 0) return;
            SetArrowButtons(true, false);
            // The Tag here must be a MilestoneCamera with a Guid string in Id. Guid.Parse throws
            // if Id is not in Guid format.
            Guid cameraId = Guid.Parse((listViewCameras.SelectedItems[0].Tag as MilestoneCamera).Id);
            // Every top-level item is searched. A null result leaves the current preview running.
            var cameraItem = allCameraItems.Select(rootItem => GetItemFromHierarchyRecursive(cameraId, rootItem)).FirstOrDefault(item => item != null);
            if (cameraItem == null) return;

            StopCameraPreview();
            StartCameraPreview(cameraItem);
        }

        /// <summary>
        /// Recursive method searching camera item (camera id) from the whole items hierarchy.
        /// <param name="itemId">Guid of the item to search.</param>
        /// <param name="rootItem">Item of the system root node.</param>
        /// <returns>Milestone Item.</returns>
        /// </summary>
        private Item GetItemFromHierarchyRecursive(Guid itemId, Item rootItem)
        {
            if (rootItem.FQID.ObjectId == itemId) return rootItem;
            foreach (var child in rootItem.GetChildren())
            {
                var result = GetItemFromHierarchyRecursive(itemId, child);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Handling the mouse click event for items in the left tree view of available cameras.
        /// </summary>
        private void treeViewCameras_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            StopCameraPreview();
            if (TreeNodeIsCameraNode(e.Node, out Item cameraItem))
            {
                StartCameraPreview(cameraItem);
            }
        }

        private void txtSelvirioZone_Click(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);
        }

        private void txtMilestoneCameraSearch_Click(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);
        }

        private void cmbMilestoneMaps_Click(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);
        }

        private void listViewCameras_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right arrow is disabled here. The left arrow state is left to the
            // SelectedIndexChanged handler.
            btnMoveRight.Enabled = false;
            btnMoveRight.FlatAppearance.BorderColor = Color.Gray;
        }

        private void btnSave_EnabledChanged(object sender, EventArgs e)
        {
            // The colours follow the Enabled state, which UpdateSaveButton changes.
            SetButtonColors((Button)sender);
        }

        /// <summary>
        /// Paints the button. This makes it possible to have a text color different from the system color.
        /// </summary>
        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            // The button text is cleared so the default painting leaves it empty, and the text is
            // drawn here in ForeColor. That keeps white text readable when the button is disabled.
            button.Text = null;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter
                                  | TextFormatFlags.HorizontalCenter
                                  | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }

        private void btnSave_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Save);
        }

        #endregion Event handlers
    }
}

/*
 * Shows a dialog in which the user moves zones from a tree of maps and zones on the left into a
 * selection list on the right. Each constructor loads all maps, then each map's zones, on a worker
 * thread that it waits for. It then builds the left tree under one root and copies any zones
 * already chosen into the right tree. The arrow buttons, double-click and the search box either
 * move clones between the trees or filter the left tree. On confirm, Multiple mode rewrites the
 * zone list of the condition passed in and hands it to the parent control, while Single mode sets
 * SelectedZone from the first selected node, or to null.
 */
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;

using System.Windows.Forms;
using VideoOS.Platform;

namespace SelviRio.Plugins.Admin
{
    public class ZoneSelectorForm : Form
    {
        /// <summary>
        /// Filled by the worker thread in GetZones. It stays null when no client is returned or the
        /// map request yields null, and then PopulateTreeView adds nothing.
        /// </summary>
        List<SelviRioMap> allMaps;
		/// <summary>
		/// Keyed by map id. A repeated id makes Add throw, which the worker's catch logs, so the
		/// maps after it are not loaded.
		/// </summary>
		Dictionary<int, List<SelviRioZoneDto>> allZones = new Dictionary<int, List<SelviRioZoneDto>>();

        /// <summary>
        /// The map nodes as first built. Search rebuilds the visible tree from clones of these, so
        /// they keep their full subtrees whatever the filter shows.
        /// </summary>
        List<TreeNode> allMapNodes = new List<TreeNode>();
        /// <summary>
        /// In Single mode this is both the preselected input and, after confirm, the result.
        /// </summary>
        public ZoneMapping SelectedZone { get; private set; }
        private TreeNode _selectedNode_Disp;
        private TreeNode _selectedNode_Sel;

        /// <summary>
        /// Used only in Multiple mode. Its Zones list is cleared and refilled from the right tree
        /// on confirm.
        /// </summary>
        private EventMappingZoneCondition existingCondition;
        private UCRuleEditZones parentUC;

        SelviRioServerUserControl MainUC;

        ZoneSelectorFormSelectionMode selectionMode;

        private IContainer components;
        private TreeView treeView_Disp;
        private Button button_To;
        private Button button_Back;
        private TreeView treeView_Sel;
        private Button button_Cancel;
        private Button button_Ok;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox TB_SearchBar;
        private Label lblTitle;
        private PictureBox pictureBox1;

        /// <summary>
        /// Used for picking several zones. InitializeComponent must come first because SetLanguage
        /// and the loading steps touch its controls. Unlike the single-zone constructor, it sets no
        /// node sorter, so maps and zones keep the order the server returned.
        /// </summary>
        public ZoneSelectorForm(SelviRioServerUserControl mainUC, EventMappingZoneCondition zoneCondition, UCRuleEditZones parentUC)
        {
            InitializeComponent();
            SetLanguage();

            MainUC = mainUC;
            // create from Rule Editor
            selectionMode = ZoneSelectorFormSelectionMode.Multiple;
            existingCondition = zoneCondition;
            this.parentUC = parentUC;
            // Both arrows start disabled until a node is clicked.
            SetArrowButtons(false, false);
            GetZones();
            PopulateTreeView();
        }

        /// <summary>
        /// The left flag drives the Back button and the right flag the To button. An enabled button
        /// gets the blue border and a disabled one the gray border.
        /// </summary>
        private void SetArrowButtons(bool left, bool right)
        {
            if (left)
            {
                button_Back.Enabled = true;
                button_Back.FlatAppearance.BorderColor = Color.FromArgb(0, 118, 168);
            }
            else
            {
                button_Back.Enabled = false;
                button_Back.FlatAppearance.BorderColor = Color.Gray;
            }
            if (right)
            {
                button_To.Enabled = true;
                button_To.FlatAppearance.BorderColor = Color.FromArgb(0, 118, 168);
            }
            else
            {
                button_To.Enabled = false;
                button_To.FlatAppearance.BorderColor = Color.Gray;
            }
        }

        public ZoneSelectorForm(ZoneMapping selectedZone, SelviRioServerUserControl mainUC)
        {
            InitializeComponent();
            // The sorter is set before any node is added, so the left tree is ordered by node text
            // at every level.
            treeView_Disp.TreeViewNodeSorter = new NodeSorter();

            SetLanguage();

            MainUC = mainUC;

            selectionMode = ZoneSelectorFormSelectionMode.Single;

            SelectedZone = selectedZone;

            SetArrowButtons(false, false);
            GetZones();
            PopulateTreeView();
        }

        /// <summary>
        /// Overwrites the designer texts, so it has to run after InitializeComponent.
        /// </summary>
        private void SetLanguage()
        {
            this.Text = LangUCGlobal.ZoneSelectorForm_lblTitle;
            lblTitle.Text = LangUCGlobal.ZoneSelectorForm_lblTitle;

            button_Cancel.Text = LangUCGlobal.Btn_Cancel;
            button_Ok.Text = LangUCGlobal.Btn_OK;
        }

  

        /// <summary>
        /// Makes one request for the maps and then one per map for its zones, blocking on each with
        /// Result. Because of the Join, the constructor, and so the calling UI thread, waits until
        /// every request has finished or failed.
        /// </summary>
        private void GetZones()
        {
            try
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        SelviRioHTTPClient client = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(MainUC.selviRioSettings);
                        // With no client, allMaps stays null and the left tree remains empty,
                        // which Button_Ok_Click then treats as nothing loaded.
                        if (client == null) return;
                        allMaps = client.GETFindAllMaps().Result;
                        if (allMaps == null) return;
                        foreach (SelviRioMap map in allMaps)
                        {
                            List<SelviRioZoneDto> zones = client.GetZonesByMapId(map.id).Result;
                            allZones.Add(map.id, zones);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex, "INIT");
                    }
                });
                thread.Start();
                // Waits until loading has finished, so the tree is built from everything loaded
                // and the worker thread no longer writes to allMaps and allZones while the UI
                // thread reads them.
                thread.Join();
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "INIT");
            }
        }

        /// <summary>
        /// Builds a root with one child per map, tagged with the map id. It then hangs each map's
        /// zones under the matching map node, recursing into nested zones, and finally copies the
        /// preselection into the right tree.
        /// </summary>
        private void PopulateTreeView()
        {
            if (allMaps == null || allZones == null)
            {
                return;
            }

            TreeNode rootNode = new TreeNode("All Maps");
            treeView_Disp.Nodes.Add(rootNode);
            rootNode.Expand();

            foreach (SelviRioMap map in allMaps)
            {
                // The name "map" is the only marker that separates map nodes from zone nodes,
                // whose Name stays empty.
                TreeNode newNode = new TreeNode(map.name) { Name = "map" };
                newNode.Tag = map.id;
                rootNode.Nodes.Add(newNode);
                allMapNodes.Add(newNode);
                newNode.Expand();
            }

            foreach (var zoneEntry in allZones)
            {

                foreach (TreeNode mapNode in allMapNodes)
                {
                    // Tag and key are compared as strings. For example, Tag 7 and key 7 both give
                    // "7".
                    if (mapNode.Tag.ToString() == zoneEntry.Key.ToString())
                    {
                        // add to map children
                        foreach (SelviRioZoneDto zone in zoneEntry.Value)
                        {
                            TreeNode zoneNode = new TreeNode(zone.Name);
                            zoneNode.Tag = zone.Id;
                            mapNode.Nodes.Add(zoneNode);
                            // add child zones
                            if (zone.Children.Count > 0)
                            {
                                AddChildrenRec(zone, zoneNode);
                            }
                            mapNode.Expand();
                        }
                        // Stops at the first matching map node, so each zone list is attached
                        // once.
                        break;
                    }
                }
            }

            CheckExistingSelection(rootNode);
        }

        /// <summary>
        /// Walks depth-first from the given node, comparing each non-map node's tag with the saved
        /// ids as strings. Matches are cloned into the right tree. In Multiple mode the nested call
        /// runs again for every saved zone, so subtrees are rescanned many times, and
        /// NodeAlreadyPresent is what keeps the result free of duplicates.
        /// </summary>
        private void CheckExistingSelection(TreeNode n)
        {
            switch (selectionMode)
            {
                case ZoneSelectorFormSelectionMode.Multiple:
                    if (existingCondition != null && existingCondition.Zones != null)
                    {
                        foreach (EventMappingZone savedZone in existingCondition.Zones)
                        {
                            foreach (TreeNode childNode in n.Nodes)
                            {
                                if (childNode.Tag != null && childNode.Name != "map")
                                {
                                    if (childNode.Tag.ToString() == savedZone.Id.ToString() && !NodeAlreadyPresent(treeView_Sel.Nodes, childNode))
                                    {
                                        treeView_Sel.Nodes.Add((TreeNode)childNode.Clone());
                                        // Ends only the scan of this level for the current saved
                                        // zone, and then goes on with the next saved zone.
                                        break;
                                    }
                                }
                                if (childNode.Nodes != null && childNode.Nodes.Count > 0)
                                {
                                    CheckExistingSelection(childNode);
                                }
                            }
                        }
                    }
                    break;
                case ZoneSelectorFormSelectionMode.Single:
                    if (SelectedZone != null)
                    {
                        foreach (TreeNode childNode in n.Nodes)
                        {
                            if (childNode.Tag != null && childNode.Name != "map")
                            {
                                if (childNode.Tag.ToString() == SelectedZone.ZoneId.ToString() && !NodeAlreadyPresent(treeView_Sel.Nodes, childNode))
                                {
                                    treeView_Sel.Nodes.Add((TreeNode)childNode.Clone());
                                    // Returns from this recursion level only; outer levels keep
                                    // walking, but NodeAlreadyPresent prevents a second copy of
                                    // the same id.
                                    return;
                                }
                            }
                            if (childNode.Nodes != null && childNode.Nodes.Count > 0)
                            {
                                CheckExistingSelection(childNode);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds one node per child zone, tagged with its id, and recurses, so the tree depth
        /// follows the nesting of the zone data.
        /// </summary>
        private void AddChildrenRec(SelviRioZoneDto zone, TreeNode parent)
        {
            foreach (SelviRioZoneDto childZone in zone.Children)
            {
                TreeNode childNode = new TreeNode(childZone.Name);
                childNode.Tag = childZone.Id;
                parent.Nodes.Add(childNode);
                if (childZone.Children.Count > 0)
                {
                    AddChildrenRec(childZone, childNode);
                }
            }
        }

        /// <summary>
        /// Orders nodes by their Text using string.CompareTo, which is culture-sensitive.
        /// </summary>
        public class NodeSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;

                return tx.Text.CompareTo(ty.Text);
            }

        }

        private void TreeView_Disp_MouseClick(object sender, MouseEventArgs e)
        {
            // HitTest returns null for a click on empty space, and then both the stored node and
            // the arrow state stay as they were.
            TreeNode clickedNode = treeView_Disp.HitTest(e.Location).Node;

            if (clickedNode != null)
            {
                _selectedNode_Disp = clickedNode;
                SetArrowButtons(false, CanTryAddingTreeNodeToSelection(_selectedNode_Disp));
            }
        }

        private void TreeView_Sel_MouseClick(object sender, MouseEventArgs e)
        {

            TreeNode clickedNode = treeView_Sel.HitTest(e.Location).Node;

            if (clickedNode != null)
            {
                // Clicking any node in the right tree enables Back and disables To.
                SetArrowButtons(true, false);
                _selectedNode_Sel = clickedNode;
            }
        }

        /// <summary>
        /// Indicates if the node can be added from the display tree view to the selection tree view.
        /// </summary>
        /// <param name="treeNode">node to add</param>
        /// <returns>indication if the rule can be applied or not</returns>
        private bool CanTryAddingTreeNodeToSelection(TreeNode treeNode)
        {
            // Only zone nodes qualify. The root has no Parent, and map nodes (clones too) are named "map".
            // In Single mode the selection must also be empty, so at most one zone is ever picked.
            return (treeNode != null && treeNode.Parent != null && treeNode.Name != "map" && (selectionMode == ZoneSelectorFormSelectionMode.Multiple || treeView_Sel.Nodes.Count == 0));
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the form closes after this handler
        /// runs.
        /// </summary>
        private void Button_Ok_Click(object sender, EventArgs e)
        {
            // Nothing loaded, so the selection pane could not show the existing choice; it is kept.
            if (treeView_Disp.Nodes.Count == 0)
                return;
            switch (selectionMode)
            {
                case ZoneSelectorFormSelectionMode.Multiple:
                    // Edits the caller's condition object in place. Only the top-level nodes of
                    // the right tree are read, so child zones cloned along with a parent zone are
                    // not added.
                    existingCondition.Zones.Clear();
                    foreach (TreeNode n in treeView_Sel.Nodes)
                    {
                        existingCondition.Zones.Add(new SelviRio.Common.EventMappingZone { Id = int.Parse(n.Tag.ToString()), Name = n.Text });
                    }
                    parentUC.condition = existingCondition;
                    break;
                case ZoneSelectorFormSelectionMode.Single:
                    if (treeView_Sel.Nodes.Count > 0)
                    {
                        TreeNode selectedNode = treeView_Sel.Nodes[0];
                        // The tag is parsed back from its string form into the integer zone id.
                        SelectedZone = new ZoneMapping { ZoneId = int.Parse(selectedNode.Tag.ToString()), ZoneName = selectedNode.Text };
                    }
                    else
                    {
                        SelectedZone = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Compares tags as strings, and only against the top-level nodes of the collection, not
        /// their descendants.
        /// </summary>
        private bool NodeAlreadyPresent(TreeNodeCollection treeNodes, TreeNode node)
        {
            foreach (TreeNode n in treeNodes)
            {
                if (n.Tag.ToString() == node.Tag.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clone copies the node's whole subtree, so moving a zone also shows its child zones under
        /// it. Both arrows are then disabled until the next click.
        /// </summary>
        private void Button_To_Click(object sender, EventArgs e)
        {
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
            {
                return;
            }

            if (!NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp))
            {
                treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
            }
            SetArrowButtons(false, false);
        }

        /// <summary>
        /// Both arrows are disabled afterwards, so a further removal needs a new click in the right
        /// tree.
        /// </summary>
        private void Button_Back_Click(object sender, EventArgs e)
        {
            if (_selectedNode_Sel != null)
            {
                treeView_Sel.Nodes.Remove(_selectedNode_Sel);
            }
            SetArrowButtons(false, false);
        }

        /// <summary>
        /// Relies on _selectedNode_Disp, which the MouseClick handler set for the same click.
        /// Unlike Button_To_Click, it leaves the arrow state unchanged.
        /// </summary>
        private void TreeView_Disp_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // if the current node is not a map node
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
            {
                return;
            }

            if (!NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp))
            {
                treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
            }
        }

        /// <summary>
        /// Keeps the root and replaces only its children. Non-empty text rebuilds the children
        /// through BuildFilteredTree, and empty text restores clones of every map node.
        /// </summary>
        private void TB_Search_TextChanged(object sender, EventArgs e)
        {
            if (treeView_Disp.Nodes.Count == 0)
            {
                return;
            }
            if (TB_SearchBar.Text != string.Empty)
            {
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode tn in allMapNodes)
                {
                    BuildFilteredTree(tn);
                }
            }
            else
            {
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode tn in allMapNodes)
                {
                    treeView_Disp.Nodes[0].Nodes.Add((TreeNode)tn.Clone());
                }
            }
            treeView_Disp.Nodes[0].ExpandAll();
        }

        /// <summary>
        /// Matches a case-insensitive substring. A matching node is added, with its whole subtree,
        /// directly under the root, and its descendants are not searched separately; a node that
        /// does not match is searched through its children. For example, "door" on map "Lobby" with
        /// zone "Front Door" and its child "Door Sensor" adds "Front Door" with "Door Sensor" under
        /// it, and adds "Door Sensor" only once.
        /// </summary>
        private void BuildFilteredTree(TreeNode tn)
        {
            if (tn.Text.ToLower().Contains(TB_SearchBar.Text.ToLower()))
            {
                treeView_Disp.Nodes[0].Nodes.Add((TreeNode)tn.Clone());
            }
            else
            {
                if (tn.Nodes.Count > 0)
                {
                    foreach (TreeNode child in tn.Nodes)
                    {
                        BuildFilteredTree(child);
                    }
                }
            }
        }

        /// <summary>
        /// Typing replaces the left tree's nodes with new clones, so the arrows are disabled rather
        /// than left pointing at a node that may no longer be shown.
        /// </summary>
        private void TB_SearchBar_Click(object sender, EventArgs e)
        {
            SetArrowButtons(false, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column table: the left tree, a fixed 81-pixel column with the arrow
        /// buttons, and the right tree. Cancel and Confirm close the form through their
        /// DialogResult, and only Confirm has a Click handler. The title and button texts set here
        /// are replaced by SetLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZoneSelectorForm));
            this.treeView_Disp = new TreeView();
            this.button_To = new Button();
            this.button_Back = new Button();
            this.treeView_Sel = new TreeView();
            this.button_Cancel = new Button();
            this.button_Ok = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.TB_SearchBar = new TextBox();
            this.lblTitle = new Label();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView_Disp
            // 
            this.treeView_Disp.Dock = DockStyle.Fill;
            this.treeView_Disp.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Disp.Location = new Point(0, 0);
            this.treeView_Disp.Margin = new Padding(0);
            this.treeView_Disp.Name = "treeView_Disp";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Disp, 2);
            this.treeView_Disp.Size = new Size(350, 418);
            this.treeView_Disp.TabIndex = 1;
            this.treeView_Disp.MouseClick += new MouseEventHandler(this.TreeView_Disp_MouseClick);
            this.treeView_Disp.MouseDoubleClick += new MouseEventHandler(this.TreeView_Disp_MouseDoubleClick);
            // 
            // button_To
            // 
            this.button_To.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.button_To.BackColor = Color.White;
            this.button_To.Enabled = false;
            this.button_To.FlatAppearance.BorderColor = Color.FromArgb(0, 118, 168);
            this.button_To.FlatAppearance.BorderSize = 2;
            this.button_To.FlatStyle = FlatStyle.Flat;
            this.button_To.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.button_To.ForeColor = Color.FromArgb(0, 118, 168);
            this.button_To.Image = Resources.MoveRightIcon16x16;
            this.button_To.Location = new Point(353, 177);
            this.button_To.Name = "button_To";
            this.button_To.Size = new Size(75, 29);
            this.button_To.TabIndex = 2;
            this.button_To.UseVisualStyleBackColor = false;
            this.button_To.Click += new EventHandler(this.Button_To_Click);
            // 
            // button_Back
            // 
            this.button_Back.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.button_Back.BackColor = Color.White;
            this.button_Back.Enabled = false;
            this.button_Back.FlatAppearance.BorderColor = Color.FromArgb(0, 118, 168);
            this.button_Back.FlatAppearance.BorderSize = 2;
            this.button_Back.FlatStyle = FlatStyle.Flat;
            this.button_Back.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.button_Back.ForeColor = Color.FromArgb(0, 118, 168);
            this.button_Back.Image = Resources.MoveLeftIcon16x16;
            this.button_Back.Location = new Point(353, 212);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new Size(75, 29);
            this.button_Back.TabIndex = 4;
            this.button_Back.UseVisualStyleBackColor = false;
            this.button_Back.Click += new EventHandler(this.Button_Back_Click);
            // 
            // treeView_Sel
            // 
            this.treeView_Sel.Dock = DockStyle.Fill;
            this.treeView_Sel.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Sel.Location = new Point(431, 0);
            this.treeView_Sel.Margin = new Padding(0);
            this.treeView_Sel.Name = "treeView_Sel";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Sel, 2);
            this.treeView_Sel.ShowPlusMinus = false;
            this.treeView_Sel.Size = new Size(350, 418);
            this.treeView_Sel.TabIndex = 3;
            this.treeView_Sel.MouseClick += new MouseEventHandler(this.TreeView_Sel_MouseClick);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.BackColor = Color.White;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.FlatAppearance.BorderSize = 2;
            this.button_Cancel.FlatStyle = FlatStyle.Flat;
            this.button_Cancel.Font = new Font("Tahoma", 12F);
            this.button_Cancel.ForeColor = Color.FromArgb(0, 118, 168);
            this.button_Cancel.Location = new Point(649, 552);
            this.button_Cancel.Margin = new Padding(3, 36, 3, 0);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 29);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Ok.BackColor = Color.FromArgb(0, 118, 168);
            this.button_Ok.DialogResult = DialogResult.OK;
            this.button_Ok.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0, 0);
            this.button_Ok.FlatAppearance.BorderSize = 0;
            this.button_Ok.FlatStyle = FlatStyle.Flat;
            this.button_Ok.Font = new Font("Tahoma", 12F);
            this.button_Ok.ForeColor = Color.White;
            this.button_Ok.Location = new Point(730, 552);
            this.button_Ok.Margin = new Padding(3, 36, 0, 0);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new Size(75, 29);
            this.button_Ok.TabIndex = 6;
            this.button_Ok.Text = "&Confirm";
            this.button_Ok.UseVisualStyleBackColor = false;
            this.button_Ok.Click += new EventHandler(this.Button_Ok_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.treeView_Sel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeView_Disp, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_Back, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.button_To, 1, 0);
            this.tableLayoutPanel1.Font = new Font("Arial", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(24, 98);
            this.tableLayoutPanel1.Margin = new Padding(0, 3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(781, 418);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // TB_SearchBar
            // 
            this.TB_SearchBar.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TB_SearchBar.Location = new Point(59, 63);
            this.TB_SearchBar.Name = "TB_SearchBar";
            this.TB_SearchBar.Size = new Size(315, 27);
            this.TB_SearchBar.TabIndex = 0;
            this.TB_SearchBar.Click += new EventHandler(this.TB_SearchBar_Click);
            this.TB_SearchBar.TextChanged += new EventHandler(this.TB_Search_TextChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.Location = new Point(24, 24);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(212, 29);
            this.lblTitle.TabIndex = 22;
            this.lblTitle.Text = "SelviRio zones";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Search;
            this.pictureBox1.Location = new Point(24, 63);
            this.pictureBox1.Margin = new Padding(0, 3, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(29, 29);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // ZoneSelectorForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(829, 605);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.TB_SearchBar);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(845, 644);
            this.Name = "ZoneSelectorForm";
            this.Padding = new Padding(24);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select an SelviRio zone";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Indicates the mode you want to open the event selector form in.
    /// </summary>
    public enum EventSelectorFormOpenMode : int { Event = 0, EventType = 1, Diagnostics = 2 }

    public enum ZoneMappingFormOpenMode : int { Add = 0, Edit = 1 }

    /// <summary>
    /// Indicates the mode you want to open the zone selector form in.
    /// </summary>
    public enum ZoneSelectorFormSelectionMode { Multiple, Single }
}

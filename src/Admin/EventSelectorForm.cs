/*
 * Lets the user pick event types or single events for a parent control and writes the choice back
 * to it. The constructor loads every event spec and event type from the server on a worker thread
 * and waits for both. It then builds the left tree: a root, one node per type and, outside
 * event-type mode, each event under its type. Nodes move into the flat right-hand list by arrow
 * button or double click, and the search box rebuilds the left tree as flat matches. OK turns the
 * right list into a new condition on the parent, or into a single chosen name in diagnostics mode,
 * comparing node Tags with server ids as strings.
 */
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Linq;
using Microsoft.IdentityModel.Tokens;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// At most one of the three parent fields is assigned, chosen by the mode flags in the
    /// constructor, and each later branch reads only the field that matches those flags.
    /// </summary>
    public class EventSelectorForm : Form
    {
        /// <summary>
        /// Null until the server load succeeds, and it stays null if the first request throws;
        /// BuildTreeView and OK both read it.
        /// </summary>
        private List<SelviRioEventSpecDto> allEvents;
        /// <summary>
        /// Starts as an empty list, so a failed load leaves it empty rather than null unless the
        /// server itself returns null.
        /// </summary>
        private List<SelviRioEventTypeDto> eventTypes = new List<SelviRioEventTypeDto>();
        internal List<string> aeroEventNames = new List<string>();
        /// <summary>
        /// The original type nodes from BuildTreeView. Search clears them out of the tree, but this
        /// list keeps them with their event children, so it is the source for filtering and
        /// restoring, and the reference for recognising type nodes in
        /// CanTryAddingTreeNodeToSelection.
        /// </summary>
        private List<TreeNode> allEventTypesNodes = new List<TreeNode>();
        /// <summary>
        /// Last node clicked in each tree; the arrow buttons act on these rather than on the
        /// TreeView's own SelectedNode.
        /// </summary>
        private TreeNode _selectedNode_Disp = null;
        private TreeNode _selectedNode_Sel = null;

        private SelviRioServerUserControl MainUC = null;
        private UCRuleEditEvents _parentUC = null;
        private UCRuleEditEventTypes _parentUCTypes = null;
        private UCDiagnostic _parentUCDiag = null;
        /// <summary>
        /// Diagnostics takes precedence over event-type mode when choosing the parent and the OK
        /// result, but event-type mode still decides whether events are listed and which title is
        /// shown.
        /// </summary>
        private bool _eventTypeMode;
        private bool _diagnostics;

        private IContainer components = null;
        private TreeView treeView_Disp;
        private Button button_To;
        private Button button_Back;
        private TreeView treeView_Sel;
        private Button button_Ok;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button_Cancel;
        private TextBox TB_SearchBar;
        private Label lblTitle;
        private PictureBox pictureBox1;

        /// <summary>
        /// parentUC must be the type the flags select: UCDiagnostic when diagnostics is set, else
        /// UCRuleEditEventTypes or UCRuleEditEvents; any other type throws InvalidCastException
        /// here. GetEvents blocks until the server answers, so the trees are filled, or left empty
        /// on failure, before the constructor returns.
        /// </summary>
        public EventSelectorForm(UserControl parentUC, SelviRioServerUserControl mainUC, 
                                    bool eventTypeMode, bool diagnostics)
        {
            InitializeComponent();
            // Keeps the left tree ordered by NodeSorter; the right tree has no sorter, so it keeps
            // the order nodes were added in.
            treeView_Disp.TreeViewNodeSorter = new NodeSorter();

            this.MainUC = mainUC;

            this._eventTypeMode = eventTypeMode;
            this._diagnostics = diagnostics;

            if (_diagnostics)
            {
                _parentUCDiag = (UCDiagnostic)parentUC;
            }
            else if (_eventTypeMode)
            {
                _parentUCTypes = (UCRuleEditEventTypes)parentUC;
            }
            else
            {
                _parentUC = (UCRuleEditEvents)parentUC;
            }

            // on load
            SetArrowButtons(left: false, right: false);
            // Replaces the texts set by the designer.
            SetLanguage();

            GetEvents();
            BuildTreeView();
        }

        /// <summary>
        /// Each arrow is either enabled with the blue border that matches the OK button background,
        /// or disabled with a gray border, so the border shows which move is possible.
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

        private void SetLanguage()
        {
            // The title depends only on _eventTypeMode, so diagnostics mode shows the same titles
            // as the other modes.
            Text = _eventTypeMode ? LangUCGlobal.EventSelectorForm_lblTitleEventType : LangUCGlobal.EventSelectorForm_lblTitle; ;
            lblTitle.Text = _eventTypeMode ? LangUCGlobal.EventSelectorForm_lblTitleEventType : LangUCGlobal.EventSelectorForm_lblTitle; 
            button_Cancel.Text = LangUCGlobal.Btn_Cancel;
            button_Ok.Text = LangUCGlobal.Btn_OK;
        }

        /// <summary>
        /// Both requests run in order on one worker thread. If the first throws, the second is
        /// never made and allEvents stays null; if only the second throws, eventTypes stays empty
        /// and the tree gets a root with no types.
        /// </summary>
        private void GetEvents()
        {
            try
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        // .Result blocks the worker, not the UI thread, which waits in Join below.
                        allEvents = SelviRioHttpClientProvider.Instance
                                                               .GetSelviRioHttpClientFor(MainUC.selviRioSettings)
                                                               .GetAllEventSpecs().Result;

                        eventTypes = SelviRioHttpClientProvider.Instance
                                                                .GetSelviRioHttpClientFor(MainUC.selviRioSettings)
                                                                .GetAllEventTypes().Result;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log($"Error in {nameof(EventSelectorForm)} GetEvents(): " + ex.Message, addLog: false);
                    }
                });

                thread.Start();
                // Waits until the worker thread has finished, so the tree is built from both
                // complete lists and the worker never assigns them afterwards.
                thread.Join();
            }
            catch (Exception ex)
            {
                // Covers creating and starting the thread; exceptions inside the worker are logged
                // there and never reach this handler.
                Logger.Log(ex);
            }
        }

        private void BuildTreeView()
        {
            // allEvents starts null, so a failed load leaves the display tree without even its
            // root node.
            if (eventTypes == null || allEvents == null)
                return;

            TreeNode rootNode = new TreeNode("All Event Types");
            treeView_Disp.Nodes.Add(rootNode);
            rootNode.Expand();

            foreach (SelviRioEventTypeDto item in eventTypes)
            {
                // Tag holds the server id as an object; later code compares it through ToString.
                TreeNode newNode = new TreeNode
                {
                    Text = item.Name,
                    Tag = item.Id,
                };
                rootNode.Nodes.Add(newNode);
                allEventTypesNodes.Add(newNode);
                newNode.Expand();
            }
            // In event-type mode the type nodes stay leaves, so only types can be chosen.
            if (!_eventTypeMode)
            {
                foreach (SelviRioEventSpecDto item in allEvents)
                {
                    foreach (TreeNode typeNode in allEventTypesNodes)
                    {
                        if (item.EventType != null)
                        {
                            // Each event goes under the first type node whose Tag text equals its
                            // type id, and the break ends the search; events with no type or an
                            // unknown type id are not shown at all.
                            if (item.EventType.Id.ToString() == typeNode.Tag.ToString())
                            {
                                typeNode.Nodes.Add(new TreeNode
                                {
                                    Text = item.Name,
                                    Tag = item.Id
                                });
                                typeNode.Expand();
                                break;
                            }
                        }
                    }
                }
            }
            // Diagnostics mode opens with an empty selection; the other modes preload the parent's
            // current condition.
            if (!_diagnostics)
                CheckExistingSelection(rootNode);
        }

        /// <summary>
        /// Called with the root, it walks the children and recurses into any child that has
        /// children, adding a clone of each node whose Tag and Text both equal a stored entry. Each
        /// recursion loops over the whole stored list again, so duplicates are kept out only by
        /// NodeAlreadyPresent. A stored entry whose name differs from the server's now no longer
        /// matches and is not preloaded.
        /// </summary>
        private void CheckExistingSelection(TreeNode n)
        {
            if (_eventTypeMode)
            {
                if (_parentUCTypes.condition != null
                    && !_parentUCTypes.condition.EventTypes.IsNullOrEmpty())
                {
                    foreach (EventMappingEventType eventType in _parentUCTypes.condition.EventTypes)
                    {
                        foreach (TreeNode item in n.Nodes)
                        {
                            //event type check
                            if (item.Tag != null
                                && item.Tag.ToString() == eventType.Id.ToString()
                                && item.Text == eventType.Name
                                && !NodeAlreadyPresent(treeView_Sel.Nodes, item))
                            {
                                treeView_Sel.Nodes.Add((TreeNode)item.Clone());
                                break;
                            }
                            else if (item.Nodes != null && item.Nodes.Count > 0)// event check
                            {
                                CheckExistingSelection(item);
                            }
                        }
                    }
                }
            }
            else
            {
                // The condition object itself is read without a check here; only its list may be
                // null.
                if (_parentUC.condition.SelvirioEventNames != null)
                {
                    foreach (SelviRioEventSpecDto spec in _parentUC.condition.SelvirioEventNames)
                    {
                        foreach (TreeNode item in n.Nodes)
                        {
                            //event type check
                            if (item.Tag != null
                                && item.Tag.ToString() == spec.Id.ToString()
                                && item.Text == spec.Name
                                && !NodeAlreadyPresent(treeView_Sel.Nodes, item))
                            {
                                treeView_Sel.Nodes.Add((TreeNode)item.Clone());
                                break;
                            }
                            else if (item.Nodes != null && item.Nodes.Count > 0)// event check
                            {
                                CheckExistingSelection(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A click here always turns the left arrow off and turns the right one on only for a node
        /// that can be added.
        /// </summary>
        private void TreeView_Disp_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode n = treeView_Disp.HitTest(e.Location).Node;
            if (n == null)
                return;

            _selectedNode_Disp = n;

            // automatically set arrow (databinding)
            SetArrowButtons(false, CanTryAddingTreeNodeToSelection(_selectedNode_Disp));
        }

        /// <summary>
        /// Refuses null, the root and, outside event-type mode, any node with the same Text and Tag
        /// as an original type node. The value comparison is needed because search and restore put
        /// clones of type nodes into the tree, which differ from the originals by reference.
        /// Example: in event mode a type "Alarms" with Tag 5, or its clone, is refused, while an
        /// event under it is accepted.
        /// </summary>
        private bool CanTryAddingTreeNodeToSelection(TreeNode treeNode)
        {
            return treeNode != null
                   && treeNode.Parent != null //can't be root
                   && (_eventTypeMode || !allEventTypesNodes.Any(type => type.Text == treeNode.Text && type.Tag.Equals(treeNode.Tag))); // when event selection, can't click any event type (search shows copies of them)
        }

        /// <summary>
        /// Only removal is offered for the right list, and the clicked node is kept for
        /// Button_Back_Click.
        /// </summary>
        private void TreeView_Sel_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode n = treeView_Sel.HitTest(e.Location).Node;
            if (n == null)
                return;

            // automatically set arrow (databinding)
            SetArrowButtons(true, false);
            _selectedNode_Sel = n;
        }

        /// <summary>
        /// Looks only at the top level of the collection and compares Text alone, so two events
        /// with the same name under different types cannot both be selected.
        /// </summary>
        private bool NodeAlreadyPresent(TreeNodeCollection treeNodes, TreeNode node)
        {
            foreach (TreeNode existingNode in treeNodes)
            {
                if (existingNode.Text == node.Text)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a clone so the left tree keeps its own node; in diagnostics mode nothing more is
        /// added once one node is selected. Both arrows are turned off afterwards, so another move
        /// needs a new click.
        /// </summary>
        private void Button_To_Click(object sender, EventArgs e)
        {
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
                return;
            if (!NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp))
            {
                if (!_diagnostics || treeView_Sel.Nodes.Count < 1)
                    treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
            }
            SetArrowButtons(left: false, right: false);

        }

        /// <summary>
        /// The stored node is not reset, but the left arrow stays off until the right list is
        /// clicked again.
        /// </summary>
        private void Button_Back_Click(object sender, EventArgs e)
        {
            if (_selectedNode_Sel != null)
            {
                treeView_Sel.Nodes.Remove(_selectedNode_Sel);
            }
            SetArrowButtons(left: false, right: false);

        }

        /// <summary>
        /// Double click uses the node stored by the preceding MouseClick, and like the arrow
        /// button it applies the single-entry limit of diagnostics mode.
        /// </summary>
        private void TreeView_Disp_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
                return;

            if (_selectedNode_Disp != null)
            {
                // The arrow states are left as the preceding click set them.
                if (!NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp)
                    && (!_diagnostics || treeView_Sel.Nodes.Count < 1))
                {
                    treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
                }
            }
        }

        /// <summary>
        /// Matching nodes are cloned directly under the root, flattened out of their type; without
        /// a root (nothing loaded) there is nothing to filter.
        /// </summary>
        private void TB_SearchBar_TextChanged(object sender, EventArgs e)
        {
            if (treeView_Disp.Nodes.Count == 0)
                return;
            // Each keystroke rebuilds the root's children from the originals, so it searches the
            // full set rather than the previous result.
            if (TB_SearchBar.Text != string.Empty) 
            {
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode tn in allEventTypesNodes)
                {
                    // Start recursive search for matching nodes
                    BuildFilteredTree(tn);
                }
                treeView_Disp.Nodes[0].ExpandAll();
            }
            else
            {
                // On cancel restore all nodes
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode item in allEventTypesNodes)
                {
                    // The restore uses clones, so allEventTypesNodes keeps the originals.
                    treeView_Disp.Nodes[0].Nodes.Add((TreeNode)item.Clone());
                }
                treeView_Disp.Nodes[0].ExpandAll();
            }
        }

        // found recursion to filter the treeNodes on https://stackoverflow.com/questions/28868386/filter-items-of-a-treeview-in-c-sharp
        private void BuildFilteredTree(TreeNode tn)
        {
            // A case-insensitive substring test; a matching node is cloned with its whole subtree,
            // so its children are not searched. Example, search "temp": a type "Temperature"
            // appears with all its events, while an event "TempHigh" under type "Sensors" appears
            // alone under the root.
            if (tn.Text.ToLower().Contains(TB_SearchBar.Text.ToLower()))
            {
                treeView_Disp.Nodes[0].Nodes.Add((TreeNode)tn.Clone()); // add node
                return;
            }
            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in tn.Nodes)
                {
                    BuildFilteredTree(childNode); // add subnode
                }
            }
        }

        /// <summary>
        /// Cancel has no click handler and relies on its DialogResult, so this is the only place
        /// the parent is changed.
        /// </summary>
        private void Button_Ok_Click(object sender, EventArgs e)
        {
            // Nothing loaded, so the selection pane could not show the existing choice; it is kept.
            if (treeView_Disp.Nodes.Count == 0)
                return;
            // With a selection, the non-diagnostics modes build a fresh condition and assign it to
            // the parent; with none, the existing condition object is kept and only its list is
            // emptied.
            if (treeView_Sel.Nodes.Count > 0)
            {
                if (!_diagnostics)
                {

                    // case event mode
                    if (!_eventTypeMode)
                    {
                        if (!_parentUC.condition.SelvirioEventNames.IsNullOrEmpty())
                        {
                            // The old list is emptied in place before the condition is replaced,
                            // so anything still holding that list sees it empty.
                            _parentUC.condition.SelvirioEventNames.Clear();
                        }
                        // The replacement carries only the rebuilt list: the server DTOs whose id
                        // matches a selected Tag, in allEvents order. Example: events with ids 3,
                        // 8 and 12 and selected Tags 12 and 3 give the list 3, 12.
                        EventMappingEventNamesCondition newCondition = new EventMappingEventNamesCondition();
                        newCondition.SelvirioEventNames = new List<SelviRioEventSpecDto>();

                        // Loop over all events/types
                        foreach (SelviRioEventSpecDto item in allEvents)
                        {
                            // Loop over the selected nodes
                            foreach (TreeNode selectedNode in treeView_Sel.Nodes)
                            {
                                // If id match, set values
                                if (selectedNode.Tag.ToString() == item.Id.ToString())
                                {
                                    newCondition.SelvirioEventNames.Add(item);
                                }
                            }
                        }
                        _parentUC.condition = newCondition;
                    }
                    // case event type mode
                    else
                    {
                        if (!_parentUCTypes.condition.EventTypes.IsNullOrEmpty())
                        {
                            _parentUCTypes.condition.EventTypes.Clear();
                        }
                        // Entries are built from the server's type data, so Name comes from the
                        // DTO rather than the node text, and the order follows eventTypes.
                        EventMappingEventTypeCondition newCondition = new EventMappingEventTypeCondition();
                        newCondition.EventTypes = new List<EventMappingEventType>();

                        // Loop over all eventTypes
                        foreach (SelviRioEventTypeDto item in eventTypes)
                        {
                            // Loop over event selections
                            foreach (TreeNode selectedNode in treeView_Sel.Nodes)
                            {
                                // If id match, set values
                                if (selectedNode.Tag.ToString() == item.Id.ToString())
                                {
                                    newCondition.EventTypes.Add(new EventMappingEventType()
                                    {
                                        Id = item.Id,
                                        Name = item.Name
                                    });
                                }
                            }
                        }
                        _parentUCTypes.condition = newCondition;
                    }
                }
                // Case diagnostics
                else
                {
                    // Diagnostics passes back the node's display text, not its id; the list holds
                    // at most one node in this mode.
                    _parentUCDiag.ChosenEventType = treeView_Sel.Nodes[0].Text;
                }
            }
            else if (!_diagnostics)
            {
                // No event selection so remove eventTypes
                if (!_eventTypeMode)
                {
                    if (!_parentUC.condition.SelvirioEventNames.IsNullOrEmpty())
                    {
                        _parentUC.condition.SelvirioEventNames.Clear();
                    }
                }
                else
                {
                    if (!_parentUCTypes.condition.EventTypes.IsNullOrEmpty())
                    {
                        _parentUCTypes.condition.EventTypes.Clear();
                    }
                }
            }
            else
            {
                // An empty selection in diagnostics mode clears the parent's choice.
                _parentUCDiag.ChosenEventType = null;
            }
            Close();

        }

        /// <summary>
        /// Clicking the search box turns both arrows off, so after searching a node must be clicked
        /// again before an arrow works.
        /// </summary>
        private void TB_SearchBar_Click(object sender, EventArgs e)
        {
            SetArrowButtons(left: false, right: false);
        }

        /// <summary>
        /// The designer container is released only when disposing is true, before the base Form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A three-column table holds the two trees in 50% columns spanning both rows, with an
        /// 81-pixel middle column where the right arrow sits at the bottom of row 0 and the left
        /// arrow at the top of row 1, so they meet at the centre. OK and Cancel are also the form's
        /// Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventSelectorForm));
            this.treeView_Disp = new TreeView();
            this.button_To = new Button();
            this.button_Back = new Button();
            this.treeView_Sel = new TreeView();
            this.button_Ok = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.button_Cancel = new Button();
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
            this.treeView_Disp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Disp.Location = new Point(0, 0);
            this.treeView_Disp.Margin = new Padding(0);
            this.treeView_Disp.Name = "treeView_Disp";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Disp, 2);
            this.treeView_Disp.Size = new Size(350, 416);
            this.treeView_Disp.TabIndex = 0;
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
            this.button_To.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_To.Image = Resources.MoveRightIcon16x16;
            this.button_To.Location = new Point(353, 176);
            this.button_To.Name = "button_To";
            this.button_To.Size = new Size(75, 29);
            this.button_To.TabIndex = 5;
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
            this.button_Back.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_Back.Image = Resources.MoveLeftIcon16x16;
            this.button_Back.Location = new Point(353, 211);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new Size(75, 29);
            this.button_Back.TabIndex = 5;
            this.button_Back.UseVisualStyleBackColor = false;
            this.button_Back.Click += new EventHandler(this.Button_Back_Click);
            // 
            // treeView_Sel
            // 
            this.treeView_Sel.Dock = DockStyle.Fill;
            this.treeView_Sel.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Sel.Location = new Point(431, 0);
            this.treeView_Sel.Margin = new Padding(0);
            this.treeView_Sel.Name = "treeView_Sel";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Sel, 2);
            this.treeView_Sel.ShowPlusMinus = false;
            this.treeView_Sel.Size = new Size(350, 416);
            this.treeView_Sel.TabIndex = 4;
            this.treeView_Sel.MouseClick += new MouseEventHandler(this.TreeView_Sel_MouseClick);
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
            this.button_Ok.Location = new Point(730, 550);
            this.button_Ok.Margin = new Padding(3, 36, 0, 0);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new Size(75, 29);
            this.button_Ok.TabIndex = 16;
            this.button_Ok.Text = "&Ok";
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
            this.tableLayoutPanel1.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(24, 98);
            this.tableLayoutPanel1.Margin = new Padding(0, 3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(781, 416);
            this.tableLayoutPanel1.TabIndex = 20;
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
            this.button_Cancel.Location = new Point(649, 550);
            this.button_Cancel.Margin = new Padding(3, 36, 3, 0);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 29);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // TB_SearchBar
            // 
            this.TB_SearchBar.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TB_SearchBar.Location = new Point(59, 63);
            this.TB_SearchBar.Name = "TB_SearchBar";
            this.TB_SearchBar.Size = new Size(315, 27);
            this.TB_SearchBar.TabIndex = 23;
            this.TB_SearchBar.Click += new EventHandler(this.TB_SearchBar_Click);
            this.TB_SearchBar.TextChanged += new EventHandler(this.TB_SearchBar_TextChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.Location = new Point(24, 24);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(222, 29);
            this.lblTitle.TabIndex = 24;
            this.lblTitle.Text = "SelviRio events";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Search;
            this.pictureBox1.Location = new Point(24, 63);
            this.pictureBox1.Margin = new Padding(0, 3, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(29, 29);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // EventSelectorForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new SizeF(7F, 14F);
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
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(845, 644);
            this.Name = "EventSelectorForm";
            this.Padding = new Padding(24);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select one or more events";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Orders tree nodes by Text with an ordinal, case-sensitive comparison.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            // Convert objects to TreeNode
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            // Ordinal compares character codes, so uppercase sorts first: "Zeta" comes before
            // "alpha" because 'Z' is 90 and 'a' is 97.
            return StringComparer.Ordinal.Compare(tx.Text, ty.Text);
        }
    }

}

using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Configuration.Assemblies;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;
using VideoOS.Platform;

namespace SelviRio.Plugins.Admin
{
    public partial class AssetSelectorForm : Form
    {
        /// <summary>
        /// True lets only categories be picked and writes to parentUCCategories; false lets only
        /// assets be picked and writes to parentUCAssets.
        /// </summary>
        private bool assetCategoriesMode;
        private SelviRioServerUserControl MainUC;
        private TreeNode _selectedNode_Disp;
        private TreeNode _selectedNode_Sel;
        /// <summary>
        /// Top layer of the category tree, built from the assets' primary categories; deeper levels
        /// hang off each entry's children.
        /// </summary>
        private List<SelviRioAssetCategory> assetCategories = new List<SelviRioAssetCategory>();
        /// <summary>
        /// Every category node BuildTreeView creates, at any depth. Search rebuilds from it, and it
        /// tells category nodes from asset nodes.
        /// </summary>
        private List<TreeNode> allCatNodes = new List<TreeNode>();
        private UCRuleEditAssets parentUCAssets;
        private UCRuleEditAssetCategories parentUCCategories;
        /// <summary>
        /// Stays null if the request failed or did not finish within the wait in GetAssets.
        /// </summary>
        private List<SelviRioAssetDto> allAssets;
        private EventMappingAssetCondition assetCondition;
        private EventMappingAssetCategoryCondition categoryCondition;

        public AssetSelectorForm(bool categoriesMode, SelviRioServerUserControl mainUC, UCRuleEditAssets parentUCAssets, UCRuleEditAssetCategories parentUCCategories, EventMappingAssetCondition assetCondition, EventMappingAssetCategoryCondition categoryCondition)
        {
            InitializeComponent();
            // Assigned before BuildTreeView fills the tree, so NodeSorter governs the display
            // order of every node added.
            treeView_Disp.TreeViewNodeSorter = new NodeSorter();

            // Remember from where the form was opened to save the results to fill in the condition later
            MainUC = mainUC;
            this.assetCategoriesMode = categoriesMode;
            this.parentUCAssets = parentUCAssets;
            this.parentUCCategories = parentUCCategories;
            this.assetCondition = assetCondition;
            this.categoryCondition = categoryCondition;

            // Both arrows stay off until a node in either tree is clicked.
            SetArrowButtons(false, false);
            SetLanguage();
            // Must run before BuildTreeView, which reads allAssets. This blocks the UI thread for
            // up to 5 seconds.
            GetAssets();
            BuildTreeView();
        }

        /// <summary>
        /// Sets the arrow buttons to green if enabled, and gray if not.
        /// </summary>
        /// <param name="left">Left arrow button.</param>
        /// <param name="right">Right arrow button.</param>
        private void SetArrowButtons(bool left, bool right)
        {
            if (left)
            {
                button_Back.Enabled = true;
                // Same blue the designer gives the enabled border.
                button_Back.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                button_Back.Enabled = false;
                button_Back.FlatAppearance.BorderColor = Color.Gray;
            }

            if (right)
            {
                button_To.Enabled = true;
                button_To.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                button_To.Enabled = false;
                button_To.FlatAppearance.BorderColor = Color.Gray;
            }
        }
        private void SetLanguage()
        {
            Text = LangUCGlobal.AssetSelectorForm_lblTitle;
            lblTitle.Text = LangUCGlobal.AssetSelectorForm_lblTitle;
            button_Cancel.Text = LangUCGlobal.Btn_Cancel;
            button_Ok.Text = LangUCGlobal.Btn_OK;
        }
        /// <summary>
        /// Fetches all assets on a worker thread and waits until it has finished. On error,
        /// allAssets stays null and the tree shows only its root.
        /// </summary>
        private void GetAssets()
        {
            // create a thread that gets the information from the asset clients
            Thread GetAllAssetsThread = new Thread(() =>
            {
                try
                {
                    // Result blocks this worker thread. A failed task surfaces as
                    // AggregateException, so the logged message is the wrapper's, not the inner
                    // error's.
                    allAssets = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(MainUC.selviRioSettings).GetAllAssets().Result;
                }
                catch (Exception ex)
                {
                    Logger.Log("Error in AssetSelectorForm GetAssets(): " + ex.Message, false, Logger.LogLevel.INFO, 0, "INIT");
                }
            });
            GetAllAssetsThread.Start();                 // start the thread
            GetAllAssetsThread.Join();                  // wait for the thread to finish
        }
        /// <summary>
        /// Build TreeView. (Main Loading Function)
        /// </summary>
        private void BuildTreeView()
        {
            // Add first layer
            TreeNode rootNode = new TreeNode("All Asset Categories");
            treeView_Disp.Nodes.Add(rootNode);
            rootNode.Expand();

            // if assets null/empty there is nothing to add. Return
            if (CollectionUtilities.IsNullOrEmpty(allAssets)) { return; }

            // For each asset, add the categories needed to fill out the entire tree (the complete hiearchy of the category, it's parent, it's grand-parent, etc.)
            foreach (SelviRioAssetDto asset in allAssets)
            {
                // if primary category is null continue to next asset
                if (asset.primaryCategory == null) { continue; }

                // Check whether the asset's primary category already exists or did already get added to assetCategories
                bool exists = false;
                // Only the top layer is checked here; deeper levels are handled by
                // SearchForParentRec.
                foreach (SelviRioAssetCategory category in assetCategories)
                {
                    if (category.id == asset.primaryCategory.id) { exists = true; continue; }
                }
                // search for a parent (in place) that also checks whether the child or entire parent tree is already present, and return (true) after running that if so
                if (!exists && !SearchForParentRec(assetCategories, asset))
                {
                    // add the asset's primary category to the asset categories
                    assetCategories.Add(new SelviRioAssetCategory()
                    {
                        id = asset.primaryCategory.id,
                        name = asset.primaryCategory.name,
                        parent = new SelviRioAssetCategory(),
                        children = new List<SelviRioAssetCategory>()
                    });
                }
            }

            // Build the tree recursively.
            foreach (SelviRioAssetCategory category in assetCategories)
            {
                // Add all primary categories to the first layer
                TreeNode parentNode = new TreeNode(category.name) { Tag = category.id }; // save the category id in the tags for easier processing later
                rootNode.Nodes.Add(parentNode);
                // Top-level category nodes are recorded too, so search and
                // CanTryAddingTreeNodeToSelection treat them as categories.
                allCatNodes.Add(parentNode);

                // Add all children
                if (!CollectionUtilities.IsNullOrEmpty(category.children)) { AddChildrenRec(category, parentNode); }
                parentNode.Expand();

            } // foreach category in assetCategories

            // if assets are to be filtered, add the assets to their categories (not needed when filtering on asset categories)
            if (!assetCategoriesMode)
            {
                // less optimal to do this afterwards, but necessary to build a good structure. Add all assets to their parents
                foreach (SelviRioAssetDto asset in allAssets)
                {
                    foreach (TreeNode categoryNode in allCatNodes)
                    {
                        // Assets without a primary category never appear in the tree.
                        if (asset.primaryCategory == null || categoryNode.Tag == null) { continue; }
                        // Tag is an object holding the boxed id, so both sides are compared as
                        // strings.
                        if (asset.primaryCategory.id.ToString() == categoryNode.Tag.ToString())
                        {
                            categoryNode.Nodes.Add(new TreeNode() { Text = asset.Name, Tag = asset.Id });
                            categoryNode.Expand();
                            // An asset is attached to the first matching category node only.
                            break;
                        }
                    }
                }
            } // if (!assetCategoriesMode)

            // Check if a selection was already made before, and if so, display to the right.
            CheckExistingSelection(rootNode);

            return;
        }
        /// <summary>
        /// Recursive method that checks whether items (either asset categories or assets) were already selected before, and if so, adds them to the right/display treeView.
        /// </summary>
        /// <param name="n">Root node/category to start the displaying of already selected nodes/selections.</param>
        private void CheckExistingSelection(TreeNode n)
        {
            // if categories view
            if (assetCategoriesMode && categoryCondition != null && !CollectionUtilities.IsNullOrEmpty(categoryCondition.Categories))
            {
                // loop over each category
                foreach (EventMappingAssetCategory savedCategory in categoryCondition.Categories)
                {
                    // check whether the selected category was already once saved
                    foreach (TreeNode displayNode in n.Nodes)
                    {
                        // if so, display it in the right/selection side
                        // add only if no duplicate, add a copy - do not remove from treeView_Disp
                        if (displayNode.Tag != null && displayNode.Tag.ToString() == savedCategory.Id.ToString() && !NodeAlreadyPresent(treeView_Sel.Nodes, displayNode))
                        {
                            // Clone copies the whole subtree, so a restored category shows with
                            // its children. Matching is by id, the duplicate check by name.
                            treeView_Sel.Nodes.Add((TreeNode)displayNode.Clone());
                            break;
                        }

                        // if there are children there, check those too
                        if (displayNode.Nodes != null && displayNode.Nodes.Count > 0) { CheckExistingSelection(displayNode); }
                    }
                }
            } // if (assetCategoriesMode)

            // if assets view
            else if (!assetCategoriesMode && assetCondition != null && !CollectionUtilities.IsNullOrEmpty(assetCondition.Assets))
            {
                // loop over each asset
                foreach (EventMappingAsset savedAsset in assetCondition.Assets)
                {
                    // check whether the selected asset was already once saved
                    foreach (TreeNode displayNode in n.Nodes)
                    {
                        // if so, display it in the right/selection side
                        // add only if no duplicate, add a copy - do not remove from treeView_Disp
                        if (displayNode.Tag != null && displayNode.Tag.ToString() == savedAsset.Id.ToString() && !NodeAlreadyPresent(treeView_Sel.Nodes, displayNode))
                        {
                            treeView_Sel.Nodes.Add((TreeNode)displayNode.Clone());
                            break;
                        }

                        // if there are children there, check those too
                        if (displayNode.Nodes != null && displayNode.Nodes.Count > 0) { CheckExistingSelection(displayNode); }
                    }
                }
            } // else if (!assetCategoriesMode)

            return;
        }
        /// <summary>
        /// Add children recursively to parent.
        /// </summary>
        /// <param name="cat">Parent node.</param>
        /// <param name="parent">Respective tree node object.</param>
        private void AddChildrenRec(SelviRioAssetCategory cat, TreeNode parent)
        {
            // For each sub category
            foreach (SelviRioAssetCategory subCat in cat.children)
            {
                // Create new tree node
                TreeNode newNode = new TreeNode(subCat.name) { Tag = subCat.id }; // save the category id in the tags for easier processing later
                parent.Nodes.Add(newNode);
                allCatNodes.Add(newNode);                                   // Add to the list of all the nodes in the tree, used for the search functionality
                if (CollectionUtilities.IsNullOrEmpty(subCat.children)) { continue; }
                // If there are children for this node, call the method again (recursive)
                AddChildrenRec(subCat, newNode);
            } // For each sub category

            return;
        }
        /// <summary>
        /// Checks whether the treeNodes list already contains a treeNode (node) (based on node.text). Method is used to ensure no duplicate nodes appear.
        /// </summary>
        /// <param name="treeNodes">List to check for presence of node.</param>
        /// <param name="node">Node to check for.</param>
        /// <returns>Whether the node is already present in the list.</returns>
        private bool NodeAlreadyPresent(TreeNodeCollection treeNodes, TreeNode node)
        {
            // loop over all nodes and check if the name is already there
            foreach (TreeNode existingNode in treeNodes)
                if (existingNode.Text == node.Text) { return true; }

            // Only the top level of treeNodes is checked, and only by Text. Two items with the
            // same name count as one.
            return false;
        }
        /// <summary>
        /// Determines whether a tree node should be accepted as a selection when trying to select a node.
        /// </summary>
        /// <param name="treeNode">Tree node to check.</param>
        /// <returns></returns>
        private bool CanTryAddingTreeNodeToSelection(TreeNode treeNode)
        {
            // The root has no parent, so it is never selectable. In asset mode, category nodes are
            // excluded, leaving asset leaves. Search shows copies, so categories are matched by
            // name and id.
            return treeNode != null && treeNode.Parent != null
                && (assetCategoriesMode || !allCatNodes.Any(category => category.Text == treeNode.Text && category.Tag.Equals(treeNode.Tag)));
        }
        /// <summary>
        /// Finding a place for the asset primary category.
        ///     - If no parent, no match
        ///     - For each child of asset primary category, we want to compare it to child nodes in the treeview (children of assetCategories)
        /// </summary>
        /// <param name="assetCategories"></param>
        /// <param name="asset"></param>
        private bool SearchForParentRec(List<SelviRioAssetCategory> assetCategories, SelviRioAssetDto asset)
        {
            // O(n^2)
            // For each AssetCategory, if we have found it's matching node (e.g. category.id = asset.primaryCateogry.id) we want to compare it to the rest of the nodes
            foreach (SelviRioAssetCategory category in assetCategories)
            {
                // if this is the parent, add the child to the proper place. Return true, indicating a level has been added
                if (category.id == asset.primaryCategory.parent.id)
                {
                    // Check whether the child already exists
                    bool exists = false;
                    foreach (SelviRioAssetCategory subCategory in category.children)
                    { if (subCategory.id == asset.primaryCategory.id) { exists = true; continue; } }
                    // Add the child to the proper place
                    if (!exists) { category.children.Add(new SelviRioAssetCategory() { id = asset.primaryCategory.id, name = asset.primaryCategory.name, parent = category, children = new List<SelviRioAssetCategory>() }); }
                    // True tells BuildTreeView not to add this category to the top layer.
                    return true;
                }
                // else continue searching...
                else { if (!CollectionUtilities.IsNullOrEmpty(category.children) && SearchForParentRec(category.children, asset)) { return true; } }
            } // foreach category in assetCategories

            // False makes BuildTreeView add the category as a new top-level entry.
            return false; // if we have reached this point, no parent or parent's tree was found in this layeer
        } // searchForParentRec()
        /// <summary>
        /// If an asset/assetCategory was selected in the treeView_Disp, set the buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_Disp_MouseClick(object sender, MouseEventArgs e)
        {
            // Get the node that was selected when the mouse is clicked
            TreeNode node = treeView_Disp.HitTest(e.Location).Node;
            // A click on empty space keeps the previous pick and button state.
            if (node == null) { return; }

            _selectedNode_Disp = node;
            SetArrowButtons(false, CanTryAddingTreeNodeToSelection(_selectedNode_Disp));
        }
        /// <summary>
        /// Preparation for removing assetCategory/asset from selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_Sel_MouseClick(object sender, MouseEventArgs e)
        {
            // Get the node that was selected when the mouse is clicked
            TreeNode node = treeView_Sel.HitTest(e.Location).Node;
            if (node == null) { return; }

            // Picking on the right enables only the Back arrow.
            SetArrowButtons(true, false);
            _selectedNode_Sel = node;
        }

        /// <summary>
        /// An empty selection clears the existing condition's list in place. Otherwise a new
        /// condition is built from the selected nodes' Tag ids and names and replaces the parent's
        /// condition.
        /// </summary>
        private void Button_Ok_Click(object sender, EventArgs e)
        {
            // Nothing loaded, so the selection pane could not show the existing choice; it is kept.
            if (allAssets == null) { Close(); return; }
            try
            {
                // Check whether categories or assets are to be filtered
                if (treeView_Sel.Nodes.Count == 0)
                {
                    if (assetCategoriesMode)
                    {
                        // Account for case where the user removed all selected categories
                        parentUCCategories.condition.Categories.Clear();
                        // No need to update the display, can not go back to the configurations screen since it is a modal (Close would fully close the plugin)
                    }
                    else
                    {
                        parentUCAssets.condition.Assets.Clear();
                        // No need to update the display, can not go back to the configurations screen since it is a modal (Close would fully close the plugin)
                    }
                    // The caller keeps the same condition object, now with an empty list.
                    Close();
                    return;
                }
                else
                {
                    // Set the asset category condition's (if the user wants to filter on categories)
                    if (assetCategoriesMode)
                    {
                        EventMappingAssetCategoryCondition condition = new EventMappingAssetCategoryCondition();
                        foreach (TreeNode node in treeView_Sel.Nodes)
                        {
                            // Only Categories is filled. Other data on the old condition is not
                            // carried into the replacement.
                            condition.Categories.Add(new EventMappingAssetCategory()
                                                     {
                                                         Id = int.Parse(node.Tag.ToString()),
                                                         Name = node.Text,
                                                     });
                        }
                        // Assigned after the loop, so if int.Parse throws, the parent's condition
                        // stays as it was.
                        parentUCCategories.condition = condition;
                    }
                    // Set the asset condition
                    else
                    {
                        EventMappingAssetCondition condition = new EventMappingAssetCondition();
                        foreach (TreeNode node in treeView_Sel.Nodes)
                        {
                            condition.Assets.Add(new EventMappingAsset()
                            {
                                Id = int.Parse(node.Tag.ToString()),
                                Name = node.Text,
                            });
                        }
                        parentUCAssets.condition = condition;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the form still closes.
                Logger.Log("Error in Button_Ok_Click in AssetSelector: " + ex.Message, false, Logger.LogLevel.INFO, 0, "INIT");
            }

            // The OK button sets no DialogResult, and Close on a modal form returns Cancel. The
            // result reaches the caller only through the parent control's condition.
            Close();
        }

        /// <summary>
        /// Copies the picked node to the selection; the left tree keeps the original.
        /// </summary>
        private void Button_To_Click(object sender, EventArgs e)
        {
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
            {
                return;
            }

            // add to selection (if not already present)
            if (!NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp))
            {
                treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
            }

            // Both arrows go off after a move; the user must click a node again.
            SetArrowButtons(false, false);
        }
        private void Button_Back_Click(object sender, EventArgs e)
        {
            // Move currently selected node from right to left
            if (_selectedNode_Sel != null) { treeView_Sel.Nodes.Remove(_selectedNode_Sel); }

            SetArrowButtons(false, false);
        }

        /// <summary>
        /// MouseClick fires before MouseDoubleClick, so _selectedNode_Disp already holds the
        /// double-clicked node.
        /// </summary>
        private void TreeView_Disp_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!CanTryAddingTreeNodeToSelection(_selectedNode_Disp))
            {
                return;
            }

            if (_selectedNode_Disp != null && !NodeAlreadyPresent(treeView_Sel.Nodes, _selectedNode_Disp))
            {
                treeView_Sel.Nodes.Add((TreeNode)_selectedNode_Disp.Clone());
            }
        }

        /// <summary>
        /// Search a category or asset.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TB_SearchBar_TextChanged(object sender, EventArgs e)
        {
            // if big change in input search, clear the tree and rebuild it
            if (TB_SearchBar.Text != "")
            {
                // Nodes[0] is the root added in BuildTreeView, which must stay the only top-level
                // node.
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode node in allCatNodes)
                {
                    // Only top-level categories start a walk; nested ones are reached through
                    // their parent's recursion.
                    if (allCatNodes.Contains(node.Parent)) { continue; }
                    BuildFilteredTree(node);
                }
                treeView_Disp.Nodes[0].ExpandAll();
            }
            // else, reset the tree if inputed string is empty
            else
            {
                treeView_Disp.Nodes[0].Nodes.Clear();
                foreach (TreeNode node in allCatNodes)
                {
                    // With no filter, each top-level category is cloned under the root with its
                    // whole subtree; nested ones come with their parent.
                    if (allCatNodes.Contains(node.Parent)) { continue; }
                    treeView_Disp.Nodes[0].Nodes.Add((TreeNode)node.Clone());
                }
                treeView_Disp.Nodes[0].ExpandAll();
            }
        }
        /// <summary>
        /// Filter the tree via a recursive walk. This checks whether either a background tree/directory and/or name matches a search defition, and if not, do not add it to the tree.
        /// </summary>
        /// <param name="tn">Current tree node to check.</param>
        private void BuildFilteredTree(TreeNode tn)
        {
            // if the node's text contains the searched string, add it then stop travering further down
            if (tn.Text.ToLower().Contains(TB_SearchBar.Text.ToLower()))
            {
                // Matching is case-insensitive. A match is cloned with its whole subtree and its
                // descendants are not searched further. Example: "cam" matches "Cameras", so the
                // whole "Cameras" subtree appears under the root.
                treeView_Disp.Nodes[0].Nodes.Add((TreeNode)tn.Clone());
            }
            // else, keep traversing
            else if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode node in tn.Nodes)
                {
                    BuildFilteredTree(node);
                }
            }
        }

        private void TB_SearchBar_Click(object sender, EventArgs e)
        {
            // Search rebuilds the displayed nodes, so an earlier pick no longer refers to a
            // visible node.
            SetArrowButtons(false, false);
        }
    }
}

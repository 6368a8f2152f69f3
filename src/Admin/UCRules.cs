/*
 * Lists the rules in the parent control's MappedRules in a four-column list view (name, linked
 * events, modified time, status) and lets the user filter them by name, switch the selected rule
 * on or off, and add, edit or remove rules. SetMainUC must be called before SetUI or any handler,
 * since they all read the rules through MainUC. SetUI rebuilds the rows and stores each rule's Id
 * in the row's Tag, so selection, toggle, edit and delete find the rule again by Id. Each change
 * to a rule or the list calls MainUC.SetSettings(true); add, edit and remove also send an audit
 * message and rebuild the list. The remaining methods colour the buttons by their enabled state
 * and draw the column headers and the edit and remove button texts by hand.
 */
using SelviRio.Common;
using SelviRio.Plugins.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelviRio.Plugins.Admin
{
    public partial class UCRules : UserControl
    {
        /// <summary>
        /// Parent control that owns the rule list; it is null until SetMainUC runs.
        /// </summary>
        private SelviRioServerUserControl MainUC;

        public UCRules()
        {
            this.InitializeComponent();
            // OwnerDraw must be on for DrawColumnHeader to fire; the item and subitem handlers
            // hand rows back to default drawing, so only the headers are custom.
            this.LW_RuleList.OwnerDraw = true;
            this.SetLastColumnSize(this.LW_RuleList);
            // EnabledChanged fires only on a change, and both buttons start disabled in the
            // designer, so their disabled colours are applied once here.
            this.SetButtonColorsSecondary(this.btnEdit);
            this.SetButtonColorsSecondaryRed(this.btnDelete);
            this.SetLocalizationTexts();
        }

        private void SetLocalizationTexts()
        {
            Lbl_Title.Text = LangUCGlobal.UCRules_Lbl_Title;
            btnAdd.Text = LangUCGlobal.UCRules_Btn_Create;
            btnEdit.Text = LangUCGlobal.Btn_Edit;
            btnDelete.Text = LangUCGlobal.Btn_Remove;
            colName.Text = LangUCGlobal.UCRules_C_Name;
            colSelviRioEvents.Text = LangUCGlobal.UCRules_C_LinkedEvents;
            colModifiedOn.Text = LangUCGlobal.UCRules_C_Modified;
            colStatus.Text = LangUCGlobal.UCRules_C_Status;
            LBL_Toggle.Text = LangUCGlobal.UCRules_Enabled;
        }

        private void LW_RuleList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // The header state is compared with Selected to choose the hot look; every other state
            // gets the normal header background.
            var headerStyle = e.State == ListViewItemStates.Selected ? System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot : System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal;

            var renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(headerStyle);
            var r = e.Bounds;
            // The background starts one pixel right of the bounds, and the text area is then
            // narrowed by two pixels on each side. For example, bounds at X 0 and width 400 give a
            // background at X 1, width 400, and text at X 3, width 396.
            r.X += 1;
            renderer.DrawBackground(e.Graphics, r);
            r.Inflate(-2, 0);

            var flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, r, e.ForeColor, flags);
        }

        private void LW_RuleList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void LW_RuleList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void LW_RuleList_Resize(object sender, EventArgs e)
        {
            SetLastColumnSize((ListView)sender);
        }

        private void SetLastColumnSize(ListView listView)
        {
            // A width of -2 makes the last column fill the rest of the list. With the designer
            // widths 400, 350 and 100, the status column takes the 1582-pixel list's remaining
            // width of just under 732 pixels, and the resize handler repeats this whenever the
            // anchored list changes size.
            listView.Columns[listView.Columns.Count - 1].Width = -2;
        }

        internal void SetMainUC(SelviRioServerUserControl main)
        {
            MainUC = main;
        }

        /// <summary>
        /// Clears the search box and rebuilds every row from MappedRules. The toggle and the edit
        /// and remove buttons are then hidden or disabled, because a rebuilt list has no selection.
        /// </summary>
        internal void SetUI()
        {
            TB_SearchRule.Text = string.Empty;
            LW_RuleList.Items.Clear();
            foreach (var rule in MainUC.MappedRules)
            {
                string eventDetails;
                // A name-field condition is shown as its formatted operator and value. Otherwise
                // the linked event names are joined, so events A and B show as "A, B".
                if (rule.Conditions.EventNamesCondition.IsNameFieldCondition)
                    eventDetails = GetFormattedNameCondition(rule.Conditions.EventNamesCondition.Operator, rule.Conditions.EventNamesCondition.Value);
                else
                    eventDetails = string.Join(", ", rule.Conditions.EventNamesCondition.SelvirioEventNames.Select(ev => ev.Name));

                var item = new ListViewItem();
                // Without this, the item's own style would override the status cell's green or red
                // text.
                item.UseItemStyleForSubItems = false;
                item.SubItems[0].Text = rule.Name;
                item.SubItems.Add(eventDetails);
                item.SubItems.Add(rule.ModifiedAt.ToString());
                // The status cell is subitem 3, after name (0), events (1) and modified time (2);
                // the toggle handler rewrites that same index.
                item.SubItems.Add(rule.IsActive ? LangUCGlobal.UCRules_Enabled : LangUCGlobal.Disabled,
                                  rule.IsActive ? Color.Green : Color.Red,
                                  LW_RuleList.BackColor,
                                  LW_RuleList.Font);
                // The Id in Tag is compared as a string with rule.Id wherever a row is matched to
                // its rule.
                item.Tag = rule.Id;
                LW_RuleList.Items.Add(item);
            }

            Btn_Toggle.Visible = false;
            LBL_Toggle.Visible = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
        }


        private void TB_SearchRule_TextChanged(object sender, EventArgs e)
        {
            // Rows are rebuilt from MappedRules, keeping only rules whose name contains the search
            // text in either case. For example, "door" matches "Front Door".
            if (string.IsNullOrWhiteSpace(TB_SearchRule.Text))
                SetUI();

            LW_RuleList.Items.Clear();
            if (MainUC.MappedRules != null)
            {
                foreach (var rule in MainUC.MappedRules)
                {
                    if (rule.Name.ToLower().Contains(TB_SearchRule.Text.ToLower()))
                    {
                        string eventDetails;
                        if (rule.Conditions.EventNamesCondition.IsNameFieldCondition)
                            eventDetails = GetFormattedNameCondition(rule.Conditions.EventNamesCondition.Operator, rule.Conditions.EventNamesCondition.Value);
                        else
                            eventDetails = string.Join(", ", rule.Conditions.EventNamesCondition.SelvirioEventNames.Select(ev => ev.Name));

                        // This constructor fills SubItems[0] with the name, so the columns that
                        // follow line up the same way as in SetUI.
                        var item = new ListViewItem(rule.Name);
                        item.UseItemStyleForSubItems = false;
                        item.SubItems.Add(eventDetails);
                        item.SubItems.Add(rule.ModifiedAt.ToString());
                        item.SubItems.Add(rule.IsActive ? LangUCGlobal.UCRules_Enabled : LangUCGlobal.Disabled,
                                          rule.IsActive ? Color.Green : Color.Red,
                                          LW_RuleList.BackColor,
                                          LW_RuleList.Font);
                        item.Tag = rule.Id;
                        LW_RuleList.Items.Add(item);
                    }
                }
            }
        }

        private void LW_RuleList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so SelectedItems holds at most one row.
            if (LW_RuleList.SelectedItems.Count > 0)
            {
                Btn_Toggle.Visible = true;
                LBL_Toggle.Visible = true;
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
                // Setting Checked here can raise CheckedChanged, which changes nothing while the
                // rule's IsActive already matches.
                Btn_Toggle.Checked = MainUC.MappedRules.FirstOrDefault(rule => rule.Id == LW_RuleList.SelectedItems[0].Tag.ToString()).IsActive;
            }
            else
            {
                Btn_Toggle.Visible = false;
                LBL_Toggle.Visible = false;
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        private void Btn_Toggle_CheckedChanged(object sender, EventArgs e)
        {
            // The label follows the toggle. Each branch looks for the selected rule whose IsActive
            // differs from the toggle, flips it, saves, and updates the status cell in place
            // instead of rebuilding the list.
            LBL_Toggle.Text = Btn_Toggle.Checked ? LangUCGlobal.UCRules_Enabled : LangUCGlobal.UCRules_Disabled;
            if (Btn_Toggle.Checked)
            {
                
                foreach (var rule in MainUC.MappedRules)
                {
                    // A rule that is already active (the toggle only follows a new selection) is no change.
                    if(rule.Id == LW_RuleList.SelectedItems[0].Tag.ToString() && !rule.IsActive)
                    {
                        rule.IsActive = true;
                        // The rule object is changed in place before saving, so MainUC's list
                        // already holds the new state when SetSettings runs.
                        MainUC.SetSettings(true);
                        LW_RuleList.SelectedItems[0].SubItems[3].Text = rule.IsActive ? LangUCGlobal.UCRules_Enabled : LangUCGlobal.Disabled;
                        LW_RuleList.SelectedItems[0].SubItems[3].ForeColor = rule.IsActive ? Color.Green : Color.Red;
                        return;
                    }
                }
            }
            else
            {
                
                foreach (var rule in MainUC.MappedRules)
                {
                    if (rule.Id == LW_RuleList.SelectedItems[0].Tag.ToString() && rule.IsActive)
                    {
                        rule.IsActive = false;
                        MainUC.SetSettings(true);
                        LW_RuleList.SelectedItems[0].SubItems[3].Text = rule.IsActive ? LangUCGlobal.UCRules_Enabled : LangUCGlobal.Disabled;
                        LW_RuleList.SelectedItems[0].SubItems[3].ForeColor = rule.IsActive ? Color.Green : Color.Red;
                        return;
                    }
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // A null result means the selected row's Id matches no rule, and the edit is dropped.
            var mappedRule = MainUC.MappedRules.FirstOrDefault(rule => rule.Id == LW_RuleList.SelectedItems[0].Tag.ToString());
            if (mappedRule == null)
                return;

            var form = new Form();
            var ucRuleEdit = new UCRuleEdit(MainUC, false, mappedRule);
            // Calculate form borders
            int borderWidth = form.Width - form.ClientSize.Width;
            int borderHeight = form.Height - form.ClientSize.Height;
            // The non-client border is added so the client area fits the editor exactly. For
            // example, borders of 16 by 39 around an 800 by 600 editor give an 816 by 639 form.
            form.Size = new Size(ucRuleEdit.Width + borderWidth, ucRuleEdit.Height + borderHeight);
            form.Padding = new Padding(0);
            form.Controls.Add(ucRuleEdit);
            form.ShowInTaskbar = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.Text = LangUCGlobal.UCRuleEdit_Lbl_TitleEdit;
            form.Icon = Resources.SelviRio_1;
            form.Text = LangUCGlobal.UCRuleEdit_Caption;
            // The change is saved, audited and shown only when the dialog returns OK; any other
            // result leaves the list as it was.
            if (form.ShowDialog() == DialogResult.OK)
            {
                MainUC.SetSettings(true);
                // A failed audit message is logged and swallowed, so the saved change and the list
                // refresh still happen.
                try
                {
                    Logger.Log("Logging to Audit");                  
                    LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.EventMappingModified);
                }
                catch (Exception ex)
                {
                    Logger.Log("Error while saving to Audit: " + ex.Message);
                }
                SetUI();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both paths.
            form.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            var form = new Form();
            // Passing true with a null rule opens the editor in create mode, which is why no
            // existing rule has to be looked up.
            var ucRuleEdit = new UCRuleEdit(MainUC, true, null);
            form.Controls.Add(ucRuleEdit);
            // Calculate form borders
            int borderWidth = form.Width - form.ClientSize.Width;
            int borderHeight = form.Height - form.ClientSize.Height;
            form.Size = new Size(ucRuleEdit.Width + borderWidth, ucRuleEdit.Height + borderHeight);
            form.Padding = new Padding(0);
            form.ShowInTaskbar = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.Text = LangUCGlobal.UCRuleEdit_Lbl_Title;
            form.Icon = Resources.SelviRio_1;
            form.Text = LangUCGlobal.UCRuleEdit_Caption;
            if (form.ShowDialog() == DialogResult.OK)
            {
                MainUC.SetSettings(true); 
                try
                {
                    Logger.Log("Logging to Audit");                  
                    LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.EventMappingCreated);
                }
                catch (Exception ex)
                {
                    Logger.Log("Error while saving to Audit: " + ex.Message);
                }
                SetUI();
            }
            form.Dispose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var mappedRule = MainUC.MappedRules.FirstOrDefault(rule => rule.Id == LW_RuleList.SelectedItems[0].Tag.ToString());
            if (mappedRule == null)
                return;

            // The rule leaves MappedRules before SetSettings runs, so the saved list no longer
            // contains it; the removal asks for no confirmation.
            MainUC.MappedRules.Remove(mappedRule);
            MainUC.SetSettings(true);           
            try
            {
                Logger.Log("Logging to Audit");               
                LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.EventMappingRemoved);
            }
            catch (Exception ex)
            {
                Logger.Log("Error while saving to Audit: " + ex.Message);
            }
            SetUI();
        }

        /// <summary>
        /// Builds the events-column text for a name condition, such as "Name X Door" for operator X
        /// and value "Door". A null, empty or whitespace value returns null.
        /// </summary>
        private string GetFormattedNameCondition(ConditionOperator conditionOperator, string conditionValue)
        {
            if (!string.IsNullOrWhiteSpace(conditionValue))
                return string.Format("Name {0} {1}", conditionOperator, conditionValue);
            else
                return null;            
        }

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
            // Enabled buttons use the same blue as the designer; disabled ones fall back to the
            // system ActiveCaption colour. The secondary and red variants swap this colour onto
            // the text and border over a white background.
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


        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            // The button's own text is cleared and redrawn here in its current ForeColor, so the
            // disabled colours from the SetButtonColors methods also apply to the label.
            button.Text = null;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }

        private void btnEdit_Paint(object sender, PaintEventArgs e)
        {
            // The label comes from the localized resource each time the button paints, so clearing
            // the button's Text in DrawButtonText loses nothing.
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Edit);
        }

        private void btnRemove_Paint(object sender, PaintEventArgs e)
        {
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Remove);
        }
    }
}

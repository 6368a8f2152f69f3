/*
 * Hosts the form for adding or editing one event mapping rule. The constructor loads an existing
 * rule's conditions and XProtect events, keeping only events still found in the configuration, and
 * fills the read-only text boxes. Each Select button opens a modal picker that works on one
 * condition field, and the matching text box is rebuilt afterwards. Save closes the parent form
 * with OK, which routes through ParentForm_FormClosing: it checks the text boxes, then either
 * appends a new rule to MainUC.MappedRules or overwrites the entry with the same Id. OnLoad needs
 * the control to already sit on a form, because it wires the accept, cancel and closing handlers
 * on ParentForm.
 */
using SelviRio.Common;
using SelviRio.Plugins.Properties;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VideoOS.Platform.ConfigurationItems;

namespace SelviRio.Plugins.Admin
{
    public partial class UCRuleEdit : UserControl
    {
        /// <summary>
        /// Owner of the rule list. The save path adds to or updates its MappedRules, and every
        /// picker dialog except the XProtect one is handed this reference.
        /// </summary>
        SelviRioServerUserControl MainUC;
        /// <summary>
        /// XProtect events chosen for the rule. At save time the rule gets whatever list this field
        /// refers to, by reference, and CheckRequiredFields sees it only through the text it
        /// produces in TB_MilestoneEvents.
        /// </summary>
        internal List<XProtectEvent> selectedXProtectEvents = new List<XProtectEvent>();
        /// <summary>
        /// The condition fields start as empty new instances, so a new rule gives every picker an
        /// object to work on. For an existing rule, the constructor replaces them with a
        /// deserialized copy.
        /// </summary>
        internal EventMappingEventNamesCondition eventNamesCondition = new EventMappingEventNamesCondition();
        internal EventMappingEventTypeCondition eventTypeCondition = new EventMappingEventTypeCondition();
        internal EventMappingZoneCondition zoneCondition = new EventMappingZoneCondition();
        internal EventMappingAssetCondition assetCondition = new EventMappingAssetCondition();
        internal EventMappingAssetCategoryCondition assetCategoryCondition = new EventMappingAssetCategoryCondition();
        internal EventMappingPathCondition pathCondition = new EventMappingPathCondition();
        /// <summary>
        /// The rule being edited. It may be null only when isNewRule is true, because SetUIEdit and
        /// the edit branch of the save read it directly.
        /// </summary>
        EventMappingRule ExistingRule;
        /// <summary>
        /// Decides at save time between appending a new rule and updating the stored entry that has
        /// ExistingRule's Id.
        /// </summary>
        private bool isNewRule;

        public UCRuleEdit(SelviRioServerUserControl mainUC, bool newRule, EventMappingRule existingRule)
        {
            // SetLanguage must run after InitializeComponent, or the designer texts would
            // overwrite the localized ones.
            InitializeComponent();
            SetLanguage();

            this.MainUC = mainUC;
            isNewRule = newRule;
            ExistingRule = existingRule;

            // A non-null rule preloads the condition fields and event list even when newRule is
            // true. The text boxes are filled only by SetUIEdit, so in that case they stay blank
            // until a picker is used.
            if (ExistingRule != null)
            {
                // The selection dialogs edit these fields in place, so they hold a copy of the
                // existing rule's conditions: a cancelled dialog leaves the stored rule unchanged.
                EventMappingConditions conditions = JsonConvert.DeserializeObject<EventMappingConditions>(JsonConvert.SerializeObject(ExistingRule.Conditions));
                zoneCondition = conditions.ZonesCondition;
                assetCondition = conditions.AssetsCondition;
                assetCategoryCondition = conditions.AssetCategoriesCondition;
                eventNamesCondition = conditions.EventNamesCondition;
                eventTypeCondition = conditions.EventTypeCondition;
                pathCondition = conditions.PathCondition;

                // Both configuration folders are read once and then queried per event. An event
                // whose Id is not found in the folder matching its IsUserDefined flag is left out,
                // so events no longer present in the configuration do not reach the edit form or
                // the saved rule.
                var analyticsEvents = new AnalyticsEventFolder();
                var userDefinedEvents = new UserDefinedEventFolder();

                foreach (XProtectEvent ev in ExistingRule.XProtectEvents)
                {
                    if (ev.IsUserDefined)
                    {
                        if (userDefinedEvents.UserDefinedEvents.Any(ude => ude.Id == ev.Id))
                        {
                            selectedXProtectEvents.Add(ev);
                        }
                    }
                    else
                    {
                        if (analyticsEvents.AnalyticsEvents.Any(aev => aev.Id == ev.Id))
                        {
                            selectedXProtectEvents.Add(ev);
                        }
                    }
                }

                // Applies the enabled-state colors to Save, and only when an existing rule was
                // passed in.
                this.SetButtonColors(Btn_AddRule);
            }

            // When newRule is false, existingRule must be non-null, because SetUIEdit reads its
            // IsActive and Name.
            if (isNewRule)
            {
                SetUINewRule();
            }
            else
            {
                SetUIEdit();
            }
        }

        /// <summary>
        /// Replaces every designer text with a localized resource string. All seven Select buttons
        /// share one string.
        /// </summary>
        private void SetLanguage()
        {
            Lbl_Title.Text = LangUCGlobal.UCRuleEdit_Lbl_Title;

            Lbl_AeroEvents.Text = LangUCGlobal.UCRuleEdit_Lbl_AeroEvents;
            Lbl_XPrEvents.Text = LangUCGlobal.UCRuleEdit_Lbl_XPrEvents;
            Lbl_EventType.Text = LangUCGlobal.UCRuleEdit_Lbl_EventType;
            Lbl_Zone.Text = LangUCGlobal.UCRuleEdit_Lbl_Zone;
            Lbl_Name.Text = LangUCGlobal.UCRuleEdit_Lbl_Name;
            Lbl_Category.Text = LangUCGlobal.UCRuleEdit_Lbl_Category;
            Lbl_Asset.Text = LangUCGlobal.UCRuleEdit_Lbl_Asset;
            Lbl_Location.Text = LangUCGlobal.UCRuleEdit_Lbl_Location;
            Lbl_Optional.Text = LangUCGlobal.UCRuleEdit_Lbl_Optional;
            Lbl_Required.Text = LangUCGlobal.UCRuleEdit_Lbl_Required;

            Btn_AddRule.Text = LangUCGlobal.Btn_Save;
            Btn_CancelRule.Text = LangUCGlobal.Btn_Cancel;
            CB_RuleEnabled.Text = LangUCGlobal.UCRules_Enabled;

            Btn_SelectAeroEvent.Text = LangUCGlobal.Btn_Select;
            Btn_SelectAssetCategory.Text = LangUCGlobal.Btn_Select;
            Btn_SelectAssets.Text = LangUCGlobal.Btn_Select;
            Btn_SelectEventTypes.Text = LangUCGlobal.Btn_Select;
            Btn_SelectPath.Text = LangUCGlobal.Btn_Select;
            Btn_SelectZones.Text = LangUCGlobal.Btn_Select;
            Btn_SelectMilestoneEvents.Text = LangUCGlobal.Btn_Select;
        }

        /// <summary>
        /// ParentForm is null until the control has been placed on a form, so this wiring happens
        /// at load rather than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Enter clicks Save and Esc clicks Cancel. Save carries DialogResult.OK, so either key
            // closes the form and raises FormClosing.
            this.ParentForm.AcceptButton = Btn_AddRule;
            this.ParentForm.CancelButton = Btn_CancelRule;
            this.ParentForm.FormClosing += ParentForm_FormClosing;
        }

        /// <summary>
        /// Runs on every close attempt. Only an OK close is checked and saved; any other result,
        /// such as Cancel or the title-bar close, just unhooks the handlers.
        /// </summary>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ParentForm.DialogResult == DialogResult.OK)
            {
                // A failed check cancels the close. The form stays open with the user's entries,
                // and this handler stays attached for the next attempt.
                e.Cancel = !CheckRequiredFields();
                if (e.Cancel)
                {
                    MessageBox.Show(LangUCGlobal.UCRuleEdit_Message_Warning, LangUCGlobal.Information);
                }
                else
                {
                    // Conditions and the event list go into the rule by reference, so the stored
                    // rule shares those objects with this control. The fresh Guid and the
                    // local-time stamp are kept only for a new rule; the timestamp is also copied
                    // on edit.
                    EventMappingRule rule = new EventMappingRule
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = TB_RuleName.Text,
                        XProtectEvents = selectedXProtectEvents,
                        IsActive = CB_RuleEnabled.Checked,
                        ModifiedAt = DateTime.Now,
                        Conditions = new EventMappingConditions
                        {
                            EventNamesCondition = eventNamesCondition,
                            ZonesCondition = zoneCondition,
                            AssetsCondition = assetCondition,
                            AssetCategoriesCondition = assetCategoryCondition,
                            EventTypeCondition = eventTypeCondition,
                            PathCondition = pathCondition
                        }
                    };

                    if (isNewRule)
                    {
                        MainUC.MappedRules.Add(rule);
                    }
                    else
                    {
                        // For an edit, the fresh Guid is replaced by the existing Id, which is the
                        // key used to find the stored entry.
                        rule.Id = ExistingRule.Id;
                        // The matching entry is updated field by field rather than replaced, so
                        // anything else holding that object sees the new values. Only the first
                        // match is changed, and with no match the list is left as it was.
                        foreach (EventMappingRule eventMapping in MainUC.MappedRules)
                        {
                            if (eventMapping.Id == rule.Id)
                            {
                                eventMapping.Name = rule.Name;
                                eventMapping.XProtectEvents = rule.XProtectEvents;
                                eventMapping.IsActive = rule.IsActive;
                                eventMapping.ModifiedAt = rule.ModifiedAt;
                                eventMapping.Conditions = rule.Conditions;
                                break;
                            }
                        }
                    }
                }
            }

            // Unhooking only when the close goes ahead keeps Enter, Esc and the check active after
            // a failed save leaves the form open. It also removes the subscription made in OnLoad.
            if (!e.Cancel)
            {
                this.ParentForm.AcceptButton = null;
                this.ParentForm.CancelButton = null;
                this.ParentForm.FormClosing -= ParentForm_FormClosing;
            }
        }

        /// <summary>
        /// Checks the displayed text, not the condition objects. The name must be non-empty and
        /// must not begin with a space, at least one of SelviRio events or event type must be set,
        /// and XProtect events must be set. For example, name Door with empty events, event type
        /// text Name X Alarm and XProtect text Motion passes, while name " Door" fails.
        /// </summary>
        private bool CheckRequiredFields()
        {
            if (TB_RuleName.Text.IsNullOrEmpty() || TB_RuleName.Text.StartsWith(" "))
            {
                return false;
            }

            if (TB_SelviRioEventNames.Text.IsNullOrEmpty() && TB_EventTypes.Text.IsNullOrEmpty())
            {
                return false;
            }

            if (TB_MilestoneEvents.Text.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Swaps the owner used by later picker dialogs and by the save in ParentForm_FormClosing.
        /// </summary>
        internal void SetMainUC(SelviRioServerUserControl main)
        {
            MainUC = main;
        }

        /// <summary>
        /// Clears only the name and ticks Enabled; the condition text boxes are left as they are.
        /// </summary>
        internal void SetUINewRule()
        {
            TB_RuleName.Text = "";
            CB_RuleEnabled.Checked = true;
        }

        /// <summary>
        /// Fills every text box from the loaded fields. Each condition shows either its name filter
        /// or its selected items joined with ", ". For example, operator X with value Gate gives
        /// "Name X Gate", and zones A and B give "A, B".
        /// </summary>
        internal void SetUIEdit()
        {
            CB_RuleEnabled.Checked = ExistingRule.IsActive;
            TB_RuleName.Text = ExistingRule.Name;
            TB_SelviRioEventNames.Text = eventNamesCondition.IsNameFieldCondition ? GetFormattedNameCondition(eventNamesCondition.Operator, eventNamesCondition.Value) 
                                                                                  : String.Join(", ", eventNamesCondition.SelvirioEventNames.Select(eventName => eventName.Name));
            TB_MilestoneEvents.Text = String.Join(", ", selectedXProtectEvents.Select(ev => ev.Name));
            TB_Zones.Text = zoneCondition.IsNameFieldCondition ? GetFormattedNameCondition(zoneCondition.Operator, zoneCondition.Value) 
                                                              : String.Join(", ", zoneCondition.Zones.Select(zone => zone.Name));
            TB_AssetCategory.Text = assetCategoryCondition.IsNameFieldCondition ? GetFormattedNameCondition(assetCategoryCondition.Operator, assetCategoryCondition.Value)
                                                                                : String.Join(", ", assetCategoryCondition.Categories.Select(category => category.Name));
            TB_Assets.Text = assetCondition.IsNameFieldCondition ? GetFormattedNameCondition(assetCondition.Operator, assetCondition.Value) 
                                                                : String.Join(", ", assetCondition.Assets.Select(asset => asset.Name));
            TB_EventTypes.Text = eventTypeCondition.IsNameFieldCondition ? GetFormattedNameCondition(eventTypeCondition.Operator, eventTypeCondition.Value) 
                                                                         : String.Join(", ", eventTypeCondition.EventTypes.Select(eventType => eventType.Name));
            // The path condition has only the filter form. A blank value leaves the box empty;
            // otherwise value /a with operator X gives "Path X /a".
            TB_LocationPath.Text = string.IsNullOrWhiteSpace(pathCondition.Value) ? null : $"Path {pathCondition.Operator} {pathCondition.Value}";
        }

        private void Btn_SelectMilestoneEvents_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            // The picker gets copies of the selected events, so its name refresh reaches this list only on OK.
            UCSelectXProtectEvents UC = new UCSelectXProtectEvents(selectedXProtectEvents.Select(ev => new XProtectEvent { Id = ev.Id, Name = ev.Name, IsUserDefined = ev.IsUserDefined }), this);
            dialog.Controls.Add(UC);
            // The frame width and title bar height are measured on the still default-sized form
            // and added to the picker's size, so the client area fits the picker exactly. For
            // example, a 16 px frame and a 600 px picker give a 616 px wide form.
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCXProtectEvents_Lbl_Title;
            dialog.StartPosition = FormStartPosition.CenterParent;

            // The event text is refreshed only on OK, the only result that changes
            // selectedXProtectEvents.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                TB_MilestoneEvents.Text = String.Join(", ", selectedXProtectEvents.Select(ev => ev.Name));
            }
            // A form shown with ShowDialog is only hidden when it closes, so it has to be disposed
            // here.
            dialog.Dispose();
        }

        /// <summary>
        /// The live eventNamesCondition is passed in, so whatever the picker leaves in it stays,
        /// whichever button closed the dialog. That is why the text box is rebuilt after every
        /// close, in the format SetUIEdit uses.
        /// </summary>
        private void Btn_SelectAeroEvent_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditEvents UC = new UCRuleEditEvents(eventNamesCondition, MainUC, this);
            dialog.Controls.Add(UC);
            // ruleName is set after construction, so the picker's constructor cannot see it. It
            // carries the name as currently typed, possibly unsaved.
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCEventNames_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();
            TB_SelviRioEventNames.Text = eventNamesCondition.IsNameFieldCondition ? GetFormattedNameCondition(eventNamesCondition.Operator, eventNamesCondition.Value)
                                                                                  : String.Join(", ", eventNamesCondition.SelvirioEventNames.Select(eventName => eventName.Name));
        }

        /// <summary>
        /// Same pattern as the events picker: zoneCondition is worked on in place, and TB_Zones is
        /// rebuilt after every close.
        /// </summary>
        private void Btn_SelectZones_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditZones UC = new UCRuleEditZones(zoneCondition, MainUC, this);
            dialog.Controls.Add(UC);
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCZone_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();
            TB_Zones.Text = zoneCondition.IsNameFieldCondition ? GetFormattedNameCondition(zoneCondition.Operator, zoneCondition.Value)
                                                              : String.Join(", ", zoneCondition.Zones.Select(zone => zone.Name));
        }

        /// <summary>
        /// Same pattern, applied to the asset category condition and TB_AssetCategory.
        /// </summary>
        private void Btn_SelectAssetCategory_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditAssetCategories UC = new UCRuleEditAssetCategories(assetCategoryCondition, MainUC, this);
            dialog.Controls.Add(UC);
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCCat_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();
            TB_AssetCategory.Text = assetCategoryCondition.IsNameFieldCondition ? GetFormattedNameCondition(assetCategoryCondition.Operator, assetCategoryCondition.Value)
                                                                                : String.Join(", ", assetCategoryCondition.Categories.Select(category => category.Name));
        }

        /// <summary>
        /// Same pattern, applied to the asset condition and TB_Assets.
        /// </summary>
        private void Btn_SelectAssets_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditAssets UC = new UCRuleEditAssets(assetCondition, MainUC, this);
            dialog.Controls.Add(UC);
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCAssets_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();
            TB_Assets.Text = assetCondition.IsNameFieldCondition ? GetFormattedNameCondition(assetCondition.Operator, assetCondition.Value)
                                                                : String.Join(", ", assetCondition.Assets.Select(asset => asset.Name));
        }

        /// <summary>
        /// Same pattern for the event type condition. Its text is one of the two that
        /// CheckRequiredFields accepts for the event requirement.
        /// </summary>
        private void Btn_SelectEventTypes_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditEventTypes UC = new UCRuleEditEventTypes(eventTypeCondition, MainUC, this);
            dialog.Controls.Add(UC);
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCEventTypes_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();
            TB_EventTypes.Text = eventTypeCondition.IsNameFieldCondition ? GetFormattedNameCondition(eventTypeCondition.Operator, eventTypeCondition.Value)
                                                                         : String.Join(", ", eventTypeCondition.EventTypes.Select(eventType => eventType.Name));
        }

        /// <summary>
        /// Same pattern for the path condition, which has no item list, so only its operator and
        /// value are shown afterwards.
        /// </summary>
        private void Btn_SelectPath_Click(object sender, EventArgs e)
        {
            Form dialog = new Form();
            UCRuleEditPath UC = new UCRuleEditPath(pathCondition, MainUC, this);
            dialog.Controls.Add(UC);
            UC.ruleName = TB_RuleName.Text;
            int borderWidth = dialog.Width - dialog.ClientSize.Width;
            int titleBarHeight = dialog.Height - dialog.ClientSize.Height;
            dialog.Size = new System.Drawing.Size(UC.Width + borderWidth, UC.Height + titleBarHeight);
            dialog.Padding = new Padding(0);
            dialog.ShowInTaskbar = false;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedSingle;
            dialog.Icon = Resources.SelviRio_1;
            dialog.Text = LangUCGlobal.UCPath_lblSubtitle;
            dialog.ShowDialog();
            dialog.Dispose();

            TB_LocationPath.Text = string.IsNullOrWhiteSpace(pathCondition.Value) ? null : $"Path {pathCondition.Operator} {pathCondition.Value}";
        }

        /// <summary>
        /// Returns null for a null or blank value, so the box shows empty and counts as unset in
        /// CheckRequiredFields. Otherwise the operator's enum name is inserted: value Gate with
        /// operator X gives "Name X Gate".
        /// </summary>
        private string GetFormattedNameCondition(ConditionOperator conditionOperator, string conditionValue)
        {
            return string.IsNullOrWhiteSpace(conditionValue) ? null : $"Name {conditionOperator} {conditionValue}";
        }

        /// <summary>
        /// Keeps a button's colors in step with its Enabled state. The sender must be a Button, or
        /// the cast throws.
        /// </summary>
        private void btnSave_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColors((System.Windows.Forms.Button)sender);
        }

        #region Button Coloring

        // Sets button color depending if button is enabled or not
        private void SetButtonColors(System.Windows.Forms.Button button)
        {
            button.ForeColor = System.Drawing.Color.White;
            // Enabled uses the same opaque blue as the designer's Save style and disabled uses the
            // system ActiveCaption color, for both fill and border. The text stays white either
            // way.
            button.BackColor = button.Enabled ? System.Drawing.Color.FromArgb(255, 0, 118, 168) : System.Drawing.SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled ? System.Drawing.Color.FromArgb(255, 0, 118, 168) : System.Drawing.SystemColors.ActiveCaption;
        }

        // Draws text on top of the button
        private void DrawButtonText(Graphics graphics, Rectangle rectangle, System.Windows.Forms.Button button, string text)
        {
            // Clearing Text stops the standard painting from drawing its own label, so only the
            // label drawn here appears. It is drawn in ForeColor, centered and wrapped inside the
            // given rectangle.
            button.Text = null;
            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }

        private void btnSave_Paint(object sender, PaintEventArgs e)
        {
            // Draws the localized Save label on every paint, because DrawButtonText has cleared
            // the button's own Text.
            DrawButtonText(e.Graphics, ((System.Windows.Forms.Button)sender).ClientRectangle, (System.Windows.Forms.Button)sender, LangUCGlobal.Btn_Save);
        }

        #endregion
    }
}

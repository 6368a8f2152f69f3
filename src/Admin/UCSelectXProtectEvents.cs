/*
 * Lets the user pick XProtect analytics and user-defined events in a two-list chooser, or create
 * one new event by name, and writes the result into the parent UCRuleEdit's selectedXProtectEvents
 * list. The constructor copies the preselected events, and SetUI reads both event folders into
 * allEvents, refreshing the names of preselected events. Add, Remove and search move items between
 * the two ListBoxes, matching them by Id. On confirm, the selected items are mapped back to
 * allEvents by Id, or the new event is created, found again by name and passed on, before the
 * parent form closes with OK.
 */
using SelviRio.Common;
using SelviRio.Plugins.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VideoOS.Platform.ConfigurationItems;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// User control for selecting events from XProtect
    /// </summary>
    public partial class UCSelectXProtectEvents : UserControl
    {
        /// <summary>
        /// List of currently selected XProtect events
        /// </summary>
        private readonly List<XProtectEvent> selectedXProtectEvents = new List<XProtectEvent>();
        /// <summary>
        /// Analytics events read from the folder in SetUI. The search filter rebuilds its matches
        /// from this collection, and confirming a new analytics event replaces it.
        /// </summary>
        private ICollection<AnalyticsEvent> analyticsEvents;
        private ICollection<UserDefinedEvent> userDefinedEvents;
        /// <summary>
        /// Every analytics event followed by every user-defined event, as read in SetUI. It is the
        /// unfiltered data source of the "Available" list and the lookup that confirmed items are
        /// mapped back to by Id.
        /// </summary>
        private List<XProtectEvent> allEvents = new List<XProtectEvent>();
        /// <summary>
        /// Parent user control for updating the XProtect events
        /// </summary>
        private UCRuleEdit parentUC;

        /// <summary>
        /// Constructor for the UCSelectXProtectEvents user control
        /// </summary>
        /// <param name="selectedXProtectEvents">List of currently selected XProtect events</param>
        /// <param name="parentUC">Parent user control for updating the XProtect events</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="selectedXProtectEvents"/> is null</exception>
        public UCSelectXProtectEvents(IEnumerable<XProtectEvent> selectedXProtectEvents, UCRuleEdit parentUC)
        {
            // Controls must exist before SetUI and SetLanguage touch them, so this runs before the
            // argument check.
            InitializeComponent();

            if (selectedXProtectEvents == null)
            {
                throw new ArgumentNullException(nameof(selectedXProtectEvents));
            }

            // Copied before SetUI, which updates these entries' names from the server folders.
            this.selectedXProtectEvents.AddRange(selectedXProtectEvents);
            this.parentUC = parentUC;
            SetLanguage();
            SetArrowButtons(false, false);
            SetUI();
        }

        /// <summary>
        /// left drives Btn_Remove, which moves items back to the available list, and right drives
        /// Btn_Add. A disabled button also gets a gray border, and an enabled one gets the same
        /// blue as in the designer.
        /// </summary>
        private void SetArrowButtons(bool left, bool right)
        {
            if (left)
            {
                Btn_Remove.Enabled = true;
                Btn_Remove.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                Btn_Remove.Enabled = false;
                Btn_Remove.FlatAppearance.BorderColor = Color.Gray;
            }

            if (right)
            {
                Btn_Add.Enabled = true;
                Btn_Add.FlatAppearance.BorderColor = Color.FromArgb(255, 0, 118, 168);
            }
            else
            {
                Btn_Add.Enabled = false;
                Btn_Add.FlatAppearance.BorderColor = Color.Gray;
            }
        }

        /// <summary>
        /// Sets the language-specific UI elements of the user control
        /// </summary>
        private void SetLanguage()
        {
            Lbl_Title.Text = LangUCGlobal.UCXProtectEvents_Lbl_Title;
            groupBoxAvailable.Text = LangUCGlobal.Available;
            groupBoxSelected.Text = LangUCGlobal.Selected;
            CB_CreateNewUserDefinedEvent.Text = LangUCGlobal.UCXProtectEvents_CB_CreateNewUserDefinedEvent;
            CB_NewAnalyticsEvent.Text = LangUCGlobal.UCXProtectEvents_CB_NewAnalyticsEvent;
            Btn_Confirm.Text = LangUCGlobal.Confirm;
            Btn_Cancel.Text = LangUCGlobal.Btn_Cancel;
        }

        /// <summary>
        /// Sets up the UI for the user control
        /// </summary>
        private void SetUI()
        {
            // SetUI is only called from the constructor, so allEvents is filled once and never
            // cleared here.
            AnalyticsEventFolder analyticsEventsFolder = new AnalyticsEventFolder();
            UserDefinedEventFolder userDefinedEventsFolder = new UserDefinedEventFolder();
            analyticsEvents = analyticsEventsFolder.AnalyticsEvents;
            userDefinedEvents = userDefinedEventsFolder.UserDefinedEvents;

            LB_AllXProtectEvents.Items.Clear();
            LB_SelectedXProtectEvents.Items.Clear();
            TB_NewAnalyticsEventName.Enabled = false;
            TB_NewUserDefinedEventName.Enabled = false;

            foreach (AnalyticsEvent aev in analyticsEvents)
            {
                allEvents.Add(new XProtectEvent { Id = aev.Id, Name = aev.Name, IsUserDefined = false });
                // A preselected event whose Id matches no current folder event keeps the name it
                // came with.
                XProtectEvent foundEvent = selectedXProtectEvents.FirstOrDefault(ev => ev.Id == aev.Id);
                if (foundEvent != null)
                {
                    foundEvent.Name = aev.Name;
                }
            }

            foreach (UserDefinedEvent udev in userDefinedEvents)
            {
                allEvents.Add(new XProtectEvent { Id = udev.Id, Name = udev.Name, IsUserDefined = true });
                XProtectEvent foundEvent = selectedXProtectEvents.FirstOrDefault(ev => ev.Id == udev.Id);
                if (foundEvent != null)
                {
                    foundEvent.Name = udev.Name;
                }
            }

            // Binding hands the list allEvents itself, so the search handler can rebind to it
            // without rebuilding it.
            LB_AllXProtectEvents.DataSource = allEvents;

            foreach (XProtectEvent xpe in selectedXProtectEvents)
            {
                LB_SelectedXProtectEvents.Items.Add(xpe);
            }
        }

        /// <summary>
        /// Click event handler for the Btn_Add button
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void Btn_Add_Click(object sender, EventArgs e)
        {
            // Items are compared by Id rather than by reference. This matters because the search
            // filter creates new XProtectEvent objects, and the same event picked before and after
            // a search would otherwise be added twice.
            foreach (XProtectEvent pe in LB_AllXProtectEvents.SelectedItems)
            {
                bool duplicate = false;
                foreach (object item in LB_SelectedXProtectEvents.Items)
                {
                    if (((XProtectEvent)item).Id == pe.Id)
                    {
                        duplicate = true;
                        break;
                    }
                }

                if (!duplicate)
                {
                    LB_SelectedXProtectEvents.Items.Add(pe);
                }
            }

            // Clearing the selection may raise SelectedIndexChanged, which enables Add. Setting
            // both buttons off afterwards keeps them disabled.
            LB_AllXProtectEvents.SelectedItems.Clear();
            SetArrowButtons(false, false);
        }

        /// <summary>
        /// Click event handler for the Btn_Remove button
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void Btn_Remove_Click(object sender, EventArgs e)
        {
            // Indices are removed from the highest down so earlier removals do not shift the ones
            // still to come. With indices 1 and 3 selected, removing 3 first leaves 1 valid, while
            // removing 1 first would move the old item 3 to index 2.
            for (int i = LB_SelectedXProtectEvents.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int selectedIndex = LB_SelectedXProtectEvents.SelectedIndices[i];
                LB_SelectedXProtectEvents.Items.RemoveAt(selectedIndex);
            }

            LB_SelectedXProtectEvents.SelectedItems.Clear();
            SetArrowButtons(false, false);
        }

        /// <summary>
        /// Text changed event handler for the TB_SearchBar textbox
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void TB_SearchBar_TextChanged(object sender, EventArgs e)
        {
            // Matching is case-insensitive substring matching on the name. For example, "door"
            // matches both "Door open" and "Backdoor".
            if (TB_SearchBar.Text != "")
            {
                // A bound ListBox's Items cannot be changed while DataSource is set, so the
                // binding is dropped before clearing.
                LB_AllXProtectEvents.DataSource = null;
                LB_AllXProtectEvents.Items.Clear();
                // The matches are new objects built from the folder collections, not entries of
                // allEvents. Add and Confirm therefore rely on Id comparison.
                List<XProtectEvent> filteredEvents = new List<XProtectEvent>();
                foreach (AnalyticsEvent aev in analyticsEvents)
                {
                    if (aev.Name.ToLower().Contains(TB_SearchBar.Text.ToLower()))
                    {
                        filteredEvents.Add(new XProtectEvent { Id = aev.Id, Name = aev.Name, IsUserDefined = false });
                    }
                }

                foreach (UserDefinedEvent udev in userDefinedEvents)
                {
                    if (udev.Name.ToLower().Contains(TB_SearchBar.Text.ToLower()))
                    {
                        filteredEvents.Add(new XProtectEvent { Id = udev.Id, Name = udev.Name, IsUserDefined = true });
                    }
                }

                LB_AllXProtectEvents.DataSource = filteredEvents;
            }
            else
            {
                LB_AllXProtectEvents.DataSource = null;
                LB_AllXProtectEvents.Items.Clear();
                LB_AllXProtectEvents.DataSource = allEvents;
            }
        }

        /// <summary>
        /// Click event handler for the Btn_Confirm button
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // Without a parent form nothing is written to parentUC and the control stays open.
            if (this.ParentForm != null)
            {
                // Only one of the three paths runs. The checkbox handlers keep at most one box
                // checked.
                if (!CB_NewAnalyticsEvent.Checked && !CB_CreateNewUserDefinedEvent.Checked)
                {
                    // With an empty selected list, the parent's list is left as it was rather than
                    // cleared.
                    if (LB_SelectedXProtectEvents.Items != null && LB_SelectedXProtectEvents.Items.Count > 0)
                    {
                        parentUC.selectedXProtectEvents?.Clear();
                        foreach (object obj in LB_SelectedXProtectEvents.Items)
                        {
                            foreach (XProtectEvent xpe in allEvents)
                            {
                                // Each selected item is matched to allEvents by its Id, so events
                                // that share a name stay apart. An item whose Id matches no event
                                // is not passed to the parent.
                                if (((XProtectEvent)obj).Id == xpe.Id)
                                {
                                    parentUC.selectedXProtectEvents.Add(xpe);
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (CB_NewAnalyticsEvent.Checked)
                {
                    AnalyticsEventFolder analyticsEventsFolder = new AnalyticsEventFolder();
                    // The new event's Id is not returned here, so the folder is read again and the
                    // first event with exactly this name is taken. If an older event already has
                    // that name, it may be the one picked. If none matches, the parent's list
                    // stays empty.
                    analyticsEventsFolder.AddAnalyticsEvent(TB_NewAnalyticsEventName.Text, null);
                    parentUC.selectedXProtectEvents?.Clear();
                    analyticsEvents = analyticsEventsFolder.AnalyticsEvents;
                    foreach (AnalyticsEvent aev in analyticsEvents)
                    {
                        if (aev.Name == TB_NewAnalyticsEventName.Text)
                        {
                            parentUC.selectedXProtectEvents.Add(new XProtectEvent { Id = aev.Id, Name = aev.Name, IsUserDefined = false });
                            break;
                        }
                    }
                }
                else if (CB_CreateNewUserDefinedEvent.Checked)
                {
                    UserDefinedEventFolder userDefinedEventsFolder = new UserDefinedEventFolder();
                    userDefinedEventsFolder.AddUserDefinedEvent(TB_NewUserDefinedEventName.Text);
                    parentUC.selectedXProtectEvents.Clear();
                    userDefinedEvents = userDefinedEventsFolder.UserDefinedEvents;
                    // As with analytics events, the created event is found again by exact name,
                    // and the first match wins.
                    UserDefinedEvent foundUserDefinedEvent = userDefinedEvents.FirstOrDefault(ude => ude.Name == TB_NewUserDefinedEventName.Text);
                    if (foundUserDefinedEvent != null)
                    {
                        parentUC.selectedXProtectEvents.Add(new XProtectEvent { Id = foundUserDefinedEvent.Id, Name = foundUserDefinedEvent.Name, IsUserDefined = true });
                    }
                }

                // Reached on all three paths, so the dialog closes with OK even when nothing was
                // added.
                this.ParentForm.DialogResult = DialogResult.OK;
                this.ParentForm.Close();
            }
        }

        private void CB_NewAnalyticsEvent_CheckedChanged(object sender, EventArgs e)
        {
            if (CB_NewAnalyticsEvent.Checked)
            {
                // Unchecking the other box raises its CheckedChanged, whose else branch disables
                // and empties the other name box. This keeps the two create options exclusive.
                CB_CreateNewUserDefinedEvent.Checked = false;
                TB_NewUserDefinedEventName.Enabled = false;
                LB_AllXProtectEvents.SelectedItem = null;
                LB_SelectedXProtectEvents.SelectedItem = null;
                TB_NewUserDefinedEventName.Text = "";
                // Creating a new event replaces any chosen list, so existing selections are
                // dropped.
                LB_SelectedXProtectEvents.Items.Clear();
                TB_NewAnalyticsEventName.Enabled = true;
                // Runs last because clearing the list selections above may raise
                // SelectedIndexChanged and re-enable an arrow.
                SetArrowButtons(false, false);
            }
            else
            {
                TB_NewAnalyticsEventName.Enabled = false;
                TB_NewAnalyticsEventName.Text = "";
            }
        }

        private void CB_CreateNewUserDefinedEvent_CheckedChanged(object sender, EventArgs e)
        {
            if (CB_CreateNewUserDefinedEvent.Checked)
            {
                // Mirrors the analytics handler, and unchecking the analytics box clears its name
                // through that box's own handler.
                CB_NewAnalyticsEvent.Checked = false;
                TB_NewAnalyticsEventName.Enabled = false;
                LB_AllXProtectEvents.SelectedItem = null;
                LB_SelectedXProtectEvents.SelectedItem = null;
                TB_NewAnalyticsEventName.Text = "";
                LB_SelectedXProtectEvents.Items.Clear();
                TB_NewUserDefinedEventName.Enabled = true;
                SetArrowButtons(false, false);
            }
            else
            {
                TB_NewUserDefinedEventName.Enabled = false;
                TB_NewUserDefinedEventName.Text = "";
            }
        }
        private void LB_AllXProtectEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection in one list enables only the arrow that moves items out of it and
            // disables the other.
            SetArrowButtons(false, true);
        }

        private void LB_SelectedXProtectEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetArrowButtons(true, false);
        }

        private void TB_SearchBar_Click(object sender, EventArgs e)
        {
            // Any SelectedIndexChanged raised by these lines enables an arrow, so both are
            // switched off afterwards.
            LB_AllXProtectEvents.SelectedItem = null;
            LB_SelectedXProtectEvents.SelectedItem = null;
            SetArrowButtons(false, false);
        }
    }
}

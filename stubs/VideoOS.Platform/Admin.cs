// Stand-in for the host SDK (VideoOS.Platform.Admin): the Management Client's item manager and node pages.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace VideoOS.Platform.Admin
{
    public enum AdminPlacementHint { Event }

    public abstract class ItemManager
    {
        /// <summary>Raised for the host when a page reports a change by the user, so that it enables Save.</summary>
        public event EventHandler ConfigurationChangedByUser;

        public virtual void Init() { }

        public abstract UserControl GenerateDetailUserControl();
        public abstract ItemNodeUserControl GenerateOverviewUserControl();
        public abstract void FillUserControl(Item item);
        public abstract void ReleaseUserControl();
        public abstract string GetItemStatusDetails(Item item, string language);
        public abstract string GetItemName();
        public abstract void SetItemName(string name);
        public abstract bool ValidateAndSaveUserControl();
        public abstract Item CreateItem(Item parentItem, FQID suggestedFQID);
        public abstract void DeleteItem(Item item);
        public abstract List<Item> GetItems();
        public abstract List<Item> GetItems(Item parentItem);
        public abstract Item GetItem(FQID fqid);
        public abstract bool IsContextMenuValid(string command);

        public virtual Collection<ContextMenuItem> GetContextMenu(Item item = null) => new Collection<ContextMenuItem>();

        protected void ConfigurationChangedByUserHandler(object sender, EventArgs e) => ConfigurationChangedByUser?.Invoke(this, e);
    }

    public class ItemNodeUserControl : UserControl
    {
        public virtual void Close() { }
    }

    public class ContextMenuItem
    {
        public string DisplayName { get; set; }
        public event EventHandler OnClickEvent;

        /// <summary>Called by the host when the user picks the entry.</summary>
        public void Click() => OnClickEvent?.Invoke(this, EventArgs.Empty);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Util;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using VideoOS.Platform.Client;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public class SelviRioItemManager : ItemManager
    {
        private SelviRioServerUserControl _userControl = null;
        private SelviRioItem _CurrentItem = null;
        /// <summary>
        /// Construct a new SelviRio Item Manager
        /// </summary>
        public SelviRioItemManager()
        {
        }

        /// <summary>
        /// Initialize the SelviRio Item Manager
        /// </summary>
        public override void Init()
        {
            var itemConfigs = GetItems();
            foreach (var item in itemConfigs)
            {
                Common.Logger.Log($"Got: {item.Name}", false, Common.Logger.LogLevel.INFO);
            }

            if (itemConfigs.Count == 0)
            {
                // create the item node at first use of the plugin.
                Common.Logger.Log("No item node yet, create the item node.", false, Common.Logger.LogLevel.INFO);
                // First run only: with no saved entries, one entry is created under this server's
                // id with a fresh object id, so the tree always has at least one node to select.
                _CurrentItem = new SelviRioItem(
                    new VideoOS.Platform.Item()
                    {
                        FQID = new VideoOS.Platform.FQID()
                        {
                            ServerId = VideoOS.Platform.Configuration.Instance.ServerFQID.ServerId,
                            FolderType = VideoOS.Platform.FolderType.No,
                            Kind = SelviRioDefinition.SelviRioKind,
                            ObjectId =System.Guid.NewGuid()
                        },
                        Name = Properties.LangUCGlobal.UCSettings_lblServerName + " 1"
                    });
                // The new entry is saved before the refresh so the refreshed configuration already
                // contains it.
                Configuration.Instance.SaveItemConfiguration(SelviRioDefinition.SelviRioPluginId, _CurrentItem);
                Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
                Common.Logger.Log("New item node created", false, Common.Logger.LogLevel.INFO);

            }
            else
            {
                Common.Logger.Log("Item node exists", false, Common.Logger.LogLevel.INFO);
                // Only the first entry, in name order, becomes the current item at start; the
                // others are picked up later through FillUserControl.
                _CurrentItem = new SelviRioItem(itemConfigs[0]);
                foreach (var p in _CurrentItem.Properties)
                {
                    Common.Logger.Log($"{p.Key}: {p.Value}", false, Common.Logger.LogLevel.INFO);
                }
            }

            // We must do this on all messages that configuration has been changed
            UpdateUserControl();
            // UpdateUserControl is rerun on every system configuration change so an open panel
            // shows the stored values after changes made elsewhere.
            EnvironmentManager.Instance.RegisterReceiver(SystemConfigurationChangedHandler,
                                                                new MessageIdFilter(MessageId.System
                                                                    .SystemConfigurationChangedIndication));
            base.Init();
        }

        private object SystemConfigurationChangedHandler(VideoOS.Platform.Messaging.Message message, VideoOS.Platform.FQID destination,
                                                VideoOS.Platform.FQID sender)
        {
            UpdateUserControl();
            return null;
        }

        private void UpdateUserControl()
        {
            // Both the panel and the current item can be missing: the panel exists only between
            // GenerateDetailUserControl and ReleaseUserControl, and the item only after Init or a
            // selection.
            if (_userControl == null || _CurrentItem == null)
                return;

            _userControl.UpdateUserControlFromItem(_CurrentItem);

            Common.Logger.Log("Update settings", Common.Logger.LogLevel.DEBUG);
        }

        /// <summary>
        /// Generate the detail user control
        /// </summary>
        /// <returns>UserControl to show in detail view</returns>
        public override UserControl GenerateDetailUserControl()
        {
            _userControl = new SelviRioServerUserControl();
            _userControl.Dock = DockStyle.Fill;
            // The same handler is detached in ReleaseUserControl; a panel that is generated again
            // gets a fresh subscription.
            _userControl.SettingsChanged += ConfigurationChangedByUserHandler;

            UpdateUserControl();
            return _userControl;
        }

        /// <summary>
        /// Called when the SelviRio item is selected in the Management Application tree.
        /// </summary>
        /// <param name="item">The selected item</param>
        public override void FillUserControl(VideoOS.Platform.Item item)
        {
            // Called when the SelviRio node is selected

            try
            {
                // The configuration is refreshed before the lookup so the selected entry is read
                // with its latest saved values.
                Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
                // If the lookup fails, the error is only logged and the previous current item
                // stays in place.
                _CurrentItem = new SelviRioItem(Configuration.Instance.GetItem(item.FQID));
                UpdateUserControl();
            }
            catch (Exception e)
            {
                Common.Logger.Log(e, "INIT");
            }
        }

        /// <summary>
        /// Called when the SelviRio item is deselected in the Management Application tree
        /// </summary>
        public override void ReleaseUserControl()
        {

            // Close runs before the handler is detached and the field is cleared, so the panel is
            // closed while it is still subscribed.
            _userControl?.Close();

            if (_userControl != null)
                _userControl.SettingsChanged -= ConfigurationChangedByUserHandler;

            _userControl = null;
        }

        /// <summary>
        /// Called when the configuration changes. 
        /// This is where status data are added, e.g. if a camera, a stream or a device is not running as intended.
        /// </summary>
        /// <param name="item">The currently selected item</param>
        /// <param name="language">Marked as Optional in the SDK documentation.</param>
        /// <returns></returns>
        public override string GetItemStatusDetails(VideoOS.Platform.Item item, string language)
        {
            // Called when configuration changes (also called at first time a configuration is loaded)
            try
            {
                // The status text is built as a UTF-8 XML document in memory and then read back as
                // a string; the declaration is kept (OmitXmlDeclaration is false), so the returned
                // text starts with it.
                using (MemoryStream memStream = new MemoryStream())
                {
                    XmlWriterSettings settings = new XmlWriterSettings
                    {
                        Encoding = System.Text.Encoding.UTF8,
                        ConformanceLevel = ConformanceLevel.Auto,
                        OmitXmlDeclaration = false
                    };
                    using (var writer = XmlWriter.Create(memStream, settings))
                    {
                        writer.WriteStartElement("details");
                        writer.WriteAttributeString("language", "en-US");
                        writer.WriteStartElement("detail");
                        writer.WriteAttributeString("detailname", "state");
                        writer.WriteElementString("detail_string", "item data");
                        writer.WriteEndElement(); //detail
                        writer.WriteEndElement(); //details
                        // The writer must be flushed before the stream is rewound, otherwise the
                        // buffered elements are not yet in the memory stream and the read returns
                        // too little.
                        writer.Flush(); //flush writer into memory stream
                        memStream.Seek(0, SeekOrigin.Begin);

                        // The reader is not disposed here; the enclosing using on the memory
                        // stream releases the buffer once the string has been read.
                        var sr = new StreamReader(memStream, System.Text.Encoding.UTF8, true);
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                Common.Logger.Log(e, "INIT");
                // Any failure while building the XML is logged and this fixed text is returned
                // instead of a details document.
                return "Nope";
        }
        }

        /// <summary>
        /// Called when Management Application refreshes the name of the SelviRio item in the system tree e.g. after a call
        /// to SetItemName, selection of another element or similar.
        /// </summary>
        /// <returns></returns>
        public override string GetItemName()
        {
            // With no panel open the name is empty, because the name is read from the panel, not
            // from the stored item.
            return _userControl != null ? _userControl.DisplayName : string.Empty;
        }

        /// <summary>
        /// Called when the user edits the name of the SelviRio item in the tree view.
        /// </summary>
        /// <param name="name"></param>
        public override void SetItemName(string name)
        {
            if (_userControl != null)
            {
                // The rename is written to both the panel and the current item, so the next save
                // stores it; with no panel open the rename is ignored.
                _userControl.DisplayName = name;
                _CurrentItem.Name = name;
            }
        }

        /// <summary>
        /// Called when the configuration should be saved. If all data in the user control are valid, return true here.
        /// </summary>
        /// <returns>false if user control is not valid and we order the user to stay in the plugins to fix the data, else return true.</returns>
        public override bool ValidateAndSaveUserControl()
        {

            if (_userControl == null)
            {
                // With no panel open there is nothing to check, so the save counts as successful
                // and nothing is written.
                return true;
            }

            // Check user control data valid.

            bool dataValid = _userControl.ValidateChildren(ValidationConstraints.Enabled);
            // When validation fails, false keeps the user on the panel and nothing is saved.
            if (!dataValid)
                return false;

            // Save settings in the item configuration
            Configuration.Instance.SaveItemConfiguration(SelviRioDefinition.SelviRioPluginId, _CurrentItem);

            // The refresh and the tree-refresh message come after the save so the tree is rebuilt
            // from the stored entries, including a new name.
            Configuration.Instance.RefreshConfiguration(SelviRioDefinition.SelviRioKind);
            EnvironmentManager.Instance.SendMessage(new VideoOS.Platform.Messaging.Message(
                MessageId.System.ApplicationRefreshTreeViewCommand, SelviRioDefinition.SelviRioKind));
            
            return true;
        }

        /// <summary>
        /// Called when a new SelviRio item is added.
        /// </summary>
        /// <param name="parentItem">Parent node.</param>
        /// <param name="suggestedFQID">The FQID to use for the item. </param>
        /// <returns>A new item containing new settings.</returns>
        public override VideoOS.Platform.Item CreateItem(VideoOS.Platform.Item parentItem, VideoOS.Platform.FQID suggestedFQID)
        {
            // The default name counts the existing entries: with 2 saved, the new entry gets the
            // server-name label followed by " 3". After deletions the number can repeat an
            // existing name.
            SelviRioItem newSelviRioItem = new SelviRioItem(new VideoOS.Platform.Item(suggestedFQID, String.Format("{0} {1}", Properties.LangUCGlobal.UCSettings_lblServerName, GetItems().Count + 1)));

            // Each new entry is saved at once, so it exists in the configuration even before its
            // panel is validated.
            Configuration.Instance.SaveItemConfiguration(SelviRioDefinition.SelviRioPluginId, newSelviRioItem);

            return newSelviRioItem;
        }

        /// <summary>
        /// Called when an item is deleted. You may use this to delete any local data or settings that are inidividual per SelviRio instance.
        /// </summary>
        /// <param name="item"></param>
        public override void DeleteItem(VideoOS.Platform.Item item)
        {
            // A null item is ignored rather than passed on to the delete.
            if (item != null)
                Configuration.Instance.DeleteItemConfiguration(SelviRioDefinition.SelviRioPluginId, item);
        }

        /// <summary>
        /// This method is used by Management Application as a helper method for updating child items in the tree.
        /// It is called as a part of processing the MessageId.System.ApplicationRefreshTreeViewCommand.
        /// </summary>
        /// <param name="parentItem">The parent node that is refreshed</param>
        /// <returns>The available child items on the parent node.</returns>
        public override List<VideoOS.Platform.Item> GetItems(VideoOS.Platform.Item parentItem)
        {
            // The parent node is not used; every entry of this kind is returned, sorted by name.
            return Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// This method is used by Management Application as a helper method for updating child items in the tree.
        /// It is called as a part of processing the MessageId.System.ApplicationRefreshTreeViewCommand.
        /// </summary>
        /// <param name="fqid">The FQID of the item to look up</param>
        /// <returns>The item with the given FQID, or null if there is none.</returns>
        public override VideoOS.Platform.Item GetItem(VideoOS.Platform.FQID fqid)
        {
            // Only the object id is compared, so an entry matches whatever server or folder is in
            // the given FQID.
            return Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind).FirstOrDefault(x => x.FQID.ObjectId == fqid.ObjectId);
        }

        /// <summary>
        /// This method is used by Management Application to initialize the tree view with the SelviRio item(s).
        /// </summary>
        /// <returns>All SelviRio items that are already defined in the system.</returns>
        public override List<VideoOS.Platform.Item> GetItems()
        {
            // Entries are sorted by name, which decides which entry Init treats as the first one.
            return Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Called on right-click on the SelviRio root to determine which commands are valid.
        /// </summary>
        /// <param name="command">The keyword to recognized whether a menu should be made on any specific object.</param>
        /// <returns>Whether this command is valid in this context.</returns>
        public override bool IsContextMenuValid(string command)
        {
            // Only these three keywords turn on menu entries; any other command is refused.
            return command == "ADD"
                || command == "DELETE"
                || command == "RENAME";
        }

        /// <summary>
        /// Called when creating the right-click menu for the selected item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>VideoOS.Platform.Admin.ContextMenuItem items.</returns>
        public override Collection<VideoOS.Platform.Admin.ContextMenuItem> GetContextMenu(VideoOS.Platform.Item item = null)
        {
            Collection<VideoOS.Platform.Admin.ContextMenuItem> menuItems = base.GetContextMenu(item);
            // The extra entry is added only when the menu is built for a specific item, not for
            // the root.
            if (item != null)
            {
                VideoOS.Platform.Admin.ContextMenuItem refreshContextMenuItem = new VideoOS.Platform.Admin.ContextMenuItem() { DisplayName = "Refresh Server" };

                refreshContextMenuItem.OnClickEvent += refreshContextMenuItem_OnClickEvent;
                menuItems.Add(refreshContextMenuItem);
                }
            return menuItems;
        }

        /// <summary>
        /// Callback when right clicking on item and Refresh is clicked
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Event arguments</param>
        private void refreshContextMenuItem_OnClickEvent(object sender, EventArgs e)
        {
            MessageBox.Show("Not implemented");
        }

        /// <summary>
        /// Generate the overview user control. 
        /// </summary>
        /// <returns>UserControl to show in overview</returns>
        public override ItemNodeUserControl GenerateOverviewUserControl()
        {
            UCSelviRioRootNode ucSelviRio = new UCSelviRioRootNode();
            ucSelviRio.SettingsChanged += ConfigurationChangedByUserHandler;
            return ucSelviRio;
        }
    }
}

/*
 * Provides a workspace tab whose layout is a single rectangle holding one SelviRio view item,
 * inserted at index 0 with empty properties. Init also registers for theme-change messages, and
 * Close releases that registration.
 */
using System;
using System.Drawing;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Workspace tab that holds one SelviRio view item filling a single layout cell.
    /// </summary>
    internal class SelviRioWorkSpacePlugin : WorkSpacePlugin
    {
        /// <summary>
        /// Token from RegisterReceiver, needed by Close to unregister.
        /// </summary>
        private object themeChangedReceiverObject = null;
        public override Guid Id
        {
            get
            {
                return SelviRioDefinition.SelviRioWorkSpacePluginId;
            }
        }

        public override string Name
        {
            get
            {
                return SelviRioDefinition.SelviRioWorkSpacePluginName;
            }
        }

        public override bool IsSetupStateSupported => true;

        public override void Init()
        {
            // A single rectangle, so the tab has one cell, which holds the view item inserted
            // below.
            ViewAndLayoutItem.Layout = new Rectangle[] { new System.Drawing.Rectangle(0, 0, 1920, 1080) };
            ViewAndLayoutItem.Name = Name;

            ViewAndLayoutItem.InsertViewItemPlugin(0, new SelviRioWorkspaceViewItemPlugin(), new System.Collections.Generic.Dictionary<string, string>());
            themeChangedReceiverObject = EnvironmentManager.Instance.RegisterReceiver(new MessageReceiver(ThemeChangedIndicationHandler), new MessageIdFilter(MessageId.SmartClient.ThemeChangedIndication));
        }

        private object ThemeChangedIndicationHandler(Message message, FQID destination, FQID source)
        {
            // Receives theme-change messages and returns null without acting on them.
            return null;
        }

        public override void Close()
        {
            EnvironmentManager.Instance.UnRegisterReceiver(themeChangedReceiverObject);
        }
    }
}

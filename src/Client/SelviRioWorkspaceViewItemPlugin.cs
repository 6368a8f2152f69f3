/*
 * Describes the workspace view item to the client using the id, name and icon from
 * SelviRioDefinition, and creates a new SelviRioWorkspaceViewItemManager on each request; Init and
 * Close do nothing.
 */
using VideoOS.Platform.Client;
using System;
using System.Drawing;

namespace SelviRio.Plugins.Client
{
    class SelviRioWorkspaceViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id => SelviRioDefinition.SelviRioWorkspaceViewItemPluginId;
        public override string Name => SelviRioDefinition.SelviRioWorkspaceViewItemPluginName;
        public override Image Icon => SelviRioDefinition.PluginIcon;

        public override ViewItemManager GenerateViewItemManager()
        {
            return new SelviRioWorkspaceViewItemManager();
        }

        public override void Init()
        {

        }

        public override void Close()
        {

        }
    }
}

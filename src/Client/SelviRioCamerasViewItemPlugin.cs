/*
 * Describes the cameras view item to the client using the id, name and icon from
 * SelviRioDefinition, and creates a new SelviRioCamerasViewItemManager on each request; Init and
 * Close do nothing.
 */
using VideoOS.Platform.Client;
using System;
using System.Drawing;

namespace SelviRio.Plugins.Client
{
    class SelviRioCamerasViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id => SelviRioDefinition.SelviRioCamerasViewItemPluginId;
        public override string Name => SelviRioDefinition.SelviRioCamerasViewItemPluginName;
        public override Image Icon => SelviRioDefinition.PluginIcon;

        public override ViewItemManager GenerateViewItemManager()
        {
            return new SelviRioCamerasViewItemManager();
        }

        public override void Init()
        {

        }

        public override void Close()
        {

        }
    }
}

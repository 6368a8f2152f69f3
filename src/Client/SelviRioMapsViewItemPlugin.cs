/*
 * Registers the maps view item with the client, taking its id, name and icon from
 * SelviRioDefinition. It hands out a fresh SelviRioMapsViewItemManager for each view item; Init
 * and Close do no setup or teardown.
 */
using VideoOS.Platform.Client;
using System;
using System.Drawing;

namespace SelviRio.Plugins.Client
{
    class SelviRioMapsViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id => SelviRioDefinition.SelviRioMapsViewItemPluginId;
        public override string Name => SelviRioDefinition.SelviRioMapsViewItemPluginName;
        public override Image Icon => SelviRioDefinition.PluginIcon;

        public override ViewItemManager GenerateViewItemManager()
        {
            return new SelviRioMapsViewItemManager();
        }

        public override void Init()
        {

        }

        public override void Close()
        {

        }
    }
}

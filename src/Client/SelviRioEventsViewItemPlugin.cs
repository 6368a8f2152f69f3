/*
 * Describes the events view item to the client using the id, name and icon from
 * SelviRioDefinition, and creates a new SelviRioEventsViewItemManager on each request; Init and
 * Close do nothing.
 */
using VideoOS.Platform.Client;
using System;
using System.Drawing;

namespace SelviRio.Plugins.Client
{
    class SelviRioEventsViewItemPlugin : ViewItemPlugin
    {
        public override Guid Id => SelviRioDefinition.SelviRioEventsViewItemPluginId;
        public override string Name => SelviRioDefinition.SelviRioEventsViewItemPluginName;
        public override Image Icon => SelviRioDefinition.PluginIcon;

        public override ViewItemManager GenerateViewItemManager()
        {
            return new SelviRioEventsViewItemManager();
        }

        public override void Init()
        {

        }

        public override void Close()
        {

        }
    }
}

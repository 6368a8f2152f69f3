/*
 * Registers a view item manager under a fixed name that creates a new
 * SelviRioEventsViewItemUserControl each time one is requested.
 */
using VideoOS.Platform.Client;

namespace SelviRio.Plugins.Client
{
    class SelviRioEventsViewItemManager : ViewItemManager
    {
        public SelviRioEventsViewItemManager() : base("SelviRioEventsViewItemManager")
        {
        }

        public override ViewItemWpfUserControl GenerateViewItemWpfUserControl() => new SelviRioEventsViewItemUserControl();
    }
}

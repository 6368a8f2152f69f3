/*
 * Registers a view item manager under a fixed name that creates a new
 * SelviRioCamerasViewItemUserControl each time one is requested.
 */
using VideoOS.Platform.Client;

namespace SelviRio.Plugins.Client
{
    class SelviRioCamerasViewItemManager : ViewItemManager
    {
        public SelviRioCamerasViewItemManager() : base("SelviRioCamerasViewItemManager")
        {
        }

        public override ViewItemWpfUserControl GenerateViewItemWpfUserControl() => new SelviRioCamerasViewItemUserControl();
    }
}

/*
 * Registers a view item manager under a fixed name that creates a new
 * SelviRioWorkspaceViewItemUserControl each time one is requested.
 */
using VideoOS.Platform.Client;

namespace SelviRio.Plugins.Client
{
    class SelviRioWorkspaceViewItemManager : ViewItemManager
    {
        public SelviRioWorkspaceViewItemManager() : base("SelviRioWorkspaceViewItemManager")
        {
        }

        public override ViewItemWpfUserControl GenerateViewItemWpfUserControl() => new SelviRioWorkspaceViewItemUserControl();
    }
}

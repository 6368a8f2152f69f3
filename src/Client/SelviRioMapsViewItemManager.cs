/*
 * Supplies the view item manager that makes each maps view item draw its WPF content with a new
 * SelviRioMapsViewItemUserControl.
 */
using VideoOS.Platform.Client;

namespace SelviRio.Plugins.Client
{
    class SelviRioMapsViewItemManager : ViewItemManager
    {
        public SelviRioMapsViewItemManager() : base("SelviRioMapsViewItemManager")
        {
        }

        public override ViewItemWpfUserControl GenerateViewItemWpfUserControl() => new SelviRioMapsViewItemUserControl();
    }
}

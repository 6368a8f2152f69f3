/*
 * Hosts three child views, for events, cameras and maps, in one workspace view item. Each child is
 * set up on its first Loaded event only, guarded by a flag, because WPF can raise Loaded again
 * when an element re-enters the visual tree. When the control's size changes, the cameras view is
 * resized to fill the dock height left below the events view. Close detaches the Loaded handlers,
 * closes the children and then the base.
 */
using SelviRio.Plugins.Properties;
using System.Windows;
using System.Windows.Controls;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Interaction logic for SelviRioWorkspaceViewItemUserControl.xaml
    /// </summary>
    public partial class SelviRioWorkspaceViewItemUserControl : VideoOS.Platform.Client.ViewItemWpfUserControl
    {
        /// <summary>
        /// The last dock height applied, so SizeChanged does nothing when only the width changed.
        /// </summary>
        private double previousHeight;
        /// <summary>
        /// Each of these flags records that its child has been set up, so a repeated Loaded event
        /// does not run setup again.
        /// </summary>
        private bool loadedEvents;
        private bool loadedCams;
        private bool loadedMaps;

        public SelviRioWorkspaceViewItemUserControl()
        {
            InitializeComponent();

            EventsViewItem.Loaded += EventsViewItem_Loaded;
            CamerasViewItem.Loaded += CamerasViewItem_Loaded;
            MapsViewItem.Loaded += MapsViewItem_Loaded;
            SizeChanged += SelviRioWorkspaceViewItemUserControl_SizeChanged;
        }

        private void SelviRioWorkspaceViewItemUserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Example: with a dock of 800 and an events view of 300, the cameras view gets a
            // height of 500.
            if (previousHeight != Dock.ActualHeight)
            {
                CamerasViewItem.Height = Dock.ActualHeight - EventsViewItem.ActualHeight;
                previousHeight = Dock.ActualHeight;
            }
        }

        private void MapsViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (!loadedMaps)
            {
                loadedMaps = true;
                MapsViewItem.SetUp();
            }
        }

        private void CamerasViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (!loadedCams)
            {
                loadedCams = true;
                CamerasViewItem.SetUp();
            }
        }

        private void EventsViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (!loadedEvents)
            {
                loadedEvents = true;
                // Sets the startup flag before attaching alarm handlers, building the table and
                // refreshing the list, and does this on the first load only.
                EventsViewItem.startup = true;
                EventsViewItem.SetAlarmlistHandlers();
                EventsViewItem.SetTableUI();
                EventsViewItem.RefreshAlarmList();
            }
        }

        public override void Close()
        {
            // Handlers are detached before the children are closed, so a late Loaded event cannot
            // run setup on a closed child.
            EventsViewItem.Loaded -= EventsViewItem_Loaded;
            CamerasViewItem.Loaded -= CamerasViewItem_Loaded;
            MapsViewItem.Loaded -= MapsViewItem_Loaded;

            MapsViewItem?.Close();
            CamerasViewItem?.Close();
            EventsViewItem?.Close();

            base.Close();
        }
    }
}

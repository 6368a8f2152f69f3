/*
 * A WPF control that edits the map choice through one dropdown. The constructor sets label text
 * from resources, substitutes default settings when given null, and fills the dropdown from the
 * settings. Selection changes write into the same SCSettings object, which SettingsPanel reads
 * back in TrySaveChanges. Translating between dropdown positions and enum values relies on the
 * item order built in SetUIFromSettings.
 */
using SelviRio.Plugins.Properties;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VideoOS.Platform.UI.Controls;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Interaction logic for SettingsPanelControl.xaml
    /// </summary>
    public partial class SettingsPanelControl : UserControl
    {
        /// <summary>
        /// Holds the object passed to the constructor, so dropdown edits change that object
        /// directly, including SettingsPanel's static instance when it was not null.
        /// </summary>
        internal SettingsPanel.SelviRioSCSettings SCSettings { get; set; }
        internal ObservableCollection<VideoOSDropDownItem> DDItems { get; set; }

        internal SettingsPanelControl(SettingsPanel.SelviRioSCSettings settings)
        {
            InitializeComponent();
            SetLanguage();

            // A null argument is replaced by new settings, whose map choice is Both.
            if (settings == null)
            {
                settings = new SettingsPanel.SelviRioSCSettings();
            }
            SCSettings = settings;
            SetUIFromSettings();
        }

        private void SetLanguage()
        {
            Lbl_Title.Text = LangUCGlobal.SettingsPannel_Lbl_Title;
            Lbl_MapsShown.Text = LangUCGlobal.SettingsPannel_Lbl_MapsShown;
            Lbl_MapSettings.Text = LangUCGlobal.SettingsPannel_Lbl_MapSettings;
        }

        internal void SetUIFromSettings()
        {
            // Item positions are relied on below: 0 is SelviRio, 1 is XProtect, 2 is both. This
            // differs from the enum order, where Both is 0.
            DDItems = new ObservableCollection<VideoOSDropDownItem>();
            DDItems.Add(new VideoOSDropDownItem { Data = "SelviRio" });
            DDItems.Add(new VideoOSDropDownItem { Data = "XProtect" });
            DDItems.Add(new VideoOSDropDownItem { Data = "SelviRio and XProtect" });
            Cmb_Maps.ItemsSource = DDItems;
            // Example: XProtect selects DDItems[1], shown as "XProtect".
            switch (SCSettings.SelectedMap)
            {
                case SettingsPanel.SelviRioSCSettings.MapType.Both:
                    Cmb_Maps.SelectedItem = DDItems[2];
                    break;
                case SettingsPanel.SelviRioSCSettings.MapType.SelviRio:
                    Cmb_Maps.SelectedItem = DDItems[0];
                    break;
                case SettingsPanel.SelviRioSCSettings.MapType.XProtect:
                    Cmb_Maps.SelectedItem = DDItems[1];
                    break;
                // Values outside the three enum members show as SelviRio.
                default:
                    Cmb_Maps.SelectedItem = DDItems[0];
                    break;
            }
        }

        /// <summary>
        /// Compares by reference against the items in the current DDItems, so the selection must
        /// come from the collection built by the latest SetUIFromSettings. Any selection other than
        /// positions 2 and 0, including none, is stored as XProtect.
        /// </summary>
        internal void Cmb_Maps_SelectedItemChanged(object sender, RoutedEventArgs e)
        {
            // Does nothing while SCSettings is unset, before the constructor assigns it.
            if (SCSettings == null)
            {
                return;
            }
            if (Cmb_Maps.SelectedItem == DDItems[2])
            {
                SCSettings.SelectedMap = SettingsPanel.SelviRioSCSettings.MapType.Both;
            }
            else if (Cmb_Maps.SelectedItem == DDItems[0])
            {
                SCSettings.SelectedMap = SettingsPanel.SelviRioSCSettings.MapType.SelviRio;
            }
            else
            {
                SCSettings.SelectedMap = SettingsPanel.SelviRioSCSettings.MapType.XProtect;
            }
        }
    }
}

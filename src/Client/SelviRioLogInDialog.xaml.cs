/*
 * Lists the configured SelviRio servers, plus a requested address, in a combo box and fills in the
 * user name saved for the chosen server. The entered credentials are then passed to the login
 * call. On success the dialog closes with a true result; a false result or an exception shows the
 * error label and re-enables the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Logs in to a SelviRio server through SelviRioLogInWindow.LogIn, which leaves the login for the maps view.
    /// </summary>
    public partial class SelviRioLogInDialog : Window
    {
        private readonly List<SelviRioSettings> servers;
        /// <summary>
        /// Read once when the dialog is created, so credentials saved later are only seen after the
        /// dialog is reopened.
        /// </summary>
        private readonly List<SelviRioCredentials> allCredentials = SelviRioLogInWindow.ReadCredentials();

        public SelviRioLogInDialog(string ip)
        {
            InitializeComponent();
            Title = LangUCGlobal.LoginWindow_Warning_Tile;

            servers = Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind)
                .Select(item => new SelviRioItem(item).GetSelviRioSettings()).ToList();

            // An ip that is not among the configured addresses is appended after them so it can
            // still be chosen.
            var addresses = servers.Select(settings => settings.AeroIP).ToList();
            if (ip != null && !addresses.Contains(ip))
            {
                addresses.Add(ip);
            }
            Cmb_Server.ItemsSource = addresses;
            // The requested server, else the one of the last login.
            Cmb_Server.SelectedItem = ip ?? Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true)?.Name.ReplaceUnderscores();
            // When neither the given ip nor the stored option matches an entry, the first server
            // is chosen; with no servers the combo stays empty.
            if (Cmb_Server.SelectedIndex < 0 && addresses.Count > 0)
            {
                Cmb_Server.SelectedIndex = 0;
            }
        }

        private void Cmb_Server_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var address = Cmb_Server.SelectedItem as string;
            // Saved credentials are matched on the address in its ToXmlName form; with no match or
            // no selection the user name is cleared, and the password is always cleared.
            Txt_User.Text = allCredentials.FirstOrDefault(credentials => address != null && credentials.AeroIp == SelviRioLogInWindow.ToXmlName(address))?.AeroUsername ?? string.Empty;
            Pwd_Password.Clear();
        }

        private async void Btn_LogIn_Click(object sender, RoutedEventArgs e)
        {
            if (!(Cmb_Server.SelectedItem is string address))
            {
                return;
            }
            Btn_LogIn.IsEnabled = false;
            Lbl_Error.Visibility = Visibility.Collapsed;
            try
            {
                // An address missing from the configuration, such as an appended ip, logs in with
                // certificate validation on.
                bool ignoreCertificateValidation = servers.FirstOrDefault(settings => settings.AeroIP == address)?.IgnoreCertificateValidation ?? false;
                if (await SelviRioLogInWindow.LogIn(address, Txt_User.Text, Pwd_Password.Password, ignoreCertificateValidation))
                {
                    // Setting DialogResult closes the window.
                    DialogResult = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            Lbl_Error.Visibility = Visibility.Visible;
            Btn_LogIn.IsEnabled = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Properties;
using VideoOS.Platform;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Logs in to a SelviRio server. The login is checked with the server; an accepted one is stored in the
    /// credentials file, and the server in the _SelviRioIPPropertyID option, for the maps view.
    /// </summary>
    public partial class SelviRioLogInDialog : Window
    {
        private const string FailedLogin = "failedLogin";
        private static readonly string CredentialsFilePath = Path.Combine(Utils.AppDataFolder, "SelviRioCredentialsSmartClient.xml");
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
        private readonly List<SelviRioSettings> servers;
        /// <summary>
        /// As stored: each AeroIp is the address as an XML name, which ReplaceUnderscores turns back.
        /// </summary>
        private readonly List<SelviRioCredentials> allCredentials = new List<SelviRioCredentials>();

        public SelviRioLogInDialog(string ip)
        {
            InitializeComponent();
            Title = LangUCGlobal.LoginWindow_Warning_Tile;

            servers = Configuration.Instance.GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind)
                .Select(item => new SelviRioItem(item).GetSelviRioSettings()).ToList();
            if (File.Exists(CredentialsFilePath))
            {
                using (var reader = new StreamReader(CredentialsFilePath))
                {
                    allCredentials = (List<SelviRioCredentials>)serializer.Deserialize(reader);
                }
            }

            var addresses = servers.Select(settings => settings.AeroIP).ToList();
            if (ip != null && !addresses.Contains(ip))
            {
                addresses.Add(ip);
            }
            Cmb_Server.ItemsSource = addresses;
            // The requested server, else the one of the last login.
            Cmb_Server.SelectedItem = ip ?? Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true)?.Name.ReplaceUnderscores();
            if (Cmb_Server.SelectedIndex < 0 && addresses.Count > 0)
            {
                Cmb_Server.SelectedIndex = 0;
            }
        }

        private static string ToXmlName(string address) => XmlConvert.EncodeLocalName(address);

        private void Cmb_Server_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var address = Cmb_Server.SelectedItem as string;
            Txt_User.Text = allCredentials.FirstOrDefault(credentials => address != null && credentials.AeroIp == ToXmlName(address))?.AeroUsername ?? string.Empty;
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
                string user = Txt_User.Text;
                string password = Pwd_Password.Password;
                bool accepted = await IsLoginAccepted(address, user, password);
                Logger.Log($"SelviRio login to {address} {(accepted ? "accepted" : "refused")}");

                Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true,
                    new XmlDocument().CreateElement(accepted ? ToXmlName(address) : FailedLogin));
                if (accepted)
                {
                    SaveCredentials(ToXmlName(address), user, password);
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

        /// <summary>
        /// The server accepts the login when it creates a temporary user for it, as the maps view needs.
        /// </summary>
        private async Task<bool> IsLoginAccepted(string address, string user, string password)
        {
            bool ignoreCertificateValidation = servers.FirstOrDefault(settings => settings.AeroIP == address)?.IgnoreCertificateValidation ?? false;
            var httpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(address, user, password, ignoreCertificateValidation);
            return httpClient != null && await httpClient.GETCreateTemporarySelviRioUser() != null;
        }

        private void SaveCredentials(string aeroIp, string user, string password)
        {
            allCredentials.RemoveAll(credentials => credentials.AeroIp == aeroIp);
            allCredentials.Add(new SelviRioCredentials { AeroIp = aeroIp, AeroUsername = user, AeroPassword = EncryptionUtils.EncryptString(password) });
            Directory.CreateDirectory(Path.GetDirectoryName(CredentialsFilePath));
            using (var writer = new StreamWriter(CredentialsFilePath))
            {
                serializer.Serialize(writer, allCredentials);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using SelviRio.Common;
using SelviRio.Common.Comms;
using VideoOS.Platform;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Shows the SelviRio login window and returns when it is closed. Not a WPF type itself, so that
    /// SelviRioDefinition.Init, which creates it in the Smart Client, also compiles where WPF is missing.
    /// </summary>
    internal class SelviRioLogInWindow
    {
        private const string FailedLogin = "failedLogin";
        private static readonly string CredentialsFilePath = Path.Combine(Utils.AppDataFolder, "SelviRioCredentialsSmartClient.xml");
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));

        /// <param name="ip">The server to log in to; null offers the configured servers.</param>
        public SelviRioLogInWindow(string ip)
        {
            // A window needs an STA thread; the maps view asks from a worker thread.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                ShowDialog(ip);
                return;
            }
            var thread = new Thread(() => ShowDialog(ip));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        private static void ShowDialog(string ip)
        {
            try
            {
                new SelviRioLogInDialog(ip).ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        internal static string ToXmlName(string address) => XmlConvert.EncodeLocalName(address);

        /// <summary>
        /// The stored logins, as the maps view reads them: each AeroIp is the address as an XML name, which
        /// ReplaceUnderscores turns back.
        /// </summary>
        internal static List<SelviRioCredentials> ReadCredentials()
        {
            if (!File.Exists(CredentialsFilePath))
            {
                return new List<SelviRioCredentials>();
            }
            using (var reader = new StreamReader(CredentialsFilePath))
            {
                return (List<SelviRioCredentials>)Serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The server accepts the login when it creates a temporary user for it, as the maps view needs. The server (or
        /// "failedLogin") is stored in the _SelviRioIPPropertyID option and an accepted login in the credentials file.
        /// </summary>
        internal static async Task<bool> LogIn(string address, string user, string password, bool ignoreCertificateValidation)
        {
            var httpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(address, user, password, ignoreCertificateValidation);
            bool accepted = httpClient != null && await httpClient.GETCreateTemporarySelviRioUser() != null;
            Logger.Log($"SelviRio login to {address} {(accepted ? "accepted" : "refused")}");

            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true,
                new XmlDocument().CreateElement(accepted ? ToXmlName(address) : FailedLogin));
            if (accepted)
            {
                var allCredentials = ReadCredentials();
                allCredentials.RemoveAll(credentials => credentials.AeroIp == ToXmlName(address));
                allCredentials.Add(new SelviRioCredentials { AeroIp = ToXmlName(address), AeroUsername = user, AeroPassword = EncryptionUtils.EncryptString(password) });
                Directory.CreateDirectory(Path.GetDirectoryName(CredentialsFilePath));
                using (var writer = new StreamWriter(CredentialsFilePath))
                {
                    Serializer.Serialize(writer, allCredentials);
                }
            }
            return accepted;
        }
    }
}

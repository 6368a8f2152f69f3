/*
 * Runs a WinForms settings panel for one SelviRio server. It shows the stored address, user,
 * password and certificate option read-only, switches to an edit mode, normalizes the address on
 * save and passes the values to the owning SelviRioServerUserControl through SetSettings and
 * SaveCredentials. Health and certificate status come from integration-service info messages on
 * the Milestone message bus, which are cached per base address in lastSelviRioInfos. A two-second
 * timer counts ticks that pass without such a message and marks servers offline once three have
 * passed. Callers use SetMainUC before SetUI, StartCommunications to begin listening, and
 * StopMilestoneCommunications to unregister the filter and dispose the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;
using Newtonsoft.Json;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using Timer = System.Timers.Timer;
using Uri = System.Uri;

namespace SelviRio.Plugins.Admin
{
    public partial class UCSettings : UserControl
    {

        /// <summary>
        /// Settings object of the owner, taken in SetUI; the timer and the message handler read its
        /// AeroIP to decide which server's status to show.
        /// </summary>
        internal SelviRioSettings currentSettings;
        /// <summary>
        /// Tokens returned by RegisterCommunicationFilter, kept so StopMilestoneCommunications can
        /// unregister each one.
        /// </summary>
        private readonly List<object> communicationFilterObjects = new List<object>();
        private SelviRioServerUserControl MainUC;
        private MessageCommunication _messageCommunication;
        /// <summary>
        /// Created with the control, but configured and started only in
        /// StartMilestoneCommunications, and paused while the form is in edit mode.
        /// </summary>
        private Timer checkServiceTimer = new Timer();
        /// <summary>
        /// Latest status per server, keyed by BaseAddress. The message handler fills it, the timer
        /// overwrites it with offline entries, and SetUI reads it to show status at once instead of
        /// waiting for the next message.
        /// </summary>
        private ConcurrentDictionary<string, SelviRioInfo> lastSelviRioInfos = new ConcurrentDictionary<string, SelviRioInfo>();
        /// <summary>
        /// Timer ticks since the last info message; the handler resets it to 0 and the timer raises
        /// it until it reaches 3.
        /// </summary>
        private int connectionCheckRetryNumber = 0;
        /// <summary>
        /// Working values of the form: SetUI loads them from currentSettings, Btn_Save_Click
        /// replaces them with the edited values, and Cancel restores the checkbox from
        /// IgnoreCertificateValidation.
        /// </summary>
        internal string AeroIP;
        internal string AeroPass;
        internal string AeroUser;
        internal bool IgnoreCertificateValidation;
        /// <summary>
        /// Text of the three boxes captured when editing starts, written back on Cancel.
        /// </summary>
        private string previousAddress;
        private string previousUser;
        private string previousPass;

        #region Constructor
        public UCSettings()
        { 
            InitializeComponent();
            // Runs after InitializeComponent because it writes to controls created there; the
            // lblServerName change it makes is ignored by lblServerName_TextChanged because MainUC
            // is still null.
            SetLanguage();
        }
        #endregion Constructor
        private void SetLanguage()
        {
            lblServerName.Text = LangUCGlobal.UCSettings_lblServerName;
            LBL_Address.Text = LangUCGlobal.UCSettings_Lbl_Address;
            LBL_HealthStatus.Text = LangUCGlobal.UCSettings_Lbl_HealthStatus;
            LBL_User.Text = LangUCGlobal.UCSettings_Lbl_User;
            LBL_Password.Text = LangUCGlobal.UCSettings_Lbl_PassWord;
            Btn_Edit.Text = LangUCGlobal.Btn_Edit;
            Btn_Save.Text = LangUCGlobal.Btn_Save;
            // Status starts as connecting, in gray, until SetUI or an info message replaces it.
            TB_ServerHealth.Text = LangUCGlobal.UCRoot_Lbl_HealthState_Connecting;
            TB_ServerHealth.ForeColor = System.Drawing.Color.Gray;
            // Null text empties the box, so no certificate state shows before any status is known.
            TB_CertificateValue.Text = null;
            Lbl_IPFormatExample.Text = LangUCGlobal.UC_Settings_Lbl_IPFormatExample;
            Lbl_DisableCertificate.Text = LangUCGlobal.UCSettings_ChkIgnoreCertificate;
            Lbl_IPFormatWarning.Text = LangUCGlobal.UCSettings_Lbl_IPFormatWarning;
            Lbl_ShowPass.Text = LangUCGlobal.UCSettings_Lbl_ShowPass;

            Lbl_HeaderLogin.Text = LangUCGlobal.UCSettings_Header_Login;
            Lbl_HeaderEncryption.Text = LangUCGlobal.UCSettings_Header_Encryption;
            Lbl_HeaderServerDetails.Text = LangUCGlobal.UCSettings_Header_ServerDetails;
            Lbl_Certificate.Text = LangUCGlobal.UCRoot_Lbl_Certificate;

            Lbl_DisableCertificateWarning.Text = LangUCGlobal.UCSettings_Lbl_CertificateWarning;
        }

        /// <summary>
        /// Entry point for the owner; it forwards to StartMilestoneCommunications.
        /// </summary>
        internal void StartCommunications()
        {
            StartMilestoneCommunications();
        }

        private void StartMilestoneCommunications()
        {
            // Start comes before Get for the master site's server id; a null result means there is
            // no bus connection, and then neither the filter nor the timer is set up.
            MessageCommunicationManager.Start(EnvironmentManager.Instance.MasterSite.ServerId);
            _messageCommunication = MessageCommunicationManager.Get(EnvironmentManager.Instance.MasterSite.ServerId);

            if (_messageCommunication == null)
            {
                Logger.Log("Message Communications not started", true);
                return;
            }

            // Only messages carrying the service-info id reach
            // HandleSelviRioIntegrationServiceInfo; the returned token is stored for
            // unregistering.
            communicationFilterObjects.AddRange(new[]
            {
                _messageCommunication.RegisterCommunicationFilter(HandleSelviRioIntegrationServiceInfo,
                    new CommunicationIdFilter(Command.MessageIdSelviRioIntegrationServiceInfo))
            });

            // AutoReset is true, but the handler stops and restarts the timer itself, so ticks
            // never overlap and each comes about two seconds after the previous handler finishes.
            checkServiceTimer.Interval = 2000; // 2000 = 2 seconds
            checkServiceTimer.AutoReset = true;
            checkServiceTimer.SynchronizingObject = this; // Gets a value or sets the object used to marshal the event handler 
            checkServiceTimer.Elapsed += checkServiceTimer_Elapsed;
            checkServiceTimer.Start();
        }

        private void checkServiceTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping first keeps a slow tick from overlapping the next one; finally restarts
                // the timer whether or not the body threw.
                checkServiceTimer.Stop();

                // if the limit is hit 
                if (connectionCheckRetryNumber >= 3 && !string.IsNullOrWhiteSpace(currentSettings.AeroIP))
                {
                    // Worked example: after messages stop, ticks raise the count 0→1→2→3, and the
                    // fourth tick, about eight seconds after the last message, lands here. Later
                    // ticks keep landing here without raising the count until a message resets it.
                    // With no address configured, the count only grows and nothing is marked
                    // offline.
                    TB_ServerHealth.Text = LangUCGlobal.HealthState_Offline;
                    TB_ServerHealth.ForeColor = System.Drawing.Color.Red;

                    TB_CertificateValue.Text = "✘ " + LangUCGlobal.CertificateState_Missing;
                    TB_CertificateValue.ForeColor = System.Drawing.Color.Red;

                    // set all known ais to Offline
                    foreach (var baseAddress in lastSelviRioInfos.Keys)
                    {
                        // Every cached entry is replaced with an offline, certificate-missing
                        // copy, so SetUI called now also shows offline.
                        var offlineSelviRioInfo = new SelviRioInfo
                        {
                            BaseAddress = baseAddress,
                            IsOnline = false,
                            CertificateStatus = CertificateStatus.Missing
                        };

                        // The update delegate ignores the old value, so the entry is overwritten
                        // in every case; ConcurrentDictionary.Keys is a snapshot, so updating
                        // inside the loop is allowed.
                        lastSelviRioInfos.AddOrUpdate(baseAddress, offlineSelviRioInfo, (baseAddress, oldSelviRioInfo) =>
                        {
                            return offlineSelviRioInfo;
                        });
                    }
                }
                else
                {
                    connectionCheckRetryNumber++;
                }
            }
            catch (Exception exception)
            {
                // The error is logged, and finally still restarts the timer.
                Logger.Log(exception);
            }
            finally
            {
                checkServiceTimer?.Start();
            }
        }

        internal void StopMilestoneCommunications()
        {
            // Each stored filter is unregistered before the bus connection for the master site is
            // stopped; then the timer is stopped and disposed.
            communicationFilterObjects.ForEach(obj =>
            {
                _messageCommunication.UnRegisterCommunicationFilter(obj);
            });

            MessageCommunicationManager.Stop(EnvironmentManager.Instance.MasterSite.ServerId);

            if (checkServiceTimer != null)
            {
                checkServiceTimer.Stop();
                checkServiceTimer.Dispose();
            }
        }

        private object HandleSelviRioIntegrationServiceInfo(VideoOS.Platform.Messaging.Message message, FQID destination, FQID sender)
        {
            try
            {
                // The bus calls this on its own thread; the controls and the countdown belong to the UI thread.
                if (InvokeRequired)
                {
                    // Re-posts the same call to the UI thread and returns at once; the bus gets
                    // null either way.
                    BeginInvoke((Action)(() => HandleSelviRioIntegrationServiceInfo(message, destination, sender)));
                    return null;
                }

                // Any info message counts as a sign of life and resets the tick count, even one
                // that does not list the current server.
                connectionCheckRetryNumber = 0;
                var milestoneCommand = message.Data as MilestoneCommand;

                // Only entries from the integration service are used; their Entry is deserialized
                // as IntegrationServiceInfoCommand, and other sources are ignored.
                if (milestoneCommand.Source.IdentityName == Command.SourceIdIntegrationService)
                {
                    var integrationServiceInfo = Command.Deserialize(milestoneCommand.Entry, typeof(IntegrationServiceInfoCommand)) as IntegrationServiceInfoCommand;

                    if (integrationServiceInfo != null)
                    {
                        foreach (var selviRioInfo in integrationServiceInfo.SelviRioInfos)
                        {
                            // Every reported server is cached, not only the current one, so SetUI
                            // can show a newly chosen server's status at once.
                            lastSelviRioInfos.AddOrUpdate(selviRioInfo.BaseAddress, selviRioInfo, (baseAddress, oldSelviRioInfo) =>
                            {
                                return selviRioInfo;
                            });
                        }


                        var currentSelviRioInfo = integrationServiceInfo.SelviRioInfos.FirstOrDefault(info => info.BaseAddress == currentSettings.AeroIP);

                        // Returning here leaves the current health and certificate text unchanged.
                        if (currentSelviRioInfo == null)
                            return null;

                        TB_ServerHealth.Text = currentSelviRioInfo.IsOnline ? LangUCGlobal.HealthState_Running : LangUCGlobal.HealthState_Offline;
                        TB_ServerHealth.ForeColor = currentSelviRioInfo.IsOnline ? System.Drawing.Color.Green : System.Drawing.Color.Red;

                        // Same mapping as in SetUI; a status outside these three cases leaves the
                        // certificate box as it was.
                        switch (currentSelviRioInfo.CertificateStatus)
                        {
                            case CertificateStatus.Valid:
                                TB_CertificateValue.Text = "✔ " + LangUCGlobal.CertificateState_Valid;
                                TB_CertificateValue.ForeColor = System.Drawing.Color.Green;
                                break;
                            case CertificateStatus.Invalid:
                                TB_CertificateValue.Text = "✘ " + LangUCGlobal.CertificateState_Invalid;
                                TB_CertificateValue.ForeColor = System.Drawing.Color.Red;
                                break;
                            case CertificateStatus.Missing:
                                TB_CertificateValue.Text = "✘ " + LangUCGlobal.CertificateState_Missing;
                                TB_CertificateValue.ForeColor = System.Drawing.Color.Red;
                                break;

                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged without rethrowing, so the bus always gets null back.
                Logger.Log("Service Info message error:" + e.Message, false);
            }

            return null;
        }


        /// <summary>
        /// Must be called before SetUI, which reads MainUC.selviRioSettings.
        /// </summary>
        internal void SetMainUC(SelviRioServerUserControl main)
        {
            MainUC = main;
        }
        internal void SetUI()
        {
            // Puts the panel into read-only view mode and fills it from the owner's settings.
            currentSettings = MainUC.selviRioSettings;

            //Set visible ui elements that need to be hidden
            Lbl_IPFormatWarning.Visible = false;
            PB_ExclamationMark.Visible = false;
            Lbl_IPFormatExample.Visible = false;
            Lbl_IPFormatWarning.Visible = false;
            Lbl_ShowPass.Visible = false;

            //Set borders and still settings
            Tb_ServerAddress.BorderStyle = BorderStyle.None;
            TB_ServerHealth.BorderStyle = BorderStyle.None;
            TB_ServerPass.BorderStyle = BorderStyle.None;
            TB_ServerUser.BorderStyle = BorderStyle.None;
            TB_CertificateValue.BorderStyle = BorderStyle.None;

            // ReadOnly together with no border makes the boxes look like plain text in view mode.
            Tb_ServerAddress.ReadOnly = true;
            TB_ServerHealth.ReadOnly = true;
            TB_ServerPass.ReadOnly = true;
            TB_ServerUser.ReadOnly = true;
            TB_CertificateValue.ReadOnly = true;

            // The checkbox stays disabled until Edit is clicked.
            chkIgnoreCertificateValidation.Enabled = false;
            Lbl_DisableCertificateWarning.Enabled = false;

            //Set buttons visibility
            Btn_Save.Visible = false;

            // Set settings
            // Need to set ip before settings
            AeroIP = currentSettings.AeroIP;
            AeroUser = currentSettings.AeroUsername;
            AeroPass = currentSettings.AeroPassword;
            IgnoreCertificateValidation = currentSettings.IgnoreCertificateValidation;
            Tb_ServerAddress.Text = currentSettings.AeroIP;
            TB_ServerUser.Text = currentSettings.AeroUsername;
            
            // An empty address shows no health or certificate text; otherwise the cache decides,
            // and an address with no cached entry stays blank until the next matching message.
            if (string.IsNullOrWhiteSpace(currentSettings.AeroIP))
            {
                TB_ServerHealth.Text = null;
                TB_CertificateValue.Text = null;
            }
            else
            {

                if (lastSelviRioInfos.TryGetValue(currentSettings.AeroIP, out SelviRioInfo selviRioInfo))
                {
                    TB_ServerHealth.Text = selviRioInfo.IsOnline ? LangUCGlobal.HealthState_Running : LangUCGlobal.HealthState_Offline;
                    TB_ServerHealth.ForeColor = selviRioInfo.IsOnline ? System.Drawing.Color.Green : System.Drawing.Color.Red;

                    switch (selviRioInfo.CertificateStatus)
                    {
                        case CertificateStatus.Valid:
                            TB_CertificateValue.Text = "✔ " + LangUCGlobal.CertificateState_Valid;
                            TB_CertificateValue.ForeColor = System.Drawing.Color.Green;
                            break;
                        case CertificateStatus.Invalid:
                            TB_CertificateValue.Text = "✘ " + LangUCGlobal.CertificateState_Invalid;
                            TB_CertificateValue.ForeColor = System.Drawing.Color.Red;
                            break;
                        case CertificateStatus.Missing:
                            TB_CertificateValue.Text = "✘ " + LangUCGlobal.CertificateState_Missing;
                            TB_CertificateValue.ForeColor = System.Drawing.Color.Red;
                            break;

                    }
                }
                else
                {
                    TB_ServerHealth.Text = null;
                    TB_CertificateValue.Text = null;
                }

                
            }


            


            // Setting the name raises lblServerName_TextChanged, which calls
            // MainUC.SetSettings(true) unless MainUC.startup is set.
            lblServerName.Text = currentSettings.ItemName;
            // Setting Checked raises CheckedChanged when the value changes, which shows or hides
            // the certificate warning.
            chkIgnoreCertificateValidation.Checked = currentSettings.IgnoreCertificateValidation;

           

            // Set Edit Button Appearence
            Btn_Edit.Text = LangUCGlobal.Btn_Edit;
            Btn_Edit.FlatAppearance.BorderSize = 0;
            Btn_Edit.BackColor = System.Drawing.Color.FromArgb(255, 0, 118, 168);
            Btn_Edit.ForeColor = System.Drawing.Color.White;
            // Masked by the '*' PasswordChar set in the designer.
            TB_ServerPass.Text = currentSettings.AeroPassword;
        }
        /// <summary>
        /// 
        /// Enable editing fields
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Edit_Click(object sender, EventArgs e)
        {
            
            // The button text doubles as the mode flag: the localized Edit text means view mode,
            // and any other text (Cancel) means edit mode.
            if (Btn_Edit.Text == LangUCGlobal.Btn_Edit)
            {
                // Pausing the timer stops the tick count and offline marking while editing; info
                // messages still update the status boxes.
                checkServiceTimer.Stop();
                Tb_ServerAddress.BorderStyle = BorderStyle.Fixed3D;
                TB_ServerPass.BorderStyle = BorderStyle.Fixed3D;
                TB_ServerUser.BorderStyle = BorderStyle.Fixed3D;


                Tb_ServerAddress.ReadOnly = false;
                TB_ServerPass.ReadOnly = false;
                TB_ServerUser.ReadOnly = false;

                chkIgnoreCertificateValidation.Enabled = true;
                Lbl_DisableCertificateWarning.Enabled = true;
                Lbl_IPFormatExample.Visible = true;
                Lbl_IPFormatWarning.Visible = false;

                Lbl_ShowPass.Visible = true;
                Btn_Save.Visible = true;


                Btn_Edit.Text = LangUCGlobal.Btn_Cancel;
                Btn_Edit.FlatAppearance.BorderSize = 1;
                Btn_Edit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 0, 118, 168);
                Btn_Edit.ForeColor = System.Drawing.Color.FromArgb(255, 0, 118, 168);
                Btn_Edit.BackColor = System.Drawing.Color.White;

                // Captured here so Cancel can put back exactly what was shown when editing
                // started.
                previousAddress = Tb_ServerAddress.Text;
                previousUser = TB_ServerUser.Text;
                previousPass = TB_ServerPass.Text;
            }
            else
            {
                // Cancel restores the address, user and password text and the certificate
                // checkbox.
                checkServiceTimer.Start();
                Tb_ServerAddress.BorderStyle = BorderStyle.None;
                TB_ServerHealth.BorderStyle = BorderStyle.None;
                TB_ServerPass.BorderStyle = BorderStyle.None;
                TB_ServerUser.BorderStyle = BorderStyle.None;

                // Values come from the snapshot and the IgnoreCertificateValidation field, not
                // from currentSettings, so after a save the last saved values come back.
                Tb_ServerAddress.Text = previousAddress;
                TB_ServerUser.Text = previousUser;
                TB_ServerPass.Text = previousPass;
                chkIgnoreCertificateValidation.Checked = IgnoreCertificateValidation;

                Lbl_IPFormatExample.Visible = false;
                Lbl_IPFormatWarning.Visible = false;
                PB_ExclamationMark.Visible = false;
                Tb_ServerAddress.ReadOnly = true;
                TB_ServerHealth.ReadOnly = true;
                TB_ServerPass.ReadOnly = true;
                TB_ServerUser.ReadOnly = true;

                chkIgnoreCertificateValidation.Enabled = false;
                Lbl_DisableCertificateWarning.Enabled = false;
                Lbl_ShowPass.Visible = false;
                Btn_Save.Visible = false;
                Btn_Edit.Text = LangUCGlobal.Btn_Edit;
                Btn_Edit.FlatAppearance.BorderSize = 0;
                Btn_Edit.BackColor = System.Drawing.Color.FromArgb(255, 0, 118, 168);
                Btn_Edit.ForeColor = System.Drawing.Color.White;
                // Re-masks the password and resets the toggle label in case Show password was used
                // while editing.
                TB_ServerPass.PasswordChar = '*';
                Lbl_ShowPass.Text = LangUCGlobal.UCSettings_Lbl_ShowPass;
            }

        }/// <summary>
         /// 
         /// Save Function: Verifies IP and corrects if an IP was the only information passed 
         /// 
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            try
            {

                Uri parsedUri = new Uri(Tb_ServerAddress.Text);
                // Does not include the port in the URL string if port is default
                string scheme = parsedUri.Scheme;
                string host = parsedUri.Host;
                int port = parsedUri.Port;
                bool includePort = true;

                // Check if port is set to default
                if ((scheme == Uri.UriSchemeHttp && port == 80) || (scheme == Uri.UriSchemeHttps && port == 443))
                {
                    // Default ports are 80 for http and 443 for https; any other port is kept in
                    // the stored address.
                    includePort = false; // No need to include default ports in the URL string
                }

                // Any scheme other than http or https, such as ftp, stops the save with the
                // warning shown and leaves the form in edit mode.
                if (scheme != Uri.UriSchemeHttps && scheme != Uri.UriSchemeHttp)
                {
                    Logger.Log("Invalid scheme: " + scheme);
                    Lbl_IPFormatWarning.Visible = true;
                    Lbl_IPFormatExample.Visible = false;
                    PB_ExclamationMark.Visible = true;
                    return;
                }

                // The normalized form is written back to the box, so the user sees the exact
                // string that later status messages are matched against.
                AeroIP = includePort ? $"{scheme}://{host}:{port.ToString()}" : $"{scheme}://{host}";
                Tb_ServerAddress.Text = AeroIP;

            }
            catch (UriFormatException exception)
            {
                // On a parse error the form stays in edit mode, with the warning and icon shown in
                // place of the example.
                Logger.Log("Uri format exception in Btn_Save_Click: " + exception.Message);
                Lbl_IPFormatWarning.Visible = true;
                PB_ExclamationMark.Visible = true;
                Lbl_IPFormatExample.Visible = false;
                return;
            }
            catch (Exception ex)
            {
                Logger.Log("Error in Btn_Save_Click: " + ex.Message);
                Lbl_IPFormatWarning.Visible = true;
                PB_ExclamationMark.Visible = true;
                Lbl_IPFormatExample.Visible = false;
                return;
            }

            // From here on the address is valid, and the panel returns to view mode.
            Lbl_IPFormatWarning.Visible = false;
            PB_ExclamationMark.Visible = false;
            Lbl_IPFormatExample.Visible = false;
            Lbl_ShowPass.Visible = false;
            Tb_ServerAddress.BorderStyle = BorderStyle.None;
            TB_ServerHealth.BorderStyle = BorderStyle.None;
            TB_ServerPass.BorderStyle = BorderStyle.None;
            TB_ServerUser.BorderStyle = BorderStyle.None;

            Tb_ServerAddress.ReadOnly = true;
            TB_ServerHealth.ReadOnly = true;
            TB_ServerPass.ReadOnly = true;
            TB_ServerUser.ReadOnly = true;

            chkIgnoreCertificateValidation.Enabled = false;
            Lbl_DisableCertificateWarning.Enabled = false;

            // These fields are assigned before the calls to MainUC below; AeroIP was already set
            // during parsing.
            AeroUser = TB_ServerUser.Text;
            AeroPass = TB_ServerPass.Text;
            IgnoreCertificateValidation = chkIgnoreCertificateValidation.Checked;
            MainUC.SetSettings(true);

        
            // Credentials are passed as the raw text of the boxes, the same values just stored in
            // AeroUser and AeroPass.
            MainUC.SaveCredentials(TB_ServerUser.Text, TB_ServerPass.Text);
            // Restarts status checking; health shows connecting until a matching info message
            // arrives or the timer replaces it.
            checkServiceTimer.Start();
            Btn_Save.Visible = false;
            Btn_Edit.Text = LangUCGlobal.Btn_Edit;
            Btn_Edit.FlatAppearance.BorderSize = 0;
            Btn_Edit.BackColor = System.Drawing.Color.FromArgb(255, 0, 118, 168);
            Btn_Edit.ForeColor = System.Drawing.Color.White;
            TB_ServerHealth.Text = LangUCGlobal.UCRoot_Lbl_HealthState_Connecting;
            TB_ServerHealth.ForeColor = System.Drawing.Color.Gray;

            TB_ServerPass.PasswordChar = '*';
            Lbl_ShowPass.Text = LangUCGlobal.UCSettings_Lbl_ShowPass;

        }

        /// <summary>
        /// 
        ///  Verify and correct IP format method
        /// 
        /// </summary>

        
        private bool CheckIPFormat()
        {
            string serverAddress = Tb_ServerAddress.Text.Trim();

            // Define a regex pattern for validating an IP address
            var ipPattern = @"^(http|https)?://(\d{1,3}\.){3}\d{1,3}$";
            var regex = new Regex(ipPattern);


            // Check if input is preceded by http:// or https://
            if (!regex.IsMatch(serverAddress))
            {
                if (serverAddress.StartsWith("http://"))
                {
                    // Replace strips the prefix, leaving only the part after the scheme for
                    // ExtractIP.
                    string extractedIP = ExtractIP(serverAddress.Replace("http://", ""));
                    if (extractedIP != null)
                    {
                        Tb_ServerAddress.Text = $"http://{extractedIP}";
                        return true; // IP or URL was modified
                    }
                    else
                    {
                        return false; // IP or URL was not valid and could not be extracted
                    }
                }
                else if (serverAddress.StartsWith("https://"))
                {
                    string extractedIP = ExtractIP(serverAddress.Replace("https://", ""));
                    if (extractedIP != null)
                    {
                        Tb_ServerAddress.Text = $"https://{extractedIP}";
                        return true; // IP was extracted and URL was modified
                    }
                    else
                    {
                        return false; // IP was not valid and could not be extracted
                    }
                }
                else
                {
                    // If not preceded by http:// or https://, extract IP and append http://
                    bool isIp = Regex.IsMatch(serverAddress, @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}.*$");

                    // The pattern above accepts anything after four digit groups; ExtractIP then
                    // accepts only an empty rest or a single slash.
                    if (isIp)
                    {
                        string extractedIP = ExtractIP(serverAddress);
                        Tb_ServerAddress.Text = $"http://{extractedIP}";
                        return true; // IP was extracted and URL was modified
                    }
                    else
                    {
                        return false; // IP was not valid and could not be extracted
                    }

                }


            }


            // IP did not need modification
            return true;
        }

        private string ExtractIP(string input)
        {
            // Define a regex pattern for extracting the IP address
            var ipPattern = @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}(\/(?![^/]))?$";
            var regex = new Regex(ipPattern);

            // Try to match the pattern with the input
            var match = regex.Match(input);

            // If a match is found, return the extracted IP address
            if (match.Success)
            {
                return match.Value.TrimEnd('/'); // Remove all trailing forward slashes
            }
            else
            {
                // If no match is found, return null
                return null;
            }
        }

     
        #region overriden .Net functions

        private void lblServerName_TextChanged(object sender, EventArgs e)
        {
            //NOTE: Need this method to detect changes to ServerName. SetChangedFlag does not detect ServerName changes.
            if (MainUC == null || MainUC.startup)
                return;

            // Also raised by SetLanguage and SetUI; the null check covers the constructor call,
            // and MainUC.startup suppresses the call during the owner's startup.
            MainUC.SetSettings(true);

        }
        #endregion overriden .Net functions
        private void chkIgnoreCertificateValidation_CheckedChanged(object sender, EventArgs e)
        {
            // The warning shows only while the box is checked, including when Checked is set from
            // code.
            Lbl_DisableCertificateWarning.Visible = chkIgnoreCertificateValidation.Checked;
        }
      

        private void Lbl_ShowPass_Click(object sender, EventArgs e)
        {

            // The label text holds the toggle state: the Show text means the password is currently
            // masked.
            if (Lbl_ShowPass.Text == LangUCGlobal.UCSettings_Lbl_ShowPass)
            {
                Lbl_ShowPass.Text = LangUCGlobal.UCSettings_Lbl_HidePass;
            }
            else
            {
                Lbl_ShowPass.Text = LangUCGlobal.UCSettings_Lbl_ShowPass;
            }
        

            // A '\0' PasswordChar turns masking off in WinForms, so the password shows in clear,
            // and '*' masks it again.
            TB_ServerPass.PasswordChar = Lbl_ShowPass.Text == LangUCGlobal.UCSettings_Lbl_HidePass ? '\0' : '*';
        }

 

    }           
}

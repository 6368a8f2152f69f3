/*
 * Shows, inside one view item, a platform map, a browser page served by the asset server, or both
 * stacked in two grid rows, driven by SetMapsMessageData messages. Init registers a message
 * receiver and loads stored credentials from an XML file in the app data folder into the users
 * dictionary, keyed by the configured server address. When a message arrives, the map type in the
 * background plugin's settings picks which rows get space and which maps load. The browser map is
 * reached by asking the server for a temporary user on a worker thread and loading a URL that
 * carries that user. Missing or rejected credentials lead to a login prompt, a reread of the
 * credentials file and a retry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Xml;
using System.Drawing;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using SelviRio.Common;
using SelviRio.Common.Comms;
using VideoOS.Platform;
using VideoOS.Platform.UI.Controls;
using SelviRio.Plugins.Properties;
using CefSharp;
using System.Security.Cryptography.X509Certificates;
using Microsoft.IdentityModel.Tokens;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Interaction logic for SelviRioMapsViewItemUserControl.xaml
    /// </summary>
    public partial class SelviRioMapsViewItemUserControl : ViewItemWpfUserControl
    {
        /// <summary>
        /// Holds the tokens returned by RegisterReceiver so that Close can unregister each one;
        /// without them Close would have nothing to pass to UnRegisterReceiver.
        /// </summary>
        private readonly List<object> messageRegistrationObjects = new List<object>();
        /// <summary>
        /// Maps a server address, after ReplaceUnderscores, to a username and decrypted password.
        /// ShowAeroMapRecursive contacts a server only when its IP is a key here. Entries are
        /// written both on the calling thread and on the worker thread that ShowAeroMapRecursive
        /// starts.
        /// </summary>
        private ConcurrentDictionary<string, Tuple<string, string>> users = new ConcurrentDictionary<string, Tuple<string, string>>();
        /// <summary>
        /// Because SelviRioCredentialsFileName is a const, it is available here even though it is
        /// declared further down.
        /// </summary>
        private readonly string SelviRioCredentialsFilePath = Path.Combine(Utils.AppDataFolder, SelviRioCredentialsFileName);
        /// <summary>
        /// Last deserialized content of the credentials file, replaced as a whole on each reread;
        /// it stays empty if the file has never existed.
        /// </summary>
        private List<SelviRioCredentials> allCredentials = new List<SelviRioCredentials>();
        /// <summary>
        /// The current platform map item and the view control that hosts it; both are replaced by
        /// every ShowMilestoneMap call and closed in Close.
        /// </summary>
        private MapViewControlItem mapViewControlItem;
        private ViewControl control;
        /// <summary>
        /// Set to true just before a temporary-user URL is loaded, and cleared by
        /// Browser_LoadingStateChanged once that load stops.
        /// </summary>
        private bool newEventSelected = false;
        private const string SelviRioCredentialsFileName = "SelviRioCredentialsSmartClient.xml";

        public SelviRioMapsViewItemUserControl() 
        {
            InitializeComponent();
        }

        public override void Init()
        {
            // SetUp runs only after the base view item has initialized.
            base.Init();
            SetUp();
        }

        /// <summary>
        /// Returns the node's element name as Key and its text as Value, or a pair of nulls for a
        /// null node. Callers use Key, the element name, as the server address, so the address is
        /// read from the node's name and not from its text.
        /// </summary>
        private KeyValuePair<string, string> GetInnerText(XmlNode xmlNode) {
            if (xmlNode != null)
            {
                string key = xmlNode.Name;
                string value = xmlNode.InnerText;
                return new KeyValuePair<string, string>(key, value);
            }
            return new KeyValuePair<string, string>(null, null);
        }

        internal void SetUp()
        {
            try
            {
                // Receiver registration and the browser event hook run through Dispatcher.Invoke
                // so they happen on the control's thread; file reading and dictionary filling then
                // run on the calling thread.
                Dispatcher.Invoke(() =>
                {
                    // The filter means this receiver is only called for SetMapsMessageId messages;
                    // the returned token is kept for Close.
                    messageRegistrationObjects.Add(EnvironmentManager.Instance.RegisterReceiver(SetMapsMessageReceiver, new MessageIdFilter(SelviRioDefinition.SetMapsMessageId)));
                    Browser.LoadingStateChanged += Browser_LoadingStateChanged;
                });
                if (File.Exists(SelviRioCredentialsFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
                    using (StreamReader reader = new StreamReader(SelviRioCredentialsFilePath))
                    {
                        // The whole list is replaced, not merged, so entries that were removed
                        // from the file also disappear from memory.
                        allCredentials = (List<SelviRioCredentials>)(serializer.Deserialize(reader));
                    }
                    // AeroIp values go through ReplaceUnderscores so that they compare equal to
                    // the configured address, which is normalized the same way below.
                    allCredentials.ForEach(credentials => credentials.AeroIp = credentials.AeroIp.ReplaceUnderscores());
                }
                // Reads this plugin's configured IP option node; when it is null, users gets no
                // entry and the first map request will prompt for login.
                var ipOptionNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true);
                if (ipOptionNode != null)
                {
                    // ONLY ADD TO DICTIONARY IF CREDENTIALS EXIST
                    string baseAddress = GetInnerText(ipOptionNode).Key.ReplaceUnderscores();
                    SelviRioCredentials storedCredentials = allCredentials.FirstOrDefault(credentials => credentials.AeroIp == baseAddress);
                    // An entry is added only when a stored credential matches the configured
                    // address exactly and that address is not the literal failedLogin. The stored
                    // password is decrypted before it is kept.
                    if (storedCredentials != null && baseAddress != "failedLogin")
                    {
                        // The indexer overwrites an existing entry for the same address, where Add
                        // would throw on a duplicate key.
                        users[baseAddress] = Tuple.Create(storedCredentials.AeroUsername, storedCredentials.AeroPassword.DecryptString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a malformed credentials file, is logged and ends setup
                // early; the receiver registration done before it stays in place.
                Logger.Log(ex, "INIT");
            }
        }

        /// <summary>
        /// Returns null for every message. Messages whose Data is not SetMapsMessageData are
        /// ignored. All UI work is wrapped in Dispatcher.Invoke so it runs on the control's thread,
        /// whichever thread delivers the message.
        /// </summary>
        private object SetMapsMessageReceiver(Message message, FQID sender, FQID related)
        {
            try
            {
                var messageData = message.Data as SetMapsMessageData;
                if (messageData == null)
                {
                    return null;
                }
                // Row 0 holds the platform map and row 1 the browser. A star height gives a row a
                // share of the space, and the other row is reset to a default GridLength. A
                // SelectedMap value not listed here does nothing.
                switch (SelviRioSmartClientBackgroundPlugin.Instance.SCSettings.SelectedMap)
                {
                    case SettingsPanel.SelviRioSCSettings.MapType.Both:
                        // Both rows get an equal star share, and layout is updated before the maps
                        // load so that the container sizes are measured.
                        Dispatcher.Invoke(() =>
                        {
                            // LOGIC TO SHOW DESIRED ROWS
                            ContainerGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
                            ContainerGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                            ContainerGrid.UpdateLayout();
                            UpdateLayout();
                            ShowMilestoneMap(messageData.MilestoneMapId);

                            ShowAeroMapRecursive(messageData.SelviRioIP, messageData.SelviRioObjectId);

                            // BorderMilestoneMap takes BrowserContainer's ActualWidth and
                            // ActualHeight. These are read after the UpdateLayout calls so that
                            // they hold measured values, which makes the two panes the same size.
                            BorderMilestoneMap.Width = BrowserContainer.ActualWidth;
                            BorderMilestoneMap.Height = BrowserContainer.ActualHeight;
                        });

                        break;
                    case SettingsPanel.SelviRioSCSettings.MapType.SelviRio:
                        Dispatcher.Invoke(() =>
                        {
                            // LOGIC TO SHOW DESIRED ROWS
                            ContainerGrid.RowDefinitions[0].Height = new GridLength();
                            ContainerGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
                            ContainerGrid.UpdateLayout();
                            UpdateLayout();
                            ShowAeroMapRecursive(messageData.SelviRioIP, messageData.SelviRioObjectId);
                        });
                        break;
                    case SettingsPanel.SelviRioSCSettings.MapType.XProtect:
                        Dispatcher.Invoke(() =>
                        {
                            // LOGIC TO SHOW DESIRED ROWS
                            ContainerGrid.RowDefinitions[1].Height = new GridLength();
                            ContainerGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                            ContainerGrid.UpdateLayout();
                            UpdateLayout();
                            ShowMilestoneMap(messageData.MilestoneMapId);
                        });
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "INIT");
            }        
            return null;
        }

        /// <summary>
        /// Closes and drops the previous view control and clears the grid before building a new
        /// one, so the grid holds at most one map control. A null or empty mapId gives a map item
        /// with Guid.Empty. Otherwise mapId must parse as a Guid: a bad string throws
        /// FormatException, which is logged and leaves the grid empty.
        /// </summary>
        private void ShowMilestoneMap(string mapId)
        {
            try
            {
                control?.Close();
                mapViewControlItem = null;
                if (GridMilestoneMap.Children.Count > 0)
                {
                    GridMilestoneMap.Children.Clear();
                }
                if (!mapId.IsNullOrEmpty())
                {
                    // Show associate milestone map
                    mapViewControlItem = new MapViewControlItem(0, Guid.Parse(mapId));
                    mapViewControlItem.IsAutoMaximize = true;
                    mapViewControlItem.IsInitialized = true;
                    // The view control is built from a one-item list with one fixed rectangle for
                    // that item, and is then added as the grid's only child.
                    control = ClientControl.Instance.GenerateViewControl(new List<ViewControlItem>() { mapViewControlItem }, new List<Rectangle>() { new Rectangle(0, 0, 495, 270) });
                    this.GridMilestoneMap.Children.Add(control);
                }
                else
                {
                    // Empty map
                    mapViewControlItem = new MapViewControlItem(0, Guid.Empty);
                    mapViewControlItem.IsAutoMaximize = true;
                    mapViewControlItem.IsInitialized = true;
                    control = ClientControl.Instance.GenerateViewControl(new List<ViewControlItem>() { mapViewControlItem }, new List<Rectangle>() { new Rectangle(0, 0, 495, 270) });
                    this.GridMilestoneMap.Children.Add(control);
                }
                GridMilestoneMap.UpdateLayout();
                UpdateLayout();
            }
            catch(Exception ex)
            {
                Logger.Log("Error in ShowMilestoneMap: " + ex.Message);
            }
        }
        /// <summary>
        /// Loads the browser map for server IP, searching for objectID. When users has credentials
        /// for IP, it gets an HTTP client from SelviRioHttpClientProvider. Certificate checks are
        /// skipped only if the server's matching setting says so; with no matching setting the
        /// value is false. Without credentials, or when no temporary user comes back, it offers a
        /// relogin, rereads the credentials file and calls itself again only if the configured
        /// address now has credentials. Each retry therefore follows one accepted prompt, and a
        /// declined prompt ends the chain.
        /// </summary>
        private void ShowAeroMapRecursive(string IP, string objectID)
        {
            if (users.ContainsKey(IP))
            {
                var selviRioSettings = SelviRioSmartClientBackgroundPlugin.Instance.SelviRioSettings.FirstOrDefault(settings => settings.AeroIP == IP);
                bool ignoreCertValidation = selviRioSettings != null && selviRioSettings.IgnoreCertificateValidation;
                var httpClient = SelviRioHttpClientProvider.Instance.GetSelviRioHttpClientFor(IP, users[IP].Item1, users[IP].Item2, ignoreCertValidation);

                // When the provider returns null, nothing further happens and nothing is logged.
                if (httpClient != null)
                {
                    // The request runs on a separate foreground thread, so ShowAeroMapRecursive
                    // returns at once and the thread is never joined.
                    Thread GetTemporaryUserThread = new Thread(() =>
                    {
                        try
                        {
                            // Result blocks this worker thread until the request finishes. A
                            // faulted task throws AggregateException, which is caught and logged
                            // below.
                            AeroTemporaryUserInfo tempUserInfo = httpClient.GETCreateTemporarySelviRioUser().Result;

                            if (tempUserInfo != null)
                            {
                                newEventSelected = true;
                                // objectID, the temporary username and the temporary password are
                                // each escaped with Uri.EscapeDataString, so an objectID of A&B
                                // becomes A%26B and cannot split the query. IP is placed unescaped
                                // at the start of the URL.
                                string temporaryUserUrlEncoded = $"{IP}/asset-manager-web/pages/tempAccessServlet?screenId=locator&hideTopMenu=true&searchValue=" + Uri.EscapeDataString(objectID) + "&username=" + Uri.EscapeDataString(tempUserInfo.username) + "&password=" + Uri.EscapeDataString(tempUserInfo.password);
                                Browser.LoadUrl(temporaryUserUrlEncoded);
                            }
                            else
                            {
                                // Most likely means credentials have to be refreshed. Cleans the dictionary on  LogIn and refreshes file with new Credentials.
                                // Relogin to SelviRio
                                Logger.Log("Could not get temporary user. Prompting relogin");
                                // The prompt goes through Dispatcher.Invoke because this branch
                                // runs on the worker thread. Only Yes leads to a login; any other
                                // answer logs and stops.
                                if (Dispatcher.Invoke(() => VideoOSMessageBox.Show(null, "Milestone XProtect Smart Client", LangUCGlobal.LoginWindow_Warning_Tile, LangUCGlobal.LoginWindow_Warning_InvalidLoginSC, VideoOSMessageBox.Buttons.YesNo)).Button == VideoOSMessageBox.ResultButtons.Yes)
                                {
                                    // The reread that follows uses whatever the credentials file
                                    // and configuration hold once this call returns.
                                    LoginToSelviRio(IP);

                                    // refresh user dictionary and recall to show map with new credentials
                                    // reads file
                                    if (File.Exists(SelviRioCredentialsFilePath))
                                    {
                                        XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
                                        using (StreamReader reader = new StreamReader(SelviRioCredentialsFilePath))
                                        {
                                            allCredentials = (List<SelviRioCredentials>)(serializer.Deserialize(reader));
                                        }
                                        allCredentials.ForEach(credentials => credentials.AeroIp = credentials.AeroIp.ReplaceUnderscores());
                                    }
                                    var ipOptionNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true);
                                    if (ipOptionNode != null)
                                    {
                                        // ONLY ADD TO DICTIONARY IF CREDENTIALS EXIST
                                        string baseAddress = GetInnerText(ipOptionNode).Key.ReplaceUnderscores();
                                        SelviRioCredentials storedCredentials = allCredentials.FirstOrDefault(credentials => credentials.AeroIp == baseAddress);
                                        if (storedCredentials != null && baseAddress != "failedLogin")
                                        {
                                            users[baseAddress] = Tuple.Create(storedCredentials.AeroUsername, storedCredentials.AeroPassword.DecryptString());
                                            // validate that user is now in dictionary
                                            ShowAeroMapRecursive(IP, objectID);
                                        }
                                        else
                                        {
                                            Logger.Log("Invalid login");
                                        }
                                    }
                                    else
                                    {
                                        Logger.Log("Invalid login");
                                    }
                                }
                                else
                                {
                                    Logger.Log("User declined relogin");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log($"Error getting SelviRio maps: {ex}");
                        }
                    });
                    GetTemporaryUserThread.Start();

                }
            }
            else
            {
                // This branch runs on whichever thread called: the message receiver's
                // Dispatcher.Invoke, or the worker thread when it is reached through a retry.
                Logger.Log("SelviRio IP different than login one or login missing. Prompting relogin");
                // Means IP doesnt correspond to the same as the one selected at login, or an error happened during login. Either way attempt login again.
                // first clear map
                Browser.Load("about:blank"); // Navigate to a blank page
                // The same sequence as the worker-thread branch follows: prompt, login, reread of
                // the file, then a retry only if the configured address now has stored
                // credentials.
                if (VideoOSMessageBox.Show(null, "Milestone XProtect Smart Client", LangUCGlobal.LoginWindow_Warning_Tile, LangUCGlobal.LoginWindow_Warning_InvalidLoginSC, VideoOSMessageBox.Buttons.YesNo).Button == VideoOSMessageBox.ResultButtons.Yes)
                {
                    LoginToSelviRio(IP);

                    // refresh user dictionary and recall to show map with new credentials
                    // reads file
                    if (File.Exists(SelviRioCredentialsFilePath))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<SelviRioCredentials>));
                        using (StreamReader reader = new StreamReader(SelviRioCredentialsFilePath))
                        {
                            allCredentials = (List<SelviRioCredentials>)(serializer.Deserialize(reader));
                        }
                        allCredentials.ForEach(credentials => credentials.AeroIp = credentials.AeroIp.ReplaceUnderscores());
                    }
                    var ipOptionNode = Configuration.Instance.GetOptionsConfiguration(SelviRioDefinition._SelviRioIPPropertyID, true);
                    if (ipOptionNode != null)
                    {
                        // ONLY ADD TO DICTIONARY IF CREDENTIALS EXIST
                        string baseAddress = GetInnerText(ipOptionNode).Key.ReplaceUnderscores();
                        SelviRioCredentials storedCredentials = allCredentials.FirstOrDefault(credentials => credentials.AeroIp == baseAddress);
                        if (storedCredentials != null && baseAddress != "failedLogin")
                        {
                            users[baseAddress] = Tuple.Create(storedCredentials.AeroUsername, storedCredentials.AeroPassword.DecryptString());
                            // The lookup has just added IP under baseAddress, so when the two
                            // match this call takes the credentials branch instead of prompting
                            // again.
                            ShowAeroMapRecursive(IP, objectID);
                        }
                        else
                        {
                            Logger.Log("Invalid login");
                        }
                    }
                    else
                    {
                        Logger.Log("Invalid login");
                    }
                }
                else
                {
                    Logger.Log("User declined relogin");
                }
            }
        }

        /// <summary>
        /// Constructing SelviRioLogInWindow is the whole login step here; the instance is not kept.
        /// </summary>
        private void LoginToSelviRio(string IP) {           
            Logger.Log("Initializing SelviRio Login Window...");

            new SelviRioLogInWindow(IP);
        }

        /// <summary>
        /// Runs for every loading state change. Only the end of a load, while newEventSelected is
        /// set, clears the flag, so while it is true a temporary-user page is still loading.
        /// </summary>
        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs args)
        {
            //Wait for the page to finish loading(not for the whole browser)
            if (!args.IsLoading && newEventSelected)
            {
                newEventSelected = false;
            }
        }

        /// <summary>
        /// After 500 ms, runs a page script that goes into the first iframe, finds the first iframe
        /// nested in it, and there looks for a button whose trimmed text is fullscreen. It then
        /// fires mousedown, mouseup and click at the button's center. After another 200 ms it sends
        /// a raw key-down of F to the browser host. Exceptions are logged with their message only.
        /// </summary>
        private async Task SearchForButton()
        {
            try
            {
                await Task.Delay(500);
                // The center comes from the bounding box: left 100 and right 140 give coordX 100 +
                // 40/2 = 120. When no iframe is found, the script's last expression is a plain
                // string, which becomes the evaluation result.
                string script = @"
       function findNestedIframe(elements) {
    for (var i = 0; i < elements.length; i++) {
        var element = elements[i];
        if (element.tagName.toLowerCase() === 'iframe') {
            return element;
        }
        var nestedIframe = findNestedIframe(element.children);
        if (nestedIframe) {
            return nestedIframe;
        }
    }
    return null;
}

function findButtonByInnerText(elements, buttonText) {
    for (var i = 0; i < elements.length; i++) {
        var element = elements[i];
        if (element.tagName.toLowerCase() === 'button' && element.innerText.trim() === buttonText.trim()) {
            return element;
        }
        var button = findButtonByInnerText(element.children, buttonText);
        if (button) {
            return button;
        }
    }
    return null;
}

var simulateMouseEvent = function(element, eventName, coordX, coordY) {
  element.dispatchEvent(new MouseEvent(eventName, {
    view: window,
    bubbles: true,
    cancelable: true,
    clientX: coordX,
    clientY: coordY,
    button: 0
  }));
};


        var iframes = document.querySelectorAll('iframe');
        if (iframes.length > 0) {
            var firstIframe = iframes[0];
            var nestedIframe = findNestedIframe(firstIframe.contentDocument.body.querySelectorAll('*'));
            if (nestedIframe) {
                    var buttonText = 'fullscreen';
                    var button = findButtonByInnerText(nestedIframe.contentDocument.body.querySelectorAll('*'), buttonText);
                    //button.click();

var box = button.getBoundingClientRect(),
        coordX = box.left + (box.right - box.left) / 2,
        coordY = box.top + (box.bottom - box.top) / 2;

   simulateMouseEvent(button, ""mousedown"", coordX, coordY);
        simulateMouseEvent(button, ""mouseup"", coordX, coordY);
        simulateMouseEvent(button, ""click"", coordX, coordY);
                } else {
                    'no nested iframe';
                }
        } else {
            'no iframes';
        }
    ";
                // Dispatcher.Invoke runs the async lambda on the control's thread and returns its
                // Task. Awaiting that Task keeps the method waiting for the script and the key
                // event, and lets errors reach the catch below.
                await Dispatcher.Invoke(async () =>
                {
                    // The browser is made focusable and focused before the key event so that the
                    // raw key-down is delivered to it.
                    Browser.Focusable = true;
                    Browser.Focus();
                    var response = await Browser.EvaluateScriptAsync(script);
                    await Task.Delay(200);
                    Browser.GetBrowserHost().SendKeyEvent(new KeyEvent()
                    {
                        Type = KeyEventType.RawKeyDown,
                        WindowsKeyCode = (int)'F',
                    });
                });
                
            }
            catch (Exception ex)
            {
                Logger.Log("SearchForButton Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Closes the platform map control, unregisters every message receiver, disposes the
        /// browser, and only then calls base.Close.
        /// </summary>
        public override void Close()
        {
            control?.Close();
            mapViewControlItem = null;
            if (GridMilestoneMap.Children.Count > 0)
            {
                GridMilestoneMap.Children.Clear();
            }
            messageRegistrationObjects.ForEach((messageRegistrationObject) =>
            {
                EnvironmentManager.Instance.UnRegisterReceiver(messageRegistrationObject);
            });
            // The tokens are cleared after unregistering, so a second Close does not unregister
            // them again.
            messageRegistrationObjects.Clear();
            Browser.Dispose();

            // Any required cleanup
            base.Close();
        }
    }
}

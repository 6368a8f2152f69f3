/*
 * Registers the SelviRio plug-in with the VideoOS platform and supplies the identifiers, names and
 * icon that the rest of the plug-in refers to. Init starts logging, builds one top-level item node
 * and, only in the Smart Client, also initializes CefSharp and fills the view item, workspace and
 * background plug-in lists. The platform then reads those lists and the descriptive values through
 * the overridden properties, which return the same list instances that Init fills. Close empties
 * the lists and disposes the info page control made by GenerateUserControl.
 */
using SelviRio.Common;
using SelviRio.Plugins.Admin;
using SelviRio.Plugins.Client;
using SelviRio.Plugins.Properties;
using CefSharp;
using CefSharp.Wpf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Client;

namespace SelviRio.Plugins
{
    #region SelviRioDefinition Class

    public class SelviRioDefinition
        : PluginDefinition
    {
        #region private fields

        internal static string SelviRioSharedNodeName = "Zentalor SelviRio";
        internal static Guid SelviRioSharedNodeId = new Guid("5cd73356-d747-4e7b-90be-e5e18c4ad152");

        /// <summary>
        /// Computed once when the type is first used, through GetAssemblyVersion, and returned by
        /// VersionString.
        /// </summary>
        internal static readonly string Version = GetAssemblyVersion();

        internal static readonly string PluginName = "Fabrikam Zentalor SelviRio plug-ins";
        internal static readonly string PluginManufacturer = "Fabrikam Ltd";

        /// <summary>
        /// Returned by the Id property, so this is the value the platform identifies the plug-in
        /// by.
        /// </summary>
        public static Guid SelviRioPluginId = new Guid("2b93585a-ce08-4de0-8c82-445e9e6ddfd0");

        #region SelviRio Events definitions

        internal static readonly Guid SelviRioWorkSpacePluginId = new Guid("35A9AA97-687D-4D9C-B4BE-9433AE43F9E8");
        /// <summary>
        /// This reads the const SelviRioEventTypeName, so it is "SelviRio" even though that
        /// constant is declared further down.
        /// </summary>
        internal static readonly string SelviRioWorkSpacePluginName = SelviRioEventTypeName;

        internal static readonly Guid SelviRioEventsViewItemPluginId = new Guid("DBA117FD-C25F-45CE-97F1-783385E7227A");
        internal static readonly string SelviRioEventsViewItemPluginName = "Events View";

        #endregion SelviRio Events definitions

        #region SelviRio Maps definitions

        internal static readonly Guid SelviRioMapsViewItemPluginId = new Guid("69BD5FB2-0296-44BC-BA0D-5485AF3FF003");
        internal static readonly string SelviRioMapsViewItemPluginName = "Maps View";

        #endregion SelviRio Map definitions

        #region SelviRio Cameras definitions

        internal static readonly Guid SelviRioCamerasViewItemPluginId = new Guid("E76EDF12-5A3E-4906-B461-653E142F124C");
        internal static readonly string SelviRioCamerasViewItemPluginName = "Cameras View";

        #endregion SelviRio Cameras definitions

        #region Workspace definitions

        internal static readonly Guid SelviRioWorkspaceViewItemPluginId = new Guid("015FC0F7-B780-41F4-AA5B-734C096E8C47");
        internal static readonly string SelviRioWorkspaceViewItemPluginName = "Workspace";

        #endregion Workspace definitions

        #region AearoScout background plugin definitions

        internal static readonly Guid SelviRioSmartClientBackgroundPluginId = new Guid("73B10113-94FC-4530-A832-A4C744A87F68");
        internal static readonly string SelviRioSmartClientBackgroundPluginName = "SelviRio SmartClient Background Plugin";

        #endregion AearoScout background plugin definitions

        #region SelviRio settings plug-in definitions

        internal static readonly Guid SelviRioSmartClientSettingsPluginId = new Guid("73B10113-94FC-4530-A832-A4C744A87F68");
        internal static readonly string SelviRioSmartClientSettingsPluginName = "SelviRio Settings";

        #endregion SelviRio settings plug-in definitions

        internal const string SelviRioEventTypeName = "SelviRio";

        public static Guid SelviRioQueueRetentionPropertyID = new Guid("6b5b317f-86e8-48e9-aa12-a4f018c7903f");
        public static Guid SelviRioQueueSizePropertyID = new Guid("bf39c282-9918-4220-87d2-148844e349de");
        public static Guid SelviRioLogRetentionPropertyID = new Guid("5eabed25-ed03-4edc-b79d-d99df78041dc");
        public static Guid _SelviRioUserPropertyID = new Guid("dfc33e95-62e4-4066-8fb8-1dbe900cb3f4");
        public static Guid _SelviRioIPPropertyID = new Guid("c378cc08-dd8c-4547-8fcc-99c2c85186a5");
        public static Guid _SelviRioUserRememberID = new Guid("8388b5a9-25d9-4c14-abfb-72511f9670b1");
        public static Guid _SelviRioMapsSettingID = new Guid("903b0aeb-13b4-4dbb-bacb-47996510ec3c");
        /// <summary>
        /// Used as the kind of the top-level item node built in Init; SelviRioServerKind below is a
        /// separate kind value.
        /// </summary>
        public static Guid SelviRioKind = new Guid("8e65c25b-e249-4ddb-b6c3-a1fedbcb7cfc");
        public static Guid SelviRioServerKind = new Guid("d431f6ea-10eb-4c87-90d0-382121b2fe1a");

        /// <summary>
        /// Holds the most recent control returned by GenerateUserControl, so that Dispose can
        /// release it.
        /// </summary>
        private UserControl _treeNodeInfoUserControl;
        internal static readonly string SetCamerasMessageId = "SelviRio.SetCameras";
        internal static readonly string SetMapsMessageId = "SelviRio.SetMaps";


        /// <summary>
        /// Built once at type initialization from a 16x16 frame of the resource icon and shared by
        /// the Icon property and the item node, so every use gets the same Image object.
        /// </summary>
        internal static readonly Image PluginIcon = new Icon(Resources.SelviRio_3, 16, 16).ToBitmap();

        #endregion private fields

        #region Public Properties

        public override Image Icon => PluginIcon;

        #endregion Public Properties

        #region PluginDefinition Members

        #region Init method

        /// <summary>
        /// Logging is started first so that every later step, including failures, can be logged.
        /// Any exception is caught and logged rather than rethrown, so the platform still sees Init
        /// complete, with the lists holding whatever was added before the failure.
        /// </summary>
        public override void Init()
        {
            Utils.AppFriendlyName = "SelviRio Plugins";
            Logger.StartLogger();
            Logger.SetLogLevel();
            Logger.Log($"Starting as {EnvironmentManager.Instance.EnvironmentType}");

            try
            {
                Logger.Log("Creating nodes...");

                // AdminPlacementHint allows custom behavior for plug-ins used in Admin environments, e.g. when autorunning File->New Configuration
                AdminPlacementHint = AdminPlacementHint.Event;

                // Top-level node of kind SelviRioKind with no parent kind, which allows many
                // items, each handled by SelviRioItemManager.
                var selviRioNode = new ItemNode(
                    SelviRioKind,
                    Guid.Empty,
                    "Integration service",
                    PluginIcon,
                    "Integration service",
                    PluginIcon,
                    Category.General,
                    true,
                    ItemsAllowed.Many,
                    new SelviRioItemManager());
                // Once added, this node is what the ItemNodes property exposes in every
                // environment.
                _itemNodes.Add(selviRioNode);

                LogResourceHandler.RegisterMyMessages();


                // Only the Smart Client gets the browser engine, view items, workspace and
                // background plug-in; other environments end up with just the item node.
                if (EnvironmentManager.Instance.EnvironmentType == EnvironmentType.SmartClient)
                {
                    Logger.Log("Initializing Cef...");

                    // Cef is set up before the view item plug-ins are added, and a failure inside
                    // InitCef is logged there and does not stop the rest of this block.
                    InitCef();

                    Logger.Log("Initializing ViewItems...");

                    // Done with making some ViewItemPlugin's accessible in system
                    // Schema: Screen->View->ViewItems
                    viewItemPlugins.AddRange(new ViewItemPlugin[]
                        {
                            new SelviRioEventsViewItemPlugin(),
                            new SelviRioMapsViewItemPlugin(),
                            new SelviRioCamerasViewItemPlugin(),
                            new SelviRioWorkspaceViewItemPlugin()
                        }
                    );

                    // Done with making some WorkspacePlugin's accessible in system
                    // Schema: Screen->View->ViewItems->Workspace
                    workSpacePlugins.Add(new SelviRioWorkSpacePlugin());

                    // The background plug-in is a shared singleton, so this list holds the same
                    // object that other code reaches through Instance.
                    _backgroundPlugins.Add(SelviRioSmartClientBackgroundPlugin.Instance);

                    Logger.Log("Initializing SelviRio Login Window...");
                    // The window is created with a null argument and the reference is discarded,
                    // so only its constructor's effects matter here.
                    _ = new SelviRioLogInWindow(null);
                }

                Logger.Log("Init complete");
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        void InitCef()
        {
            try
            {
                // The browser cache lives under the user's local application data folder, in
                // CefSharp\Cache.
                var settings = new CefSettings
                {
                    CachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"CefSharp\Cache")
                };

                // These Chromium switches enable camera and microphone streams and screen capture,
                // and use-fake-ui-for-media-stream grants media permission requests without
                // showing a prompt.
                settings.CefCommandLineArgs.Add("enable-media-stream");
                settings.CefCommandLineArgs.Add("use-fake-ui-for-media-stream");
                settings.CefCommandLineArgs.Add("enable-usermedia-screen-capturing");

                // Cef can be initialized only once per process; if it is already running, this
                // call is skipped and these settings are not applied.
                if (!Cef.IsInitialized)
                {
                    // The second argument asks CefSharp to check that its dependencies are
                    // present; no browser process handler is supplied.
                    Cef.Initialize(settings, true, null);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        static string GetAssemblyVersion()
        {
            var version = typeof(SelviRioDefinition).Assembly.GetName().Version.ToString();
            version = version.Substring(0, version.LastIndexOf('.'));

            Logger.Log("Version=" + version + ".0");
            return $"{version}.0";
        }

        #endregion Init method

        #region Close method

        /// <summary>
        /// Empties every list the platform reads, so after this call the plug-in exposes no nodes
        /// or plug-ins, then releases the info page control.
        /// </summary>
        public override void Close()
        {
            Logger.Log($"Closing {EnvironmentManager.Instance.EnvironmentType}");

            _itemNodes?.Clear();
            _backgroundPlugins?.Clear();

            viewItemPlugins.Clear();
            workSpacePlugins.Clear();

            Dispose();
        }

        /// <summary>
        /// Only the control stored by GenerateUserControl is disposed; nothing else is released
        /// here.
        /// </summary>
        public void Dispose()
        {
            _treeNodeInfoUserControl?.Dispose();
        }

        #endregion Close method

        #region Properties

        public override Guid Id => SelviRioPluginId;

        public override string Name => PluginName;

        public override Guid SharedNodeId => SelviRioSharedNodeId;

        public override string SharedNodeName => SelviRioSharedNodeName;

        public override string Manufacturer => PluginManufacturer;

        public override string VersionString => Version;

        public override List<ItemNode> ItemNodes => _itemNodes;

        /// <summary>
        /// Each call creates a new info page and overwrites the field, so Dispose reaches only the
        /// page from the latest call.
        /// </summary>
        public override UserControl GenerateUserControl()
        {
            _treeNodeInfoUserControl = new SelviRioInfoPage();
            return _treeNodeInfoUserControl;
        }

        public override List<VideoOS.Platform.Background.BackgroundPlugin> BackgroundPlugins => _backgroundPlugins;

        public override List<WorkSpacePlugin> WorkSpacePlugins => workSpacePlugins;

        public override List<ViewItemPlugin> ViewItemPlugins => viewItemPlugins;

        /// <summary>
        /// A new collection holding a new SettingsPanel is built on every read of this property.
        /// </summary>
        public override System.Collections.ObjectModel.Collection<SettingsPanelPlugin> SettingsPanelPlugins => new System.Collections.ObjectModel.Collection<SettingsPanelPlugin>
            { new SettingsPanel() };

        #endregion Properties

        #endregion PluginDefinition Members

        #region PrivateFields

        /// <summary>
        /// The plug-in list properties return these lists themselves rather than copies, so items
        /// added in Init and cleared in Close are what the platform sees.
        /// </summary>
        private readonly List<ViewItemPlugin> viewItemPlugins = new List<ViewItemPlugin>();
        private readonly List<WorkSpacePlugin> workSpacePlugins = new List<WorkSpacePlugin>();

        private List<VideoOS.Platform.Background.BackgroundPlugin> _backgroundPlugins = new List<VideoOS.Platform.Background.BackgroundPlugin>();
        private List<ItemNode> _itemNodes = new List<ItemNode>();

        #endregion PrivateFields
    }

    #endregion SelviRioDefinition Class
}

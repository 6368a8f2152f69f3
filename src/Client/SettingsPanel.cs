/*
 * A Smart Client settings panel plug-in that keeps one choice: which maps to show. Init loads the
 * stored properties and deserializes the JSON string into the static SCSettings, or creates a
 * default and writes it back. GenerateUserControl passes SCSettings to a new SettingsPanelControl.
 * TrySaveChanges takes the control's settings back, writes them as JSON and as an XML options
 * entry, and then saves the properties.
 */
using SelviRio.Common;
using Newtonsoft.Json;
using System;
using System.Windows.Controls;
using System.Xml;
using VideoOS.Platform;
using VideoOS.Platform.Client;

namespace SelviRio.Plugins.Client
{
    public class SettingsPanel : SettingsPanelPlugin
    {
        private static readonly string KeySelviRioSettings = "SelviRioSettingsKey";

        private SettingsPanelControl _userControl;

        /// <summary>
        /// Serialized with Newtonsoft JSON. SelectedMap is its only public property, so it is the
        /// only value in the JSON.
        /// </summary>
        public class SelviRioSCSettings
        {
            public enum MapType
            {
                /// <summary>
                /// Both is the first member, so it has the value 0, which a new SelviRioSCSettings
                /// starts with.
                /// </summary>
                Both,
                SelviRio,
                XProtect,
            }

            public SelviRioSCSettings()
            {
            }

            private MapType selectedMap;

            public MapType SelectedMap
            {
                get
                {
                    return selectedMap;
                }
                set
                {
                    selectedMap = value;
                }
            }

            public string Serialize()
            {
                return JsonConvert.SerializeObject(this);
            }

            public static SelviRioSCSettings Deserialize(string settings)
            {
                return JsonConvert.DeserializeObject<SelviRioSCSettings>(settings);
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of the panel. It is null until Init succeeds
        /// and is replaced in TrySaveChanges.
        /// </summary>
        public static SelviRioSCSettings SCSettings;

        public override Guid Id
        {
            get { return SelviRioDefinition.SelviRioSmartClientSettingsPluginId; }
        }

        public override string Title
        {
            get { return "SelviRio"; }
        }

        public override void Close()
        {
        }

        public override void CloseUserControl()
        {
            _userControl = null;
        }

        public override UserControl GenerateUserControl()
        {
            Logger.Log("Generating User Control", false);

            // A null value is only logged here; the control replaces it with default settings.
            if (SCSettings == null)
                Logger.Log("SCSettings is NULL", true);

            _userControl = new SettingsPanelControl(SCSettings);
            return _userControl;
        }

        private void SaveSettings()
        {
            // Sets the JSON property, which SaveProperties then persists in TrySaveChanges. It
            // also saves the map choice as an XML element named Maps holding the enum name, such
            // as <Maps>XProtect</Maps>.
            SetProperty(KeySelviRioSettings, SCSettings.Serialize());
            Configuration.Instance.SaveOptionsConfiguration(SelviRioDefinition._SelviRioMapsSettingID, true, ToXml("Maps", SCSettings.SelectedMap.ToString()));
        }

        private XmlElement ToXml(string key, string value)
        {
            // The element is appended to a fresh document as its root, so it has an owner document
            // and a parent when returned.
            var doc = new XmlDocument();
            var el = doc.CreateElement(key);
            el.InnerText = value;
            doc.AppendChild(el);
            return el;
        }

        public override void Init()
        {
            try
            {
                Logger.Log("Init Settings Panel", false);
                // Properties are loaded before GetProperty so that the stored value is read.
                LoadProperties(true);

                var settings = GetProperty(KeySelviRioSettings);

                // Empty or whitespace means nothing has been stored yet. The default is written
                // back to the property, but it is saved only by a later SaveProperties.
                if (string.IsNullOrWhiteSpace(settings))
                {
                    SCSettings = new SelviRioSCSettings();
                    SetProperty(KeySelviRioSettings, SCSettings.Serialize());
                    Logger.Log("Created new SC Settings", false);
                }
                else
                {
                    SCSettings = SelviRioSCSettings.Deserialize(settings);
                    Logger.Log("SC Settings loaded.", false);
                }
            }
            catch (Exception ex)
            {
                // On failure SCSettings keeps its previous value, which is null on a first Init.
                Logger.Log(ex);
            }
        }

        public override bool TrySaveChanges(out string errorMessage)
        {
            // Returns false without saving when no control exists, for example before
            // GenerateUserControl or after CloseUserControl. The errorMessage is empty in both
            // cases.
            if (_userControl != null && _userControl.SCSettings != null)
            {
                Logger.Log("TrySaveChanges", false);
                errorMessage = string.Empty;
                SCSettings = _userControl.SCSettings;
                SaveSettings();
                SaveProperties(true);
                return true;
            }
            errorMessage = string.Empty;
            return false;
        }
    }
}

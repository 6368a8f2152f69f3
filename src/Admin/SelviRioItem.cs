/*
 * Wraps a platform Item and keeps the plug-in's settings as one serialized string in its
 * Properties, under a fixed key. The constructor copies every property of the item it is given.
 * GetSelviRioSettings reads and deserializes that string, and SetSelviRioSettings serializes back
 * into the same key. Both only change the in-memory Properties, so SaveConfig must be called after
 * SetSelviRioSettings to store the change.
 */
using SelviRio.Common;
using SelviRio.Common.Comms;
using System;
using VideoOS.Platform;

namespace SelviRio.Plugins.Admin
{
    public class SelviRioItem : Item
    {
        public readonly static string SelviRioServersSettingsKey = "SelviRioServersSettingsKey";

        /// <summary>
        /// FQID and Name go to the base constructor, and each property key of the source item is
        /// copied with its value.
        /// </summary>
        public SelviRioItem(Item item) : base(item.FQID, item.Name)
        {
            foreach (string sKey in item.Properties.Keys)
            {
                Properties[sKey] = item.Properties[sKey];
            }
        }

        /// <summary>
        /// Returns a new default settings object when the key is missing, when its value is null or
        /// empty, or when reading throws. When the key is missing, an empty entry is added, so
        /// later calls take the else branch. ItemName is set to this item's Name on every path.
        /// </summary>
        public SelviRioSettings GetSelviRioSettings()
        {
            try
            {
                if (!Properties.ContainsKey(SelviRioServersSettingsKey))
                {
                    Properties.Add(SelviRioServersSettingsKey, string.Empty);
                    Logger.Log("Settings was null, creating new settings to avoid NULL errors", false);
                }
                else
                {
                    Properties.TryGetValue(SelviRioServersSettingsKey, out string value);
                    if (!string.IsNullOrEmpty(value))
                    {
                        var settings = SelviRioSettings.Deserialize(value);
                        settings.ItemName = Name;
                        return settings;
                    }
                    else
                    {
                        Logger.Log("Settings was null, creating new settings to avoid NULL errors", false);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log($"Error grabbing settings: {ex}", true);
            }
            return new SelviRioSettings() { ItemName = Name };
        }

        /// <summary>
        /// Unlike the getter, this logs failures and then rethrows them to the caller.
        /// </summary>
        public void SetSelviRioSettings(SelviRioSettings settings)
        {
            try
            {
                if (!Properties.ContainsKey(SelviRioServersSettingsKey))
                {
                    Properties.Add(SelviRioServersSettingsKey, string.Empty);
                    Logger.Log("Added prop key " + SelviRioServersSettingsKey, false);
                }
                // The ContainsKey/Add step above only makes sure the key exists; this line
                // overwrites it with the serialized text.
                Properties[SelviRioServersSettingsKey] = SelviRioSettings.Serialize(settings);
            }
            catch (Exception ex)
            {
                Logger.Log("Unable to add server settings" + ex.Message, true);
                throw;
            }
        }

        /// <summary>
        /// Stores this item, including the properties set above, under the SelviRio plug-in id.
        /// </summary>
        public void SaveConfig()
        {
            Configuration.Instance.SaveItemConfiguration(SelviRioDefinition.SelviRioPluginId, this);
        }
    }
}

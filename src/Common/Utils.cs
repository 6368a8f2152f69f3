using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using VideoOS.Platform;

namespace SelviRio.Common
{
    public static class Utils
    {
        /// <summary>
        /// Name the running plug-in gives itself; written into the log at start.
        /// </summary>
        public static string AppFriendlyName { get; set; }

        /// <summary>
        /// Per-user data folder of the plug-ins (log, credentials). Independent of AppFriendlyName,
        /// because the installer reads it without starting the plug-in.
        /// </summary>
        public static string AppDataFolder { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelviRio");

        /// <summary>
        /// Decodes a server address stored as an XML element name (XmlConvert.EncodeLocalName).
        /// </summary>
        public static string ReplaceUnderscores(this string encodedAddress)
        {
            return XmlConvert.DecodeName(encodedAddress);
        }

        public static List<Item> GetItemsByKindSorted(this Configuration configuration, Guid kind, ItemHierarchy hierarchy)
        {
            return configuration.GetItemsByKind(kind, hierarchy).OrderBy(item => item.Name).ToList();
        }

        public static List<Item> GetChildrenSorted(this Item item)
        {
            return item.GetChildren().OrderBy(child => child.Name).ToList();
        }
    }
}

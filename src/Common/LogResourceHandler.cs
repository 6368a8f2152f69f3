/*
 * Registers the plug-ins' audit texts with the host's log client and writes audit entries that
 * refer to those texts by key. The key for each MessageID is 'SelviRio.' followed by the enum
 * name, built by the same helper on both paths. RegisterMyMessages therefore supplies the text
 * that SendMessageToAudit's entries point to.
 */
using System.Collections.Generic;
using System.Linq;
using VideoOS.Platform.Log;

namespace SelviRio.Common
{
    /// <summary>
    /// The plug-ins' entries in the host's audit log.
    /// </summary>
    public static class LogResourceHandler
    {
        /// <summary>
        /// The member names form the keys, so renaming a member changes the key that its entries
        /// use.
        /// </summary>
        public enum MessageID
        {
            ZoneMappingCreated,
            ZoneMappingUpdated,
            ZoneMappingDeleted,
            SelviRioZoneMappingExport,
            SelviRioZoneMappingImport,
            SelviRio_AdminUpdatedSettings,
            EventMappingCreated,
            EventMappingModified,
            EventMappingRemoved
        }

        private static readonly Dictionary<MessageID, string> MessageTexts = new Dictionary<MessageID, string>
        {
            { MessageID.ZoneMappingCreated, "SelviRio zone mapping created" },
            { MessageID.ZoneMappingUpdated, "SelviRio zone mapping updated" },
            { MessageID.ZoneMappingDeleted, "SelviRio zone mapping deleted" },
            { MessageID.SelviRioZoneMappingExport, "SelviRio mappings exported" },
            { MessageID.SelviRioZoneMappingImport, "SelviRio mappings imported" },
            { MessageID.SelviRio_AdminUpdatedSettings, "SelviRio settings updated" },
            { MessageID.EventMappingCreated, "SelviRio event mapping created" },
            { MessageID.EventMappingModified, "SelviRio event mapping modified" },
            { MessageID.EventMappingRemoved, "SelviRio event mapping removed" }
        };

        public static void RegisterMyMessages()
        {
            // Builds the string keys with the same Key helper that SendMessageToAudit uses, so
            // both sides agree.
            LogClient.Instance.RegisterDictionary(MessageTexts.ToDictionary(text => Key(text.Key), text => text.Value));
        }

        public static void SendMessageToAudit(MessageID id)
        {
            // An id missing from MessageTexts is still logged, under a key that has no registered
            // text.
            LogClient.Instance.NewEntry("SelviRio", Utils.AppFriendlyName, Key(id), null, null);
        }

        private static string Key(MessageID id) => "SelviRio." + id;
    }
}

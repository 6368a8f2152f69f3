using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelviRio.Common.Comms
{
    /// <summary>
    /// Settings of one SelviRio server item, stored as JSON in an item property. The credentials
    /// are kept in a local file instead and never serialized.
    /// </summary>
    public class SelviRioSettings
    {
        public Guid ItemId { get; set; }
        public string ItemName { get; set; }
        public string AeroIP { get; set; }
        [JsonIgnore]
        public string AeroUsername { get; set; }
        [JsonIgnore]
        public string AeroPassword { get; set; }
        public bool IgnoreCertificateValidation { get; set; }
        public DateTime? LastUpdatedUtc { get; set; }
        public List<ZoneMapping> ZoneMappings { get; set; } = new List<ZoneMapping>();
        public List<EventMappingRule> EventMappingRules { get; set; } = new List<EventMappingRule>();

        public static string Serialize(SelviRioSettings settings)
        {
            return JsonConvert.SerializeObject(settings);
        }

        public static SelviRioSettings Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<SelviRioSettings>(json);
        }
    }

    /// <summary>
    /// A login kept in a local credentials file (XML); the password is encrypted with
    /// EncryptionUtils. The Management Client keys it by ItemId, the Smart Client by AeroIp.
    /// </summary>
    public class SelviRioCredentials
    {
        public Guid ItemId { get; set; }
        public string AeroIp { get; set; }
        public string AeroUsername { get; set; }
        public string AeroPassword { get; set; }
    }

    /// <summary>
    /// File format of the mapping import and export (JSON or XML).
    /// </summary>
    public class ImpExSettingsClass
    {
        public List<ZoneMapping> ZoneCamMatches { get; set; }
        public List<EventMappingRule> ServerRules { get; set; }
    }
}

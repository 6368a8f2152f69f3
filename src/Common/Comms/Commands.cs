using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VideoOS.Platform.Messaging;

namespace SelviRio.Common.Comms
{
    /// <summary>
    /// Message ids and sources of the exchange with the SelviRio integration service, and the
    /// text form of the commands carried in MilestoneCommand.Entry:
    /// {"Type":"&lt;command class name&gt;","Data":{...}}.
    /// </summary>
    public static class Command
    {
        public const string MessageIdSelviRioIntegrationServiceInfo = "SelviRio.IntegrationServiceInfo";
        public const string MessageIdSelviRioManagementClientTestEvents = "SelviRio.ManagementClientTestEvents";
        public const string MessageIdSelviRioManagementClientTestEventsResponse = "SelviRio.ManagementClientTestEventsResponse";

        public const string SourceIdIntegrationService = "SelviRio.IntegrationService";
        public const string SourceIdManagementClient = "SelviRio.ManagementClient";

        public static string Serialize(object command)
        {
            return new JObject
            {
                ["Type"] = command.GetType().Name,
                ["Data"] = JObject.FromObject(command)
            }.ToString(Formatting.None);
        }

        /// <summary>
        /// Returns null when the entry holds a command of another type.
        /// </summary>
        public static object Deserialize(string entry, Type type)
        {
            JObject envelope = JObject.Parse(entry);
            return (string)envelope["Type"] == type.Name ? envelope["Data"].ToObject(type) : null;
        }
    }

    /// <summary>
    /// Envelope of every message exchanged with the integration service.
    /// </summary>
    [Serializable]
    public class MilestoneCommand
    {
        public EndPointIdentityData Source { get; set; }
        public string Entry { get; set; }
    }

    public enum CertificateStatus
    {
        Valid,
        Invalid,
        Missing,
        Exist
    }

    /// <summary>
    /// State of one SelviRio server as seen by the integration service.
    /// </summary>
    public class SelviRioInfo
    {
        public string BaseAddress { get; set; }
        public bool IsOnline { get; set; }
        public CertificateStatus CertificateStatus { get; set; }
    }

    /// <summary>
    /// Sent periodically by the integration service.
    /// </summary>
    public class IntegrationServiceInfoCommand
    {
        public string Hostname { get; set; }
        public int APIPort { get; set; }
        public int APIPortSecure { get; set; }
        public bool UseAPISecure { get; set; }
        public bool IsOnline { get; set; }
        public CertificateStatus CertificateStatus { get; set; }
        public List<SelviRioInfo> SelviRioInfos { get; set; } = new List<SelviRioInfo>();
    }

    public class SelviRioTestEvent
    {
        public string EventType { get; set; }
        /// <summary>
        /// The event as JSON text.
        /// </summary>
        public string EventContent { get; set; }
    }

    /// <summary>
    /// A test event for the integration service to process as if the SelviRio server at AeroIP had sent it.
    /// </summary>
    public class DiagnosticsEventsCommand
    {
        public SelviRioTestEvent DiagnosticEvent { get; set; }
        public string AeroIP { get; set; }
    }

    /// <summary>
    /// The integration service's reply when it could not turn a test event into an alarm.
    /// </summary>
    public class DiagnosticsEventProcessingFailedCommand
    {
        public string EventType { get; set; }
        public string Error { get; set; }
    }
}

// Stands in for the product's Integration service: on the host's message bus it reports itself and the configured
// SelviRio servers every 2 s, and turns the Management Client's test events into alarms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Threading;
using Newtonsoft.Json;
using SelviRio.Common.Comms;
using SelviRio.Plugins;
using SelviRio.Plugins.Admin;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Proxy.AlarmClient;

namespace IntegrationService
{
    /// <summary>
    /// Starts message communication for the master site and registers HandleTestEvent for the
    /// Management Client's test-event message. It then runs a background thread that sends the info
    /// once, and again after each wait on _stop that times out. Stop sets _stop, joins that thread
    /// and then unregisters, so each Stop needs a Start before it. The info lists each distinct
    /// non-empty AeroIP of the configured items, probed one after another on that thread with a 1.5
    /// s timeout each. A test event that can't become an alarm gets a failure reply with the
    /// reason; one that is processed gets no reply.
    /// </summary>
    public class Service
    {
        /// <summary>The port of the service's own (plain HTTP) API, which the stand-in does not serve.</summary>
        private const int ApiPort = 8090;

        private ServerId _serverId;
        private MessageCommunication _communication;
        private object _filter;
        private Thread _thread;
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);

        public void Start()
        {
            _serverId = EnvironmentManager.Instance.MasterSite.ServerId;
            MessageCommunicationManager.Start(_serverId);
            _communication = MessageCommunicationManager.Get(_serverId);
            _filter = _communication.RegisterCommunicationFilter(HandleTestEvent, new CommunicationIdFilter(Command.MessageIdSelviRioManagementClientTestEvents));
            _stop.Reset();
            _thread = new Thread(() => { do SendInfo(); while (!_stop.WaitOne(2000)); }) { IsBackground = true, Name = "IntegrationService" };
            _thread.Start();
        }

        public void Stop()
        {
            _stop.Set();
            _thread.Join();
            _thread = null;
            _communication.UnRegisterCommunicationFilter(_filter);
            MessageCommunicationManager.Stop(_serverId);
        }

        private void SendInfo() => Send(Command.MessageIdSelviRioIntegrationServiceInfo, new IntegrationServiceInfoCommand
        {
            Hostname = Dns.GetHostName(),
            APIPort = ApiPort,
            IsOnline = true,
            CertificateStatus = CertificateStatus.Missing,
            SelviRioInfos = Entries().Select(s => s.AeroIP).Where(a => !string.IsNullOrEmpty(a)).Distinct().Select(Probe).ToList()
        });

        private void Send(string messageId, object command) => _communication.TransmitMessage(new Message(messageId, new MilestoneCommand
        {
            Source = new EndPointIdentityData { IdentityName = Command.SourceIdIntegrationService, EndPointFQID = MessageCommunicationManager.EndPointFQID },
            Entry = Command.Serialize(command)
        }), null, null, null);

        private static IEnumerable<SelviRioSettings> Entries() => Configuration.Instance
            .GetItemConfigurations(SelviRioDefinition.SelviRioPluginId, null, SelviRioDefinition.SelviRioKind)
            .Select(item => new SelviRioItem(item).GetSelviRioSettings());

        /// <summary>Online when the address answers an HTTP request at all; the certificate is the one its TLS handshake showed.</summary>
        private static SelviRioInfo Probe(string address)
        {
            var info = new SelviRioInfo { BaseAddress = address, CertificateStatus = CertificateStatus.Missing };
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(address);
                request.Timeout = 1500;
                request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                {
                    info.CertificateStatus = errors == SslPolicyErrors.None ? CertificateStatus.Valid : CertificateStatus.Invalid;
                    return true;
                };
                request.GetResponse().Dispose();
                info.IsOnline = true;
            }
            catch (WebException e) when (e.Response != null)
            {
                e.Response.Dispose();
                info.IsOnline = true;
            }
            catch (Exception) { }
            return info;
        }

        private object HandleTestEvent(Message message, FQID destination, FQID sender)
        {
            var command = (DiagnosticsEventsCommand)Command.Deserialize(((MilestoneCommand)message.Data).Entry, typeof(DiagnosticsEventsCommand));
            string error = Process(command);
            if (error != null)
                Send(Command.MessageIdSelviRioManagementClientTestEventsResponse,
                    new DiagnosticsEventProcessingFailedCommand { EventType = command.DiagnosticEvent.EventType, Error = error });
            return null;
        }

        /// <summary>Raises a test alarm per zone mapping of the entry that the event names; else says why it can't.</summary>
        private string Process(DiagnosticsEventsCommand command)
        {
            SelviRioSettings settings = Entries().FirstOrDefault(s => s.AeroIP == command.AeroIP);
            if (settings == null)
                return $"No SelviRio server is configured with the address '{command.AeroIP}'.";
            EventDataDto selviRioEvent;
            try
            {
                selviRioEvent = JsonConvert.DeserializeObject<EventDataDto>(command.DiagnosticEvent.EventContent);
            }
            catch (JsonException e)
            {
                return "The event is not a SelviRio event: " + e.Message;
            }
            if (string.IsNullOrWhiteSpace(selviRioEvent?.EventType))
                return "The event names no event type.";
            var zones = selviRioEvent.LeafZoneId ?? new List<int>();
            var mappings = settings.ZoneMappings.Where(z => zones.Contains(z.ZoneId)).ToList();
            if (mappings.Count == 0)
                return $"None of the event's zones ({string.Join(", ", zones)}) has a zone mapping on {settings.ItemName}.";
            foreach (var mapping in mappings)
            {
                var cameras = mapping.Cameras.Select(c => new FQID { ServerId = _serverId, Kind = Kind.Camera, ObjectId = new Guid(c.Id) }).ToList();
                var alarm = new Alarm { CategoryName = "SelviRio" };
                alarm.EventHeader.Type = "SelviRio";
                alarm.EventHeader.Name = alarm.EventHeader.Message = selviRioEvent.EventName;
                alarm.EventHeader.CustomTag = "IsTest&" + settings.AeroIP;
                alarm.EventHeader.Source = new EventSource { Name = mapping.Cameras.FirstOrDefault()?.Name ?? mapping.ZoneName, FQID = cameras.FirstOrDefault() ?? new FQID() };
                alarm.Vendor = new Vendor
                {
                    Name = "SelviRio",
                    CustomData = $"{mapping.MapId}&{settings.AeroIP}&&{mapping.ZoneName}&{selviRioEvent.EventName}&{selviRioEvent.EventType}"
                };
                alarm.ReferenceList.AddRange(cameras.Select(c => new Reference { FQID = c }));
                AlarmClientManager.RaiseAlarm(alarm);
            }
            return null;
        }
    }
}

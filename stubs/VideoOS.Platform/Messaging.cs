// Stand-in for the host SDK (VideoOS.Platform.Messaging): messages and the in-process bus that stands for the event server link.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VideoOS.Platform.Messaging
{
    /// <summary>
    /// Start and Stop keep a count per server, so Get hands out a MessageCommunication only while
    /// starts outnumber stops, and IsConnected follows the same count. Registrations live in one
    /// global list as receiver and id pairs; each instance remembers its own, so Dispose removes
    /// just those. Transmit only queues the delivery, which picks its receivers when the worker
    /// runs it, and a receiver's exception goes to Trace without stopping the others. A map request
    /// also queues a response to its sender right after it, listing the site's maps, or only the
    /// one whose id matches when a guid is given.
    /// </summary>
    public class Message
    {
        public Message(string messageId) : this(messageId, null) { }

        public Message(string messageId, object data)
        {
            MessageId = messageId;
            Data = data;
        }

        public string MessageId { get; }
        public object Data { get; set; }
    }

    public class MessageIdFilter
    {
        public MessageIdFilter(string messageId) => MessageId = messageId;

        internal string MessageId { get; }
    }

    public class CommunicationIdFilter
    {
        public CommunicationIdFilter(string messageId) => MessageId = messageId;

        internal string MessageId { get; }
    }

    public static class MessageId
    {
        public static class Server
        {
            public const string NewAlarmIndication = "Server.NewAlarmIndication";
            public const string ChangedAlarmIndication = "Server.ChangedAlarmIndication";
            public const string GetMapRequest = "Server.GetMapRequest";
            public const string GetMapResponse = "Server.GetMapResponse";
        }

        public static class SmartClient
        {
            public const string ThemeChangedIndication = "SmartClient.ThemeChangedIndication";
            public const string SmartClientTimeZoneChangedIndication = "SmartClient.SmartClientTimeZoneChangedIndication";
        }

        public static class System
        {
            public const string SystemConfigurationChangedIndication = "System.SystemConfigurationChangedIndication";
            public const string ApplicationRefreshTreeViewCommand = "System.ApplicationRefreshTreeViewCommand";
        }
    }

    public class EndPointIdentityData
    {
        public string IdentityName { get; set; }
        public FQID EndPointFQID { get; set; }
    }

    public class MapRequestData
    {
        public string MapGuid { get; set; }
    }

    public class MapResponseData
    {
        public List<MapResponseDataInstance> MapCollection { get; set; } = new List<MapResponseDataInstance>();
    }

    public class MapResponseDataInstance
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// One bus for the whole process: every filter registered through any MessageCommunication receives the transmitted
    /// messages whose id it names, in order, on the bus's worker thread. The bus answers map requests from the site file.
    /// </summary>
    public static class MessageCommunicationManager
    {
        private static readonly Dictionary<ServerId, int> Started = new Dictionary<ServerId, int>();
        private static readonly List<Tuple<MessageReceiver, string>> Filters = new List<Tuple<MessageReceiver, string>>();
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static MessageCommunicationManager()
        {
            new Thread(() => { foreach (var action in Queue.GetConsumingEnumerable()) action(); }) { IsBackground = true, Name = "MessageCommunication" }.Start();
        }

        public static FQID EndPointFQID { get; } = new FQID { ObjectId = Guid.NewGuid() };

        public static void Start(ServerId serverId)
        {
            lock (Started) Started[serverId] = Started.TryGetValue(serverId, out var count) ? count + 1 : 1;
        }

        public static void Stop(ServerId serverId)
        {
            lock (Started)
                if (Started.TryGetValue(serverId, out var count) && --Started[serverId] == 0)
                    Started.Remove(serverId);
        }

        public static MessageCommunication Get(ServerId serverId)
        {
            lock (Started) return Started.ContainsKey(serverId) ? new MessageCommunication(serverId) : null;
        }

        internal static bool IsStarted(ServerId serverId)
        {
            lock (Started) return Started.ContainsKey(serverId);
        }

        internal static object Register(MessageReceiver receiver, string messageId)
        {
            var filter = Tuple.Create(receiver, messageId);
            lock (Filters) Filters.Add(filter);
            return filter;
        }

        internal static void UnRegister(object filter)
        {
            lock (Filters) Filters.Remove((Tuple<MessageReceiver, string>)filter);
        }

        /// <summary>Queues the message for every filter that names its id.</summary>
        internal static void Transmit(Message message, FQID destination, FQID sender)
        {
            Queue.Add(() =>
            {
                List<MessageReceiver> receivers;
                lock (Filters) receivers = Filters.Where(f => f.Item2 == message.MessageId).Select(f => f.Item1).ToList();
                foreach (var receiver in receivers)
                {
                    try { receiver(message, destination, sender); }
                    catch (Exception e) { System.Diagnostics.Trace.WriteLine(e); }
                }
            });
            if (message.MessageId == MessageId.Server.GetMapRequest)
                Transmit(new Message(MessageId.Server.GetMapResponse, GetMaps(((MapRequestData)message.Data).MapGuid)), sender, null);
        }

        private static MapResponseData GetMaps(string mapGuid) => new MapResponseData
        {
            MapCollection = Site.Current.Root.Elements("map")
                .Where(m => string.IsNullOrEmpty(mapGuid) || (Guid)m.Attribute("id") == Guid.Parse(mapGuid))
                .Select(m => new MapResponseDataInstance { Id = (string)m.Attribute("id"), DisplayName = (string)m.Attribute("name") }).ToList()
        };
    }

    public class MessageCommunication : IDisposable
    {
        private readonly ServerId _serverId;
        private readonly List<object> _filters = new List<object>();

        internal MessageCommunication(ServerId serverId) => _serverId = serverId;

        public bool IsConnected => MessageCommunicationManager.IsStarted(_serverId);

        public object RegisterCommunicationFilter(MessageReceiver receiver, CommunicationIdFilter filter)
        {
            var registration = MessageCommunicationManager.Register(receiver, filter.MessageId);
            lock (_filters) _filters.Add(registration);
            return registration;
        }

        public void UnRegisterCommunicationFilter(object registration)
        {
            lock (_filters) _filters.Remove(registration);
            MessageCommunicationManager.UnRegister(registration);
        }

        public void TransmitMessage(Message message, FQID destination, FQID related, FQID sender) =>
            MessageCommunicationManager.Transmit(message, destination, sender);

        /// <summary>Removes the filters still registered through this instance.</summary>
        public void Dispose()
        {
            lock (_filters) _filters.ToList().ForEach(UnRegisterCommunicationFilter);
        }
    }
}

// Stand-in for the host SDK (alarms): alarm data, the alarm client and the store of alarms raised through the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using VideoOS.Platform.Messaging;
using VideoOS.Platform.Proxy.Alarm;

namespace VideoOS.Platform.Data
{
    /// <summary>
    /// Keeps every alarm raised through RaiseAlarm in one static in-memory list, shared by all
    /// alarm clients and locked while in use. A client keeps the alarms that pass every condition,
    /// sorts them newest first, pages with from and maxCount, and copies each into an AlarmLine. A
    /// condition compares one or two alarm fields with the value's string form, by equality or
    /// substring. Only StateInt and StateName can be updated, and each raise or update is announced
    /// on the in-process bus after the lock is released. A closed client throws
    /// ObjectDisposedException on every later call.
    /// </summary>
    public class Alarm
    {
        public EventHeader EventHeader { get; set; } = new EventHeader();
        public Vendor Vendor { get; set; } = new Vendor();
        public ReferenceList ReferenceList { get; set; } = new ReferenceList();
        public int LocalId { get; set; }
        public string CategoryName { get; set; }
        public int State { get; set; } = 1;
        public string StateName { get; set; } = "New";
        public int Priority { get; set; } = 1;
        public string PriorityName { get; set; } = "High";
        public string AssignedTo { get; set; }
    }

    public class EventHeader
    {
        public Guid ID { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public DateTime Timestamp { get; set; }
        public EventSource Source { get; set; } = new EventSource();
        /// <summary>The event's indexed properties, matched by Target.EventIndexedProperty.</summary>
        public string CustomTag { get; set; }
    }

    public class EventSource
    {
        public string Name { get; set; }
        public FQID FQID { get; set; } = new FQID();
    }

    public class Vendor
    {
        public string Name { get; set; }
        public string CustomData { get; set; }
    }

    public class ReferenceList : List<Reference> { }

    public class Reference
    {
        public FQID FQID { get; set; }
    }
}

namespace VideoOS.Platform.Proxy.Alarm
{
    public enum Target { Vendor, EventIndexedProperty, CategoryAndState, DataSourceName }

    public enum Operator { Equals, Contains }

    public class Condition
    {
        public Target Target { get; set; }
        public Operator Operator { get; set; }
        public object Value { get; set; }

        internal bool Matches(Data.Alarm alarm)
        {
            string[] fields;
            switch (Target)
            {
                case Target.Vendor: fields = new[] { alarm.Vendor.Name }; break;
                case Target.EventIndexedProperty: fields = new[] { alarm.EventHeader.CustomTag }; break;
                case Target.CategoryAndState: fields = new[] { alarm.CategoryName, alarm.StateName }; break;
                default: fields = new[] { alarm.EventHeader.Source.Name }; break;
            }
            var value = Value?.ToString() ?? string.Empty;
            return fields.Any(f => f != null && (Operator == Operator.Equals ? f == value : f.Contains(value)));
        }
    }

    /// <summary>All conditions must hold.</summary>
    public class AlarmFilter
    {
        public Condition[] Conditions { get; set; }
    }

    public class AlarmLine
    {
        public Guid Id { get; set; }
        public int LocalId { get; set; }
        public string Message { get; set; }
        public Guid SourceId { get; set; }
        public string SourceName { get; set; }
        public int State { get; set; }
        public string StateName { get; set; }
        public int Priority { get; set; }
        public string PriorityName { get; set; }
        public DateTime Timestamp { get; set; }
        public string AssignedTo { get; set; }
    }
}

namespace VideoOS.Platform.Proxy.AlarmClient
{
    public interface IAlarmClient
    {
        AlarmLine[] GetAlarmLines(int from, int maxCount, AlarmFilter filter);
        Data.Alarm Get(Guid alarmId);
        void UpdateAlarmValues(Guid alarmId, KeyValuePair<string, string>[] values);
        void CloseClient();
    }

    public class AlarmClientManager
    {
        private static readonly List<Data.Alarm> Alarms = new List<Data.Alarm>();

        public IAlarmClient GetAlarmClient(ServerId serverId) => new AlarmClient();

        /// <summary>
        /// Entry point for other stand-ins (the event server's part): stores the alarm, giving it an id, a local id, a time
        /// (UTC) when missing, and announces it as "Server.NewAlarmIndication" with the alarm as data.
        /// </summary>
        public static void RaiseAlarm(Data.Alarm alarm)
        {
            lock (Alarms)
            {
                if (alarm.EventHeader.ID == Guid.Empty)
                    alarm.EventHeader.ID = Guid.NewGuid();
                if (alarm.EventHeader.Timestamp == default(DateTime))
                    alarm.EventHeader.Timestamp = DateTime.UtcNow;
                alarm.LocalId = Alarms.Count + 1;
                Alarms.Add(alarm);
            }
            MessageCommunicationManager.Transmit(new Message(MessageId.Server.NewAlarmIndication, alarm), null, null);
        }

        private class AlarmClient : IAlarmClient
        {
            private bool _closed;

            public AlarmLine[] GetAlarmLines(int from, int maxCount, AlarmFilter filter)
            {
                lock (Open())
                    return Alarms.Where(a => filter?.Conditions == null || filter.Conditions.All(c => c.Matches(a)))
                        .OrderByDescending(a => a.EventHeader.Timestamp).Skip(from).Take(maxCount)
                        .Select(a => new AlarmLine
                        {
                            Id = a.EventHeader.ID,
                            LocalId = a.LocalId,
                            Message = a.EventHeader.Message,
                            SourceId = a.EventHeader.Source.FQID.ObjectId,
                            SourceName = a.EventHeader.Source.Name,
                            State = a.State,
                            StateName = a.StateName,
                            Priority = a.Priority,
                            PriorityName = a.PriorityName,
                            Timestamp = a.EventHeader.Timestamp,
                            AssignedTo = a.AssignedTo
                        }).ToArray();
            }

            public Data.Alarm Get(Guid alarmId)
            {
                lock (Open()) return Alarms.FirstOrDefault(a => a.EventHeader.ID == alarmId);
            }

            /// <summary>Sets StateInt/StateName and announces "Server.ChangedAlarmIndication".</summary>
            public void UpdateAlarmValues(Guid alarmId, KeyValuePair<string, string>[] values)
            {
                Data.Alarm alarm;
                lock (Open())
                {
                    alarm = Alarms.First(a => a.EventHeader.ID == alarmId);
                    foreach (var value in values)
                    {
                        if (value.Key == "StateInt")
                            alarm.State = int.Parse(value.Value);
                        else if (value.Key == "StateName")
                            alarm.StateName = value.Value;
                        else
                            throw new ArgumentException("Unknown alarm value " + value.Key);
                    }
                }
                MessageCommunicationManager.Transmit(new Message(MessageId.Server.ChangedAlarmIndication, alarm), null, null);
            }

            public void CloseClient() => _closed = true;

            private List<Data.Alarm> Open() => _closed ? throw new ObjectDisposedException(nameof(IAlarmClient)) : Alarms;
        }
    }
}

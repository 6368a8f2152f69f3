using System;
using VideoOS.Platform.Data;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// One SelviRio alarm as shown in the events list; the table columns bind to these properties by name.
    /// </summary>
    public class AeroAlarmLine
    {
        /// <summary>
        /// "Analytics" or "UserDefined".
        /// </summary>
        public string SelviRioAlarmType { get; set; }
        public int LocalId { get; set; }
        public string LocalIdString => LocalId.ToString();
        public Guid EventHeaderID { get; set; }
        public string MessageField { get; set; }
        public string PriorityNameField { get; set; }
        public string PriorityField { get; set; }
        public Guid SourceId { get; set; }
        public string SourceNameField { get; set; }
        public int StateField { get; set; }
        public string StateNameField { get; set; }
        public DateTime TimestampField { get; set; }
        /// <summary>
        /// The timestamp as stored, in the current culture, so DateTime.Parse reads it back.
        /// </summary>
        public string TimestampFieldString => TimestampField.ToString();
        public string AssignedTo { get; set; }
        public ReferenceList References { get; set; }
        public string CategoryName { get; set; }
        public string CustomData { get; set; }
        public string AssetField { get; set; }
        public string EventTypeField { get; set; }
        public string EventNameField { get; set; }
        public string ZoneName { get; set; }
    }
}

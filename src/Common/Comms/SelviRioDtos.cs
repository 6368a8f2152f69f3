/*
 * Plain data shapes with no logic; zones nest through Children, and asset categories through
 * parent and children, so either can describe a whole tree.
 */
using System.Collections.Generic;

namespace SelviRio.Common.Comms
{
    // Replies of the SelviRio server's REST API (see SelviRioApi).

    public class SelviRioMap
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class SelviRioZoneDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts as an empty list, so a zone created without setting it can be walked without a
        /// null check.
        /// </summary>
        public List<SelviRioZoneDto> Children { get; set; } = new List<SelviRioZoneDto>();
    }

    public class SelviRioAssetDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public SelviRioAssetCategory primaryCategory { get; set; }
    }

    public class SelviRioAssetCategory
    {
        public int id { get; set; }
        public string name { get; set; }
        public SelviRioAssetCategory parent { get; set; }
        /// <summary>
        /// Unlike SelviRioZoneDto.Children, this list has no initializer, so it is null until it is
        /// set.
        /// </summary>
        public List<SelviRioAssetCategory> children { get; set; }
    }

    public class SelviRioEventTypeDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SelviRioEventSpecDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public SelviRioEventTypeDto EventType { get; set; }
    }

    /// <summary>
    /// A SelviRio event as the integration service receives it; the Diagnostics tab generates one
    /// as a test event.
    /// </summary>
    public class EventDataDto
    {
        public string EventType { get; set; }
        public string EventName { get; set; }
        /// <summary>
        /// Kept as text, not as a DateTime, so no date parsing or format is applied here.
        /// </summary>
        public string Date { get; set; }
        public List<int> LeafZoneId { get; set; }
    }
}

/*
 * Data classes for an event mapping rule, which pairs conditions on SelviRio events with the
 * XProtect events to raise. No matching logic lives here. Each condition either lists chosen items
 * by Id and Name or, for name-field conditions, holds an operator and a text value. Every list
 * starts empty, but the Conditions object and each condition inside it start as null unless they
 * are assigned.
 */
using System;
using System.Collections.Generic;
using SelviRio.Common.Comms;

namespace SelviRio.Common
{
    /// <summary>
    /// Maps SelviRio events that meet the conditions to XProtect events.
    /// </summary>
    public class EventMappingRule
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts empty, and one rule can target several events.
        /// </summary>
        public List<XProtectEvent> XProtectEvents { get; set; } = new List<XProtectEvent>();
        public bool IsActive { get; set; }
        public DateTime ModifiedAt { get; set; }
        /// <summary>
        /// Not initialized, so it and each of its condition properties may be null.
        /// </summary>
        public EventMappingConditions Conditions { get; set; }
    }

    public class EventMappingConditions
    {
        public EventMappingEventNamesCondition EventNamesCondition { get; set; }
        public EventMappingZoneCondition ZonesCondition { get; set; }
        public EventMappingAssetCondition AssetsCondition { get; set; }
        public EventMappingAssetCategoryCondition AssetCategoriesCondition { get; set; }
        public EventMappingEventTypeCondition EventTypeCondition { get; set; }
        public EventMappingPathCondition PathCondition { get; set; }
    }

    /// <summary>
    /// The members have the implicit values 0 to 3, so a new condition defaults to Is.
    /// </summary>
    public enum ConditionOperator
    {
        Is,
        Contains,
        StartsWith,
        EndsWith
    }

    /// <summary>
    /// A condition that either lists selected items or, when IsNameFieldCondition is set, matches
    /// the name with Operator and Value.
    /// </summary>
    public abstract class EventMappingNameFieldCondition
    {
        /// <summary>
        /// Defaults to false, so a new condition uses its item list.
        /// </summary>
        public bool IsNameFieldCondition { get; set; }
        public ConditionOperator Operator { get; set; }
        public string Value { get; set; }
    }

    public class EventMappingEventNamesCondition : EventMappingNameFieldCondition
    {
        /// <summary>
        /// Holds the server's event spec DTOs directly, while the other conditions keep only Id and
        /// Name in EventMappingItem subclasses.
        /// </summary>
        public List<SelviRioEventSpecDto> SelvirioEventNames { get; set; } = new List<SelviRioEventSpecDto>();
    }

    public class EventMappingEventTypeCondition : EventMappingNameFieldCondition
    {
        public List<EventMappingEventType> EventTypes { get; set; } = new List<EventMappingEventType>();
    }

    public class EventMappingZoneCondition : EventMappingNameFieldCondition
    {
        public List<EventMappingZone> Zones { get; set; } = new List<EventMappingZone>();
    }

    public class EventMappingAssetCondition : EventMappingNameFieldCondition
    {
        public List<EventMappingAsset> Assets { get; set; } = new List<EventMappingAsset>();
    }

    public class EventMappingAssetCategoryCondition : EventMappingNameFieldCondition
    {
        public List<EventMappingAssetCategory> Categories { get; set; } = new List<EventMappingAssetCategory>();
    }

    /// <summary>
    /// Does not derive from EventMappingNameFieldCondition and has no item list, so it can only
    /// match by Operator and Value.
    /// </summary>
    public class EventMappingPathCondition
    {
        public ConditionOperator Operator { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Its Id is an int, unlike the string Ids of rules and XProtect events.
    /// </summary>
    public class EventMappingItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// These empty subclasses only give each condition list its own element type.
    /// </summary>
    public class EventMappingEventType : EventMappingItem { }

    public class EventMappingZone : EventMappingItem { }

    public class EventMappingAsset : EventMappingItem { }

    public class EventMappingAssetCategory : EventMappingItem { }

    public class XProtectEvent
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsUserDefined { get; set; }

        /// <summary>
        /// Returns Name, so any control that shows items through ToString shows the event's name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace SelviRio.Common
{
    /// <summary>
    /// Links a SelviRio zone to XProtect cameras and an XProtect map.
    /// </summary>
    public class ZoneMapping
    {
        public int Id { get; set; }
        public int ZoneId { get; set; }
        public string ZoneName { get; set; }
        public string MapId { get; set; }
        public string MapName { get; set; }
        public List<MilestoneCamera> Cameras { get; set; } = new List<MilestoneCamera>();

        /// <summary>
        /// The CSV row of the zone mapping export: Id,ZoneId,ZoneName,camId%camName;...,MapId,MapName
        /// </summary>
        public override string ToString()
        {
            return $"{Id},{ZoneId},{ZoneName},{string.Join(";", Cameras.Select(camera => $"{camera.Id}%{camera.Name}"))},{MapId},{MapName}";
        }
    }

    public class MilestoneCamera
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class Pair<T1, T2>
    {
        public Pair(T1 id, T2 displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        public T1 Id { get; }
        public T2 DisplayName { get; }
    }
}

/*
 * Plain data carried in plugin messages. SetMapsMessageData gives the maps view item a server
 * address, an object id and a platform map id, all null by default. SetCamerasMessageData carries
 * camera, view item, window, references and alarm time.
 */
using SelviRio.Common;
using System;
using VideoOS.Platform;
using VideoOS.Platform.Data;

namespace SelviRio.Plugins.Client
{
    class SetCamerasMessageData
    {
        public Guid CameraId { get; set; }
        public FQID ViewItemFQID { get; set; }
        public FQID WindowFQID { get; set; }
        public ReferenceList References { get; set; }
        public DateTime alarmTime {get;set;}
    }

    class SetMapsMessageData
    {
        public string SelviRioObjectId { get; set; } = null;
        public string SelviRioIP { get; set; } = null;
        public string MilestoneMapId { get; set; } = null;
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using VideoOS.Platform.Messaging;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// The XProtect maps of one map list reply.
    /// </summary>
    internal class MilestoneMapDatas : List<MapResponseDataInstance>
    {
        public MilestoneMapDatas(IEnumerable<MapResponseDataInstance> maps) : base(maps ?? new MapResponseDataInstance[0])
        {
        }
    }

    /// <summary>
    /// Hands the map list reply, which arrives on the message thread, to the thread that asked for it.
    /// </summary>
    internal class MilestoneMapLoader
    {
        private static readonly TimeSpan ReplyTimeout = TimeSpan.FromSeconds(30);
        private readonly ManualResetEvent _received = new ManualResetEvent(false);

        /// <summary>
        /// Null until the reply has arrived.
        /// </summary>
        public MilestoneMapDatas Maps { get; private set; }

        public void ReceiveMaps(IEnumerable<MapResponseDataInstance> maps)
        {
            Maps = new MilestoneMapDatas(maps);
            _received.Set();
        }

        public void WaitForMilestoneMaps() => _received.WaitOne(ReplyTimeout);
    }
}

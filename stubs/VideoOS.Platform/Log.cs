// Stand-in for the host SDK (VideoOS.Platform.Log): the audit log, appended to audit.log in the stand-in's data folder.
using System;
using System.Collections.Generic;
using System.Linq;
using VideoOS.Platform.Util;

namespace VideoOS.Platform.Log
{
    public class LogClient
    {
        private readonly Dictionary<string, string> _messages = new Dictionary<string, string>();

        public static LogClient Instance { get; } = new LogClient();

        /// <summary>Message id -> text; the text may hold {key} placeholders filled from an entry's parameters.</summary>
        public void RegisterDictionary(IDictionary<string, string> messages)
        {
            lock (_messages)
                foreach (var message in messages)
                    _messages[message.Key] = message.Value;
        }

        public void NewEntry(string application, string component, string messageId, Item item, IDictionary<string, string> parameters)
        {
            string text;
            lock (_messages)
                if (!_messages.TryGetValue(messageId, out text))
                    throw new ArgumentException("Message id not registered: " + messageId);
            text = (parameters ?? new Dictionary<string, string>()).Aggregate(text, (t, p) => t.Replace("{" + p.Key + "}", p.Value));
            lock (this)
                StandInData.Append("audit.log", string.Join("\t", DateTime.UtcNow.ToString("o"), application, component, messageId, text, item?.Name));
        }
    }
}

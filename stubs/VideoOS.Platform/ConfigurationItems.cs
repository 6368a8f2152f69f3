// Stand-in for the host SDK (VideoOS.Platform.ConfigurationItems): the site's analytics and user-defined events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VideoOS.Platform.ConfigurationItems
{
    /// <summary>
    /// Reads and adds analytics and user-defined events as elements of the site data through Site,
    /// giving each added event a new GUID id; the returned ServerTask carries nothing.
    /// </summary>
    public class ServerTask { }

    public class AnalyticsEvent
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class UserDefinedEvent
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class AnalyticsEventFolder
    {
        public ICollection<AnalyticsEvent> AnalyticsEvents => Site.Current.Events("analyticsEvent")
            .Select(e => new AnalyticsEvent { Id = (string)e.Attribute("id"), Name = (string)e.Attribute("name"), Description = (string)e.Attribute("description") }).ToList();

        public ServerTask AddAnalyticsEvent(string name, string description)
        {
            Site.AddEvent(new XElement("analyticsEvent", new XAttribute("id", Guid.NewGuid()), new XAttribute("name", name), new XAttribute("description", description ?? string.Empty)));
            return new ServerTask();
        }
    }

    public class UserDefinedEventFolder
    {
        public ICollection<UserDefinedEvent> UserDefinedEvents => Site.Current.Events("userDefinedEvent")
            .Select(e => new UserDefinedEvent { Id = (string)e.Attribute("id"), Name = (string)e.Attribute("name") }).ToList();

        public ServerTask AddUserDefinedEvent(string name)
        {
            Site.AddEvent(new XElement("userDefinedEvent", new XAttribute("id", Guid.NewGuid()), new XAttribute("name", name)));
            return new ServerTask();
        }
    }
}

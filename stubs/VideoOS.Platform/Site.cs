// Stand-in for the host SDK: the site (cameras, maps, events) read from site.xml and the stand-in's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VideoOS.Platform.Util
{
    /// <summary>Files the stand-in keeps: in VIDEOOS_STUB_DATA if set, else under the user's application data.</summary>
    internal static class StandInData
    {
        internal static string Folder =>
            Environment.GetEnvironmentVariable("VIDEOOS_STUB_DATA") is string folder && folder.Length > 0
                ? folder
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VideoOS.Platform.StandIn");

        internal static XDocument Load(string fileName, string rootName)
        {
            var path = Path.Combine(Folder, fileName);
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement(rootName));
        }

        internal static void Save(XDocument document, string fileName)
        {
            Directory.CreateDirectory(Folder);
            document.Save(Path.Combine(Folder, fileName));
        }

        internal static void Append(string fileName, string line)
        {
            Directory.CreateDirectory(Folder);
            File.AppendAllText(Path.Combine(Folder, fileName), line + Environment.NewLine);
        }
    }
}

namespace VideoOS.Platform
{
    using VideoOS.Platform.Util;

    /// <summary>The site described by site.xml next to this assembly, or by the file VIDEOOS_STUB_SITE names.</summary>
    internal class Site
    {
        private static Site _current;
        private readonly string _path;

        internal static Site Current
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("VIDEOOS_STUB_SITE") is string p && p.Length > 0
                    ? p
                    : Path.Combine(Path.GetDirectoryName(typeof(Site).Assembly.Location), "site.xml");
                if (_current?._path != path)
                    _current = new Site(path);
                return _current;
            }
        }

        internal readonly FQID ServerFQID;
        internal readonly Item UserDefinedRoot, SystemDefinedRoot;
        internal readonly List<Item> Cameras = new List<Item>();
        internal readonly XElement Root;

        private Site(string path)
        {
            _path = path;
            Root = XDocument.Load(path).Root;
            ServerFQID = new FQID { ServerId = new ServerId { Id = (Guid)Root.Attribute("id") }, ObjectId = (Guid)Root.Attribute("id"), Kind = Kind.Server };
            UserDefinedRoot = AddGroup(Root, (string)Root.Attribute("name"), FolderType.UserDefined);
            SystemDefinedRoot = Folder((string)Root.Attribute("name"), FolderType.SystemDefined);
            // A camera's "recorder" attribute names the recording server that holds it there; without one it sits under the root.
            foreach (var recorder in Root.Descendants("camera").GroupBy(c => (string)c.Attribute("recorder"), c => Cameras.First(i => i.FQID.ObjectId == (Guid)c.Attribute("id"))))
            {
                var folder = recorder.Key == null ? SystemDefinedRoot : Folder(recorder.Key, FolderType.SystemDefined);
                folder.Children.AddRange(recorder.OrderBy(c => c.Name));
                if (folder != SystemDefinedRoot)
                    SystemDefinedRoot.Children.Add(folder);
            }
        }

        /// <summary>
        /// Each folder gets a new random ObjectId whenever a Site is built, so folder FQIDs change
        /// once Current switches to another site file, unlike the host, whose camera groups and
        /// recording servers keep the ids stored in its configuration.
        /// </summary>
        private Item Folder(string name, FolderType type) =>
            new Item(new FQID { ServerId = ServerFQID.ServerId, Kind = Kind.Camera, ObjectId = Guid.NewGuid(), FolderType = type }, name);

        private Item AddGroup(XElement element, string name, FolderType type)
        {
            var group = Folder(name, type);
            foreach (var child in element.Elements("group"))
                group.Children.Add(AddGroup(child, (string)child.Attribute("name"), FolderType.UserDefined));
            foreach (var camera in element.Elements("camera"))
            {
                var item = new Item(new FQID { ServerId = ServerFQID.ServerId, Kind = Kind.Camera, ObjectId = (Guid)camera.Attribute("id") }, (string)camera.Attribute("name"));
                Cameras.Add(item);
                group.Children.Add(item);
            }
            return group;
        }

        /// <summary>Events of one kind: those of the site file, then those added through the stand-in (kept in events.xml of the data folder).</summary>
        internal IEnumerable<XElement> Events(string kind) =>
            Root.Elements(kind).Concat(StandInData.Load("events.xml", "events").Root.Elements(kind));

        internal static void AddEvent(XElement element)
        {
            lock (typeof(Site))
            {
                var events = StandInData.Load("events.xml", "events");
                events.Root.Add(element);
                StandInData.Save(events, "events.xml");
            }
        }
    }
}

// Stand-in for iTunes and its COM library iTunesLib, a host program that is not rebuilt (see
// README.md). The library is the file "iTunes/iTunes Library.xml" under the user's Music folder.
// iTunes counts as installed when that iTunes folder exists; otherwise creating iTunesAppClass
// throws a COMException, as on a machine without iTunes. Each change is written to the file at once.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace iTunesLib
{
    /// <summary>
    /// iTunes' own ITTrackKind also has kinds for CD, URL, device and shared-library tracks; here
    /// any track whose kind attribute isn't "File" reads as Unknown.
    /// </summary>
    public enum ITTrackKind
    {
        ITTrackKindUnknown,
        ITTrackKindFile
    }

    public interface iTunesApp
    {
        string Version { get; }
        IITLibraryPlaylist LibraryPlaylist { get; }
    }

    public interface IITLibraryPlaylist
    {
        IITTrackCollection Tracks { get; }
        /// <summary>Stand-in form: adds a file track with the given values.</summary>
        IITTrack AddFile(string path, string name, string artist, string album, int seconds);
    }

    public interface IITTrackCollection
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        IITTrack this[int index] { get; }
    }

    public interface IITTrack
    {
        ITTrackKind Kind { get; }
        string Name { get; }
        string Album { get; }
        string Artist { get; }
        /// <summary>As iTunes writes it: "3:25", or "1:02:03" from an hour on.</summary>
        string Time { get; }
        string Comment { get; set; }
        int PlayedCount { get; set; }
        /// <summary>0 to 100, 20 a star.</summary>
        int Rating { get; set; }
        DateTime PlayedDate { get; set; }
        int VolumeAdjustment { get; set; }
    }

    public class iTunesAppClass : iTunesApp, IITLibraryPlaylist
    {
        private static readonly object _sync = new object();
        private readonly string _file;

        public iTunesAppClass()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes");
            if (!Directory.Exists(folder))
            {
                throw new COMException("iTunes is not installed.", unchecked((int)0x80040154));
            }
            _file = Path.Combine(folder, "iTunes Library.xml");
        }

        public string Version
        {
            // A fixed string here, unlike iTunes, which reports the version that is installed.
            get { return "9.0 (stand-in)"; }
        }

        public IITLibraryPlaylist LibraryPlaylist
        {
            get { return this; }
        }

        /// <summary>The library as it is in the file now.</summary>
        public IITTrackCollection Tracks
        {
            get { return new Library(_file); }
        }

        /// <summary>
        /// iTunes' AddFile takes only the path, reads the name, artist, album and length from the
        /// file's own tags, and returns an operation status. Here those values come from the
        /// arguments, the file is neither read nor checked to exist, and the new track is returned
        /// at once.
        /// </summary>
        public IITTrack AddFile(string path, string name, string artist, string album, int seconds)
        {
            Library library = new Library(_file);
            XElement e = new XElement("track",
                new XAttribute("kind", "File"), new XAttribute("location", path), new XAttribute("name", name),
                new XAttribute("artist", artist), new XAttribute("album", album), new XAttribute("seconds", seconds));
            library.Document.Root.Add(e);
            library.Save();
            return new LibraryTrack(library, e);
        }

        private class Library : IITTrackCollection
        {
            private readonly string _file;

            public Library(string file)
            {
                _file = file;
                lock (_sync)
                {
                    Document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("library"));
                }
            }

            public XDocument Document { get; private set; }

            public void Save()
            {
                lock (_sync)
                {
                    Document.Save(_file);
                }
            }

            public int Count
            {
                get { return Document.Root.Elements("track").Count(); }
            }

            public IITTrack this[int index]
            {
                get { return new LibraryTrack(this, Document.Root.Elements("track").ElementAt(index - 1)); }
            }
        }

        private class LibraryTrack : IITTrack
        {
            private readonly Library _library;
            private readonly XElement _e;

            public LibraryTrack(Library library, XElement e)
            {
                _library = library;
                _e = e;
            }

            private string Get(string name)
            {
                XAttribute a = _e.Attribute(name);
                return a == null ? "" : a.Value;
            }

            private void Set(string name, object value)
            {
                _e.SetAttributeValue(name, value);
                _library.Save();
            }

            private int GetNumber(string name)
            {
                int value;
                int.TryParse(Get(name), out value);
                return value;
            }

            public ITTrackKind Kind
            {
                get { return Get("kind") == "File" ? ITTrackKind.ITTrackKindFile : ITTrackKind.ITTrackKindUnknown; }
            }

            public string Name { get { return Get("name"); } }
            public string Album { get { return Get("album"); } }
            public string Artist { get { return Get("artist"); } }

            public string Time
            {
                get
                {
                    TimeSpan t = TimeSpan.FromSeconds(GetNumber("seconds"));
                    return t.TotalHours >= 1
                        ? string.Format("{0}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds)
                        : string.Format("{0}:{1:00}", t.Minutes, t.Seconds);
                }
            }

            public string Comment
            {
                get { return Get("comment"); }
                set { Set("comment", value); }
            }

            public int PlayedCount
            {
                get { return GetNumber("playedCount"); }
                set { Set("playedCount", value); }
            }

            public int Rating
            {
                get { return GetNumber("rating"); }
                set { Set("rating", value); }
            }

            public DateTime PlayedDate
            {
                get
                {
                    DateTime value;
                    DateTime.TryParse(Get("playedDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
                    return value;
                }
                set { Set("playedDate", value.ToString("s", CultureInfo.InvariantCulture)); }
            }

            public int VolumeAdjustment
            {
                get { return GetNumber("volumeAdjustment"); }
                set { Set("volumeAdjustment", value); }
            }
        }
    }
}

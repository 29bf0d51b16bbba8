// Stand-in for SharePodLib's iTunesDB parser (see IPod.cs): tracks and playlists read from the
// device's iTunesDB.xml.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using SharePodLib.DataTypes;

namespace SharePodLib.Parsers.iTunesDB
{
    public enum MediaType
    {
        Unknown,
        Song,
        Podcast,
        Audiobook,
        MusicVideo,
        Movie,
        TVShow
    }

    /// <summary>A track of the device database. Its public properties are the track grid's columns.</summary>
    public class Track
    {
        private readonly XElement _element;

        internal Track(XElement e, string localPath)
        {
            _element = e;
            Title = IPod.Attr(e, "title");
            Artist = IPod.Attr(e, "artist");
            Album = IPod.Attr(e, "album");
            AlbumArtist = IPod.Attr(e, "albumArtist");
            Length = TimeSpan.FromSeconds(Number(e, "length"));
            Rating = new IPodRating(Number(e, "rating"));
            PlayCount = Number(e, "playCount");
            DateLastPlayed = Date(e, "lastPlayed");
            FileType = IPod.Attr(e, "fileType");
            Bitrate = Number(e, "bitrate");
            SampleRate = Number(e, "sampleRate");
            FileSize = File.Exists(localPath) ? new FileInfo(localPath).Length : 0;
            MediaType type;
            MediaType = Enum.TryParse(IPod.Attr(e, "mediaType"), out type) ? type : MediaType.Unknown;
            IsVideo = IPod.Attr(e, "video") == "true";
            DateAdded = Date(e, "added");
            DateLastModified = Date(e, "modified");
            Comment = IPod.Attr(e, "comment");
            VolumeAdjustment = Number(e, "volume");
            FilePath = IPod.Attr(e, "path");
            Id = Number(e, "id");
            DBId = (long)Number(e, "dbid");
            isCompilation = IPod.Attr(e, "compilation") == "true";
            ArtworkIdLink = Number(e, "artworkId");
        }

        private static int Number(XElement e, string name)
        {
            int value;
            int.TryParse(IPod.Attr(e, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        private static IPodDateTime Date(XElement e, string name)
        {
            DateTime value;
            DateTime.TryParse(IPod.Attr(e, name), CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            return new IPodDateTime(value);
        }

        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public TimeSpan Length { get; set; }
        public IPodRating Rating { get; set; }
        public int PlayCount { get; set; }
        public IPodDateTime DateLastPlayed { get; set; }
        public string AlbumArtist { get; set; }
        public string FileType { get; set; }
        public int Bitrate { get; set; }
        public int SampleRate { get; set; }
        public long FileSize { get; set; }
        public MediaType MediaType { get; set; }
        public bool IsVideo { get; set; }
        public IPodDateTime DateAdded { get; set; }
        public IPodDateTime DateLastModified { get; set; }
        public string Comment { get; set; }
        public int VolumeAdjustment { get; set; }
        public string FilePath { get; set; }
        public int Id { get; set; }
        public long DBId { get; set; }
        public bool isCompilation { get; set; }
        public int ArtworkIdLink { get; set; }

        /// <summary>Puts the values that the program can change back into the database element.</summary>
        internal void WriteTo()
        {
            _element.SetAttributeValue("rating", Rating.StarRating);
            _element.SetAttributeValue("playCount", PlayCount);
            _element.SetAttributeValue("lastPlayed", DateLastPlayed.DateTime.ToString("s", CultureInfo.InvariantCulture));
            _element.SetAttributeValue("comment", Comment);
            _element.SetAttributeValue("volume", VolumeAdjustment);
        }
    }

    public class Playlist
    {
        private readonly string _name;

        internal Playlist(string name, List<Track> tracks)
        {
            _name = name;
            Tracks = tracks;
            BindingTrackList = new BindingList<Track>(tracks);
        }

        public List<Track> Tracks { get; private set; }

        /// <summary>The same tracks, as a data source for the track grid.</summary>
        public BindingList<Track> BindingTrackList { get; private set; }

        public override string ToString()
        {
            return _name;
        }
    }
}

namespace SharePodLib.DataTypes
{
    public class IPodRating
    {
        public IPodRating(int starRating)
        {
            StarRating = starRating;
        }

        /// <summary>0 to 5 stars.</summary>
        public int StarRating { get; set; }

        public override string ToString()
        {
            return new string('*', StarRating);
        }
    }

    public class IPodDateTime
    {
        public IPodDateTime(DateTime dateTime)
        {
            DateTime = dateTime;
        }

        public DateTime DateTime { get; private set; }

        /// <summary>Empty for a date the device never set.</summary>
        public override string ToString()
        {
            return DateTime == DateTime.MinValue ? "" : DateTime.ToString("g");
        }
    }
}

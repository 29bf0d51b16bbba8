// Stand-in for SharePodLib's exporter (see IPod.cs): copies device tracks to a folder on this
// computer and hands each copied file to the iTunes importer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using iTunesLib;
using SharePodLib.Parsers.iTunesDB;

namespace SharePodLib.Export
{
    public class IPodFileExporter
    {
        public delegate void CompletedEventHandler(string message);
        public delegate void ProgressEventHandler(Track track);
        public delegate void ProgressErrorEventHandler(Track track, string errorMessage);

        public enum FilenameCollisionBehavior
        {
            /// <summary>An existing file is left alone and the track counts as skipped.</summary>
            UseNormalNaming,
            /// <summary>The copy is written as "Title (1).ext", "Title (2).ext", ...</summary>
            AppendFileIndex
        }

        public event CompletedEventHandler Completed;
        public event ProgressEventHandler ProgressEvent;
        public event ProgressErrorEventHandler ProgressErrorEvent;

        private readonly IPod _iPod;
        private List<Track> _tracks = new List<Track>();
        private volatile bool _stop;

        public IPodFileExporter(IPod iPod)
        {
            _iPod = iPod;
            Result = new ExportResult();
        }

        public void SetTracksToCopy(List<Track> tracks)
        {
            _tracks = tracks.ToList();
        }

        /// <summary>Each track once, however many of the playlists hold it.</summary>
        public void SetPlaylistsToCopy(List<Playlist> playlists)
        {
            _tracks = playlists.SelectMany(p => p.Tracks).Distinct().ToList();
        }

        public long TrackCount
        {
            get { return _tracks.Count; }
        }

        public ExportResult Result { get; private set; }

        /// <summary>No further track is copied once the current progress handler returns.</summary>
        public void StopCopying()
        {
            _stop = true;
        }

        /// <summary>Copies on the calling thread. The format names the folders and the file name
        /// with [AlbumArtist], [Artist], [Album] and [Title], separated by backslashes.</summary>
        public void PerformCopy(string folder, string format, ITunesImporters.ITunesSDKImporter importer, FilenameCollisionBehavior collisionBehavior)
        {
            foreach (Track track in _tracks)
            {
                if (_stop)
                {
                    break;
                }
                if (ProgressEvent != null)
                {
                    ProgressEvent(track);
                }
                if (_stop)
                {
                    break;
                }
                try
                {
                    string name = Path.Combine(new[] { folder }.Concat(format.Split('\\').Select(part => SafeName(Fill(part, track)))).ToArray());
                    string extension = Path.GetExtension(track.FilePath);
                    string file = name + extension;
                    if (File.Exists(file) && collisionBehavior == FilenameCollisionBehavior.UseNormalNaming)
                    {
                        Result.Skipped++;
                        continue;
                    }
                    for (int index = 1; File.Exists(file); index++)
                    {
                        file = name + " (" + index + ")" + extension;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    _iPod.FileSystem.CopyFileFromDevice(track.FilePath, file);
                    Result.Copied++;
                    if (importer != null)
                    {
                        importer.Import(file, track);
                    }
                }
                catch (Exception ex)
                {
                    Result.Failed++;
                    if (ProgressErrorEvent != null)
                    {
                        ProgressErrorEvent(track, ex.Message);
                    }
                }
            }
            if (Completed != null)
            {
                Completed(_stop ? "Copy stopped." : "Copy complete.");
            }
        }

        private static string Fill(string part, Track track)
        {
            string albumArtist = track.AlbumArtist == "" ? track.Artist : track.AlbumArtist;
            return part.Replace("[AlbumArtist]", albumArtist).Replace("[Artist]", track.Artist)
                .Replace("[Album]", track.Album).Replace("[Title]", track.Title);
        }

        /// <summary>Replaces the characters that a file name can't hold on either kind of system.</summary>
        private static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|"))
            {
                name = name.Replace(c, '_');
            }
            return name.Trim() == "" ? "Unknown" : name;
        }
    }

    public class ExportResult
    {
        public int Copied;
        public int Skipped;
        public int Failed;

        public override string ToString()
        {
            return Copied + " tracks copied, " + Skipped + " skipped, " + Failed + " failed";
        }
    }

    public static class ITunesImporters
    {
        /// <summary>Adds copied tracks to the iTunes library (the iTunesLib stand-in).</summary>
        public class ITunesSDKImporter
        {
            private readonly iTunesApp _iTunes;

            public ITunesSDKImporter()
            {
                try
                {
                    _iTunes = new iTunesAppClass();
                }
                catch (COMException)
                {
                    _iTunes = null;
                }
            }

            public bool CanImport
            {
                get { return _iTunes != null; }
            }

            internal void Import(string file, Track track)
            {
                _iTunes.LibraryPlaylist.AddFile(file, track.Title, track.Artist, track.Album, (int)track.Length.TotalSeconds);
            }
        }
    }
}

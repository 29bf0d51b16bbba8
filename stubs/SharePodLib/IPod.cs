// Stand-in for SharePodLib, the iPod and iPhone device library (see README.md). A device is a
// folder: each sub-folder of $IPOD_DRIVES (default /media) that holds
// iPod_Control/iTunes/iTunesDB.xml is an iPod, one that holds iTunes_Control/iTunes/iTunesDB.xml
// is an iPhone or iPod touch. iTunesDB.xml stands for the device database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SharePodLib.Parsers.Artwork;
using SharePodLib.Parsers.iTunesDB;

namespace SharePodLib
{
    public enum IPodLoadAction
    {
        FullLoad
    }

    public enum IPodFamily
    {
        Unknown,
        iPod_1G2G,
        iPod_3G,
        iPod_4G,
        iPod_5G,
        iPod_6G,
        iPodMini,
        iPodNano1G,
        iPodNano2G,
        iPodNano3G,
        iPodNano4G,
        iPodNano5G,
        iPodShuffle1G,
        iPodShuffle2G,
        iPodShuffle3G,
        iPodClassic,
        IPhone_ITouch1G,
        IPod_Touch2G,
        IPod_Touch3G
    }

    public class IPodDeviceInfo
    {
        public IPodFamily Family { get; internal set; }
        public string FamilyId { get; internal set; }
        public string SerialNumber { get; internal set; }
        public string Version { get; internal set; }
    }

    public class IPod
    {
        private readonly XDocument _db;
        private readonly string _dbPath;
        private readonly string _name;
        private bool _locked;

        public IPodDeviceInfo DeviceInfo { get; private set; }
        public IPodFileSystem FileSystem { get; private set; }
        public List<Track> Tracks { get; private set; }
        public List<Playlist> Playlists { get; private set; }
        /// <summary>Null when the device has no Photos folder.</summary>
        public PhotoDatabase Photos { get; private set; }

        /// <summary>The folder whose sub-folders are the connected drives.</summary>
        internal static string DrivesFolder
        {
            get { return Environment.GetEnvironmentVariable("IPOD_DRIVES") ?? "/media"; }
        }

        /// <summary>The database of a drive folder, or null when the drive is no device.</summary>
        internal static string FindDatabase(string drive, out bool isIPhone)
        {
            isIPhone = false;
            string db = Path.Combine(drive, "iPod_Control", "iTunes", "iTunesDB.xml");
            if (File.Exists(db))
            {
                return db;
            }
            isIPhone = true;
            db = Path.Combine(drive, "iTunes_Control", "iTunes", "iTunesDB.xml");
            return File.Exists(db) ? db : null;
        }

        internal static IEnumerable<string> DriveFolders()
        {
            if (!Directory.Exists(DrivesFolder))
            {
                return new string[0];
            }
            return Directory.GetDirectories(DrivesFolder).OrderBy(d => d, StringComparer.Ordinal);
        }

        public static List<IPod> GetAllConnectedIPods(IPodLoadAction action)
        {
            List<IPod> iPods = new List<IPod>();
            foreach (string drive in DriveFolders())
            {
                bool isIPhone;
                string db = FindDatabase(drive, out isIPhone);
                if (db != null)
                {
                    iPods.Add(Load(drive, db, isIPhone));
                }
            }
            return iPods;
        }

        internal static IPod Load(string drive, string db, bool isIPhone)
        {
            try
            {
                IPod iPod = new IPod(drive.TrimEnd('/'), db, isIPhone);
                DebugLogger.Log("Loaded " + iPod.DeviceInfo.SerialNumber + " from " + drive);
                return iPod;
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to read the iPod database on " + drive + ": " + ex.Message, ex);
            }
        }

        private IPod(string drive, string dbPath, bool isIPhone)
        {
            _dbPath = dbPath;
            _db = XDocument.Load(dbPath);
            XElement root = _db.Root;
            _name = Attr(root, "name");
            IPodFamily family;
            DeviceInfo = new IPodDeviceInfo
            {
                Family = Enum.TryParse(Attr(root, "family"), out family) ? family : IPodFamily.Unknown,
                FamilyId = Attr(root, "familyId"),
                SerialNumber = Attr(root, "serial"),
                Version = Attr(root, "version")
            };
            FileSystem = new IPodFileSystem(drive, isIPhone ? "/" : drive);

            Tracks = new List<Track>();
            Dictionary<string, Track> byId = new Dictionary<string, Track>();
            foreach (XElement e in root.Elements("track"))
            {
                Track t = new Track(e, FileSystem.ResolvePath(Attr(e, "path")));
                Tracks.Add(t);
                byId[t.Id.ToString()] = t;
            }
            Playlists = new List<Playlist>();
            foreach (XElement e in root.Elements("playlist"))
            {
                List<Track> tracks = new List<Track>();
                foreach (XElement item in e.Elements("item"))
                {
                    Track t;
                    if (byId.TryGetValue(Attr(item, "track"), out t))
                    {
                        tracks.Add(t);
                    }
                }
                Playlists.Add(new Playlist(Attr(e, "name"), tracks));
            }

            string photos = Path.Combine(drive, isIPhone ? "iTunes_Control" : "iPod_Control", "Photos");
            if (Directory.Exists(photos))
            {
                Photos = new PhotoDatabase(photos);
            }
        }

        internal static string Attr(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? "" : a.Value;
        }

        /// <summary>The device name from its database.</summary>
        public override string ToString()
        {
            return _name;
        }

        public void AssertIsWritable()
        {
            if (new FileInfo(_dbPath).IsReadOnly)
            {
                throw new IOException("The iPod database is read-only, so changes can't be saved: " + _dbPath);
            }
        }

        private string LockPath
        {
            get { return Path.Combine(Path.GetDirectoryName(_dbPath), "iTunesDB.lock"); }
        }

        public void AcquireLock()
        {
            if (!_locked)
            {
                File.WriteAllText(LockPath, System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                _locked = true;
            }
        }

        public void ReleaseLock()
        {
            if (_locked)
            {
                File.Delete(LockPath);
                _locked = false;
            }
        }

        /// <summary>Writes the tracks' current values back into the device database.</summary>
        public void SaveChanges()
        {
            foreach (Track t in Tracks)
            {
                t.WriteTo();
            }
            _db.Save(_dbPath);
            DebugLogger.Log("Saved " + _dbPath);
        }
    }

    public class IPodFileSystem
    {
        private readonly string _drive;

        internal IPodFileSystem(string drive, string driveLetter)
        {
            _drive = drive;
            DriveLetter = driveLetter;
        }

        /// <summary>The drive folder for an iPod; "/" for an iPhone, whose files are reached
        /// through CopyFileFromDevice.</summary>
        public string DriveLetter { get; private set; }

        public long TotalSize
        {
            get { return Volume.TotalSize; }
        }

        public long AvailableFreeSpace
        {
            get { return Volume.AvailableFreeSpace; }
        }

        /// <summary>The mounted file system that holds the drive folder.</summary>
        private DriveInfo Volume
        {
            get
            {
                string full = Path.GetFullPath(_drive) + "/";
                return DriveInfo.GetDrives()
                    .Where(d => full.StartsWith(d.Name.TrimEnd('/') + "/", StringComparison.Ordinal))
                    .OrderByDescending(d => d.Name.Length)
                    .First();
            }
        }

        /// <summary>A device path, with or without the drive in front, as a path on this computer.</summary>
        internal string ResolvePath(string devicePath)
        {
            if (DriveLetter != "/" && devicePath.StartsWith(DriveLetter + "/", StringComparison.Ordinal))
            {
                return devicePath;
            }
            return Path.Combine(_drive, devicePath.Replace('\\', '/').TrimStart('/'));
        }

        public void CopyFileFromDevice(string devicePath, string localPath)
        {
            File.Copy(ResolvePath(devicePath), localPath, true);
        }
    }
}

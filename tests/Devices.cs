/*
 * Builds fake device drives for the tests under a drives folder. Each drive gets a control folder
 * with generated MP3s in Music/F00, an iTunes folder holding iTunesDB.xml that lists the tracks
 * and two playlists, and photo albums of blank PNGs. IPod and IPhone differ only in the control
 * folder name, owner name, serial prefix and family string, and both hand off to Make. Make writes
 * each MP3 before adding its track element and saves the XML after all files exist. Mp3 first
 * writes silent frames, then closes the stream and tags the file through TagLib.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace tests
{
    /// <summary>Makes stand-in device drives: a folder with iTunesDB.xml, tagged MP3 files made of
    /// silent MPEG frames (the first track with an embedded picture) and photo albums.</summary>
    static class Devices
    {
        /// <summary>
        /// albums gives the picture count per album, so IPod(drives, "A", 1, 3, 7) makes AlbumA
        /// with 3 pictures and AlbumB with 7.
        /// </summary>
        public static string IPod(string drives, string drive, int tracks, params int[] albums)
        {
            return Make(drives, drive, "iPod_Control", "Ann's iPod", "8K" + drive, "iPodClassic", tracks, albums);
        }

        /// <summary>
        /// No albums are passed, so an iPhone drive has no Photos folder.
        /// </summary>
        public static string IPhone(string drives, string drive, int tracks)
        {
            return Make(drives, drive, "iTunes_Control", "Bob's iPhone", "IPH" + drive, "IPhone_ITouch1G", tracks);
        }

        private static string Make(string drives, string drive, string control, string name, string serial, string family, int tracks, params int[] albums)
        {
            // The returned root is drives/drive, and the drive name also ends the serial.
            string root = Path.Combine(drives, drive);
            string music = Path.Combine(root, control, "Music", "F00");
            Directory.CreateDirectory(music);
            Directory.CreateDirectory(Path.Combine(root, control, "iTunes"));
            XElement db = new XElement("iTunesDB", new XAttribute("name", name), new XAttribute("serial", serial),
                new XAttribute("family", family), new XAttribute("familyId", "11"), new XAttribute("version", "2.0.4"));
            XElement master = new XElement("playlist", new XAttribute("name", name), new XAttribute("master", "true"));
            // Tracks are numbered from 1, and their metadata varies with i: album is Odd or Even
            // by parity, albumArtist is empty only for track 2, rating is i % 6, and the
            // last-played day digit is i % 9 + 1, so track 3 gets rating 3 and day 4.
            for (int i = 1; i <= tracks; i++)
            {
                // Names are zero-padded to three digits, so track 7 is T007.mp3.
                string file = string.Format("T{0:000}.mp3", i);
                // Only track 1 carries an embedded picture.
                Mp3(Path.Combine(music, file), "Song " + i, "Ann", i == 1);
                // path is written with forward slashes from the drive root, while the file itself
                // was written through Path.Combine.
                db.Add(new XElement("track", new XAttribute("id", i), new XAttribute("title", "Song " + i), new XAttribute("artist", "Ann"),
                    new XAttribute("albumArtist", i == 2 ? "" : "Various"), new XAttribute("album", i % 2 == 0 ? "Even" : "Odd"),
                    new XAttribute("length", 3), new XAttribute("path", "/" + control + "/Music/F00/" + file),
                    new XAttribute("mediaType", "Song"), new XAttribute("rating", i % 6), new XAttribute("playCount", i),
                    new XAttribute("lastPlayed", "2009-05-0" + (i % 9 + 1) + "T10:00:00"), new XAttribute("comment", "note " + i)));
                master.Add(new XElement("item", new XAttribute("track", i)));
            }
            db.Add(master);
            // Favourites holds two entries that both point at track 1.
            db.Add(new XElement("playlist", new XAttribute("name", "Favourites"),
                new XElement("item", new XAttribute("track", 1)), new XElement("item", new XAttribute("track", 1))));
            for (int a = 0; a < albums.Length; a++)
            {
                // Album letters follow the index, so index 0 is AlbumA and index 1 is AlbumB.
                string album = Path.Combine(root, control, "Photos", "Album" + (char)('A' + a));
                Directory.CreateDirectory(album);
                for (int p = 0; p < albums[a]; p++)
                {
                    // Each picture is a blank 32 by 24 bitmap, disposed after it is saved.
                    using (Bitmap image = new Bitmap(32, 24))
                    {
                        image.Save(Path.Combine(album, "p" + p + ".png"), ImageFormat.Png);
                    }
                }
            }
            db.Save(Path.Combine(root, control, "iTunes", "iTunesDB.xml"));
            return root;
        }

        /// <summary>Three seconds of silent MPEG-1 layer III frames (128 kbit/s, 44.1 kHz) with an ID3 tag.</summary>
        private static void Mp3(string path, string title, string artist, bool picture)
        {
            // At 128 kbit/s and 44.1 kHz an unpadded layer III frame is 144 × 128000 / 44100
            // bytes, which rounds down to 417; the bytes after the header stay zero.
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0xC4;
            using (FileStream stream = File.Create(path))
            {
                // 115 frames of 1152 samples at 44100 Hz last about 3.004 seconds, which matches
                // the length of 3 written to the database.
                for (int i = 0; i < 115; i++)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }
            // The stream is closed first so TagLib can reopen the file; tags reach disk only
            // through Save.
            using (TagLib.File file = TagLib.File.Create(path))
            {
                file.Tag.Title = title;
                file.Tag.Performers = new[] { artist };
                if (picture)
                {
                    using (Bitmap image = new Bitmap(64, 64))
                    using (MemoryStream jpeg = new MemoryStream())
                    {
                        // The picture is filled with one colour before it is encoded as JPEG.
                        Graphics.FromImage(image).Clear(Color.SteelBlue);
                        image.Save(jpeg, ImageFormat.Jpeg);
                        // The JPEG bytes become the file's only picture.
                        file.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(jpeg.ToArray())) };
                    }
                }
                file.Save();
            }
        }
    }
}

// Stand-in for SharePodLib's photo database (see IPod.cs): each sub-folder of the device's
// Photos folder is an album of the image files in it, both in name order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SharePodLib.Parsers.Artwork
{
    public class PhotoDatabase
    {
        internal PhotoDatabase(string folder)
        {
            Albums = Directory.GetDirectories(folder)
                .OrderBy(d => d, StringComparer.Ordinal)
                .Select(d => new ImageAlbum(d))
                .ToList();
        }

        public List<ImageAlbum> Albums { get; private set; }
    }

    public class ImageAlbum
    {
        private static readonly string[] _imageTypes = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

        internal ImageAlbum(string folder)
        {
            Title = Path.GetFileName(folder);
            Images = Directory.GetFiles(folder)
                .Where(f => _imageTypes.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new IPodImage(f))
                .ToList();
        }

        public string Title { get; private set; }
        public List<IPodImage> Images { get; private set; }

        public int ImageCount
        {
            get { return Images.Count; }
        }
    }

    public class IPodImage
    {
        internal IPodImage(string file)
        {
            LargestFormat = new IPodImageFormat(file);
        }

        public IPodImageFormat LargestFormat { get; private set; }
    }

    public class IPodImageFormat
    {
        private readonly string _file;

        internal IPodImageFormat(string file)
        {
            _file = file;
        }

        /// <summary>A copy of the stored image, so the file is not held open.</summary>
        public Image LoadFromFile()
        {
            using (FileStream stream = File.OpenRead(_file))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}

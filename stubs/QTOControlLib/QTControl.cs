// Stand-in for the media player control (QTOControlLib), a renderer that is not rebuilt (see
// README.md). It opens a file, reads its duration with TagLib, lets time run on the clock while
// playing, stops at the end and keeps a volume. It makes no sound. Times are in milliseconds.
using System;
using System.Diagnostics;
using System.IO;

namespace QTOControlLib
{
    public class QTControl
    {
        private readonly Stopwatch _clock = new Stopwatch();
        private int _start;

        /// <summary>The loaded file's duration; 0 with nothing loaded.</summary>
        public int Duration { get; private set; }

        /// <summary>0 to 100.</summary>
        public int Volume { get; set; }

        /// <summary>Throws for a missing or unreadable file.</summary>
        public void Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Unable to open " + path, path);
            }
            using (TagLib.File file = TagLib.File.Create(path))
            {
                Duration = (int)file.Properties.Duration.TotalMilliseconds;
            }
            _clock.Reset();
            _start = 0;
        }

        public void Play()
        {
            if (Time < Duration)
            {
                _clock.Start();
            }
        }

        public void Pause()
        {
            _start = Time;
            _clock.Reset();
        }

        /// <summary>True while time runs; false once it reaches the end.</summary>
        public bool IsPlaying
        {
            get { return _clock.IsRunning && Time < Duration; }
        }

        /// <summary>The playback position; setting it seeks within the file.</summary>
        public int Time
        {
            get { return (int)Math.Min(Duration, _start + _clock.ElapsedMilliseconds); }
            set
            {
                _start = Math.Max(0, Math.Min(Duration, value));
                if (_clock.IsRunning)
                {
                    _clock.Restart();
                }
            }
        }
    }
}

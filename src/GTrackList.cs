using System.Collections.Generic;

namespace gizmorip4
{
    /// <summary>
    /// The tracks whose metadata is restored into iTunes.
    /// </summary>
    public class GTrackList
    {
        public List<GTrack> list = new List<GTrack>();

        public void Add(GTrack track)
        {
            list.Add(track);
        }

        /// <summary>True when a track with this TrackKey is already listed.</summary>
        public bool Contains(string key)
        {
            return list.Exists(t => t.TrackKey == key);
        }
    }
}

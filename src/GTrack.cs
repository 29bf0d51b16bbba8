using SharePodLib.Parsers.iTunesDB;

namespace gizmorip4
{
    /// <summary>
    /// A device track paired with the key that matches it to an iTunes library track.
    /// </summary>
    public class GTrack
    {
        public Track track;
        public string TrackKey;
    }
}

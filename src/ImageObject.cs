/*
 * Pairs an iPod artwork image with an integer vertical position.
 */
namespace gizmorip4
{
    public class ImageObject
    {
        public SharePodLib.Parsers.Artwork.IPodImage Image;
        public int VerticalPosition;

        public ImageObject()
        {

        }
    }
}

/*
 * Records one original file path and the temporary path paired with it.
 */
namespace gizmorip4
{
    class TempFile
    {
        public string OriginalPath;
        public string TempPath;

        public TempFile()
        {            
        }
    }
}

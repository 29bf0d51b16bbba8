/*
 * Keeps a list of original-to-temporary path pairs and looks up a temporary path by its original
 * path.
 */
using System.Collections.Generic;

namespace gizmorip4
{
    class TempFiles
    {
        private List<TempFile> _files = new List<TempFile>();

        public void Add(TempFile _file)
        {
            _files.Add(_file);
        }

        public void Add(string original_filename, string temporary_filename)
        {
            TempFile file = new TempFile();
            file.OriginalPath = original_filename;
            file.TempPath = temporary_filename;

            _files.Add(file);
        }

        /// <summary>
        /// A linear search by exact, case-sensitive string match: with duplicates, the pair added
        /// first wins, and an unknown path returns null.
        /// </summary>
        public string GetTempPath(string filename)
        {
            foreach(TempFile file in _files)
            {
                if( filename == file.OriginalPath )
                {
                    return file.TempPath;
                }
            }

            return null;
        }
    }
}

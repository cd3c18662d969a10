/*
 * Lists a folder's subfolders, or the files in it that match a name pattern, and returns null
 * instead of throwing when the listing fails.
 */
using System;

namespace SolleDor
{
    public class FileAccess
    {
        public FileAccess()
        {
        }

        public string[] GetDirectoriesList(string strSourceFolder)
        {
            try
            {
                return System.IO.Directory.GetDirectories(strSourceFolder);
            }
            catch (Exception)
            {
                // Every exception becomes null, so callers must check for null before using the
                // result.
                return null;
            }
        }

        public string[] GetFileList(string strSourceFolder, string strFileName)
        {
            try
            {
                // strFileName is a search pattern such as "*.txt", matched only in this folder and
                // not in its subfolders.
                return System.IO.Directory.GetFiles(strSourceFolder, strFileName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

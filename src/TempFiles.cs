namespace DaldaVan
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    class TempFiles
    {
        // List of all temp files that have been created so far
        static List<string> m_files = new List<string>();

        // Returns a fully qualified path name, based on the filename given in strFileName
        public static string GetTempFileName(string strFileName)
        {
            // Determine full path on disk
            String strPathOnDisk = Path.Combine(Path.GetTempPath(), strFileName);

            // Create unique file name if necessary
            int iCount = 0;
            // A taken name gets a counter suffix: setup.exe becomes setup (1).exe, then setup
            // (2).exe, always built from the original name.
            while (File.Exists(strPathOnDisk))
            {
                string strFilenameWithoutExtension = Path.GetFileNameWithoutExtension(strFileName);
                string strExtension = Path.GetExtension(strFileName);
                strPathOnDisk = Path.Combine(Path.GetTempPath(), strFilenameWithoutExtension + " (" + (++iCount) + ")" + strExtension);
            }

            // Add to list, so that it gets automatically deleted later
            m_files.Add(strPathOnDisk);
            return strPathOnDisk;
        }


        // Delete all the temp files that have been created
        public static void DeleteFiles()
        {
            // The list is never cleared, so a second call retries every path.
            foreach (var strTempFile in m_files)
            {
                // One failure must not stop the remaining files from being deleted.
                try
                {
                    File.Delete(strTempFile);
                }
                catch (Exception)
                {
                    ; // Ignore errors
                }
            }
        }
    }
}

/*
 * Holds a file name, folder name, entry name and a long length as plain settable properties. It
 * checks none of the values it is given.
 */
using System;


namespace GarroVik
{
    public class ZipFileInfo
    {
        private String _fileName;
        private String _folderName;
        private String _entryName;
        private long _fileLength;
        public String FileName { get { return _fileName; } set { _fileName = value; } }
        public String FolderName { get { return _folderName; } set { _folderName = value; } }
        public String EntryName { get { return _entryName; } set { _entryName = value; } }
        public long FileLength { get { return _fileLength; } set { _fileLength = value; } }
    }
}

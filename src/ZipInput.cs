using System.IO;

namespace GarroVik
{
    /// <summary>
    /// Classe per la creazione di un file Zip
    /// </summary>
    public class ZipInput
    {
        /// <summary>
        /// Exactly one of the stream or the path is set by each constructor; the other stays null.
        /// </summary>
        Stream _stream;
        string _pathFile;
        string _entryName;
        /// <summary>
        /// ctor 1
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="entryName"></param>
        public ZipInput(string pathFile, string entryName)
        {
            PathFile = pathFile;
            EntryName = entryName;
        }
        /// <summary>
        /// ctor 2
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="entryName"></param>
        public ZipInput(Stream stream, string entryName)
        {
            Stream = stream;
            EntryName = entryName;
        }
        /// <summary>
        /// Stream di input da aggiungere allo stream Zip in output
        /// </summary>
        public Stream Stream
        {
            set { _stream = value; }
            get { return _stream; }
        }
        /// <summary>
        /// Pathfile con percorso da aggiungere allo stream Zip in output
        /// </summary>
        public string PathFile
        {
            set { _pathFile = value; }
            get { return _pathFile; }
        }
        /// <summary>
        /// Nome dell'entry all'interno del file Zip di output
        /// </summary>
        public string EntryName
        {
            set { _entryName = value; }
            get { return _entryName; }
        }
    }
}

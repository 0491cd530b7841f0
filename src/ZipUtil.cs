using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.IO;
using System.Text.RegularExpressions;

namespace GarroVik
{
    public class ZipUtil
    {
        // Logger
        private static ILog log = LogManager.GetLogger(typeof(ZipUtil));

        public int Level { get; set; }

        public List<ZipInput> Sources;

        /// <summary>
        /// Defaults to true. When enabled, the first input added under a given entry name wins when
        /// saving.
        /// </summary>
        public bool IgnoreDuplicatesEntries { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Dynamic is set in the constructor and is copied to the output stream on every save.
        /// </summary>
        public UseZip64 UseZip64 { get; set; }

        public const int MAX_LEVEL_COMPRESSION = 9;

        public ZipUtil()
        {
            Sources = new List<ZipInput>();
            this.IgnoreDuplicatesEntries = true;
            this.UseZip64 = UseZip64.Dynamic;
        }

        #region Add File/Folder to Compress
        /// <summary>
        /// Aggiunge le componenti di una cartella del file system al file zip da comprimere, nella root del file
        /// </summary>
        /// <param name="pathFolder"></param>
        public void AddFolder(string pathFolder)
        {
            AddFolder(pathFolder, null);
        }

        /// <summary>
        /// Aggiunge le componenti di una cartella del file system al file zip da comprimere, nella root del file
        /// Filtro sugli ext dei file fa aggiungere
        /// </summary>
        /// <param name="pathFolder"></param>
        public void AddFolder(string pathFolder, List<string> filterExt)
        {
            AddFolder(pathFolder, filterExt, false, string.Empty);
        }

        /// <summary>
        /// Aggiunge le componenti di una cartella del file system al file zip da comprimere, nella root del file
        /// Filtro sugli ext dei file fa aggiungere
        /// </summary>
        /// <param name="pathFolder"></param>
        public void AddFolder(string pathFolder, List<string> filterExt, bool onlyRootFiles)
        {
            AddFolder(pathFolder, filterExt, onlyRootFiles, string.Empty);
        }

        /// <summary>
        /// Aggiunge le componenti di una cartella del file system al file zip da comprimere
        /// Se entryFolderName è valorizzato viene comunque creata una cartella intermedia all'interno del file zip dove
        /// aggiungere tutti i file/cartelle
        /// </summary>
        /// <param name="pathFolder"></param>
        public void AddFolder(string pathFolder, List<string> filterExt, bool onlyRootFiles, string entryFolderName)
        {
            List<ZipInput> list = this.FolderToFiles(pathFolder, filterExt, onlyRootFiles, entryFolderName);
            this.Sources.AddRange(list);
        }

        /// <summary>
        /// Aggiunge un file dal file system al file zip da comprimere nella root del file
        /// </summary>
        /// <param name="pathFile"></param>
        public void AddFile(string pathFile)
        {
            AddFile(pathFile, string.Empty);
        }

        /// <summary>
        /// Aggiunge un file dal file system al file zip da comprimere con la specifica del nome come deve essere inserito nel file zip
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="entryName"></param>
        public void AddFile(string pathFile, string entryName)
        {
            if (string.IsNullOrEmpty(entryName))
            {
                entryName = Path.GetFileName(pathFile);
            }

            // If an input with this entry name already exists, it is repointed to the new file and
            // stays listed once; only a new entry name is added to the list.
            ZipInput zipInput = this.Sources.FirstOrDefault(z => z.EntryName == entryName);
            if (zipInput != null)
            {
                zipInput.Stream = null;
                zipInput.PathFile = pathFile;
            }
            else
            {
                zipInput = new ZipInput(pathFile, entryName);
                this.Sources.Add(zipInput);
            }
        }

        /// <summary>
        /// Aggiunge un file da uno stream al file zip da comprimere con la specifica del nome come deve essere inserito nel file zip
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="entryName"></param>
        public void AddFile(Stream stream, string entryName)
        {
            // Same replace-by-entry-name behaviour as the path overload: the stream takes
            // precedence and the path is cleared.
            ZipInput zipInput = this.Sources.FirstOrDefault(z => z.EntryName == entryName);
            if (zipInput != null)
            {
                zipInput.Stream = stream;
                zipInput.PathFile = null;
            }
            else
            {
                zipInput = new ZipInput(stream, entryName);
                this.Sources.Add(zipInput);
            }
        }

        /// <summary>
        /// Aggiunge un filestream da un XDocument al file zip da comprimere con la specifica del nome come deve essere inserito nel file zip
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="entryName"></param>
        public void AddFile(XDocument doc, string entryName)
        {
            // The XML is buffered in memory and rewound to position 0, because saving copies the
            // stream from its current position.
            Stream stream = new MemoryStream();
            doc.Save(stream);
            stream.Position = 0;

            AddFile(stream, entryName);
        }
        #endregion

        #region Save/Compress the File/Folder
        /// <summary>
        /// Salva l'oggetto ZipUtil comprimendo tutte le componenti inserite su un file fisico specificato nel path di input
        /// </summary>
        /// <param name="pathFileZip"></param>
        public void SaveFile(string pathFileZip)
        {
            FileStream fileStreamOut = null;
            ZipOutputStream zipStream = null;
            try
            {
                if (log.IsDebugEnabled)
                    log.Debug("SaveFile: Inizio SaveFile");

                fileStreamOut = File.Create(pathFileZip);

                if (log.IsDebugEnabled)
                    log.Debug("SaveFile: Creo ZipOutputStream del file [" + pathFileZip + "]");

                zipStream = new ZipOutputStream(fileStreamOut);
                zipStream.UseZip64 = this.UseZip64;
                PopulateZipOutputStream(zipStream, Path.GetFullPath(pathFileZip));

                // The close is set to release the file stream as well. The finally block repeats
                // the cleanup when an exception interrupts this sequence.
                zipStream.IsStreamOwner = true; // Makes the Close also Close the underlying stream
                zipStream.Finish();
                zipStream.Close();
            }
            catch (Exception ex)
            {
                // The original exception is wrapped by message only, so its stack trace and type
                // are not carried along.
                throw new ConservazioneException("SaveFile:" + ex.Message);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Debug("SaveFile: Fine SaveFile");

                if (zipStream != null)
                {
                    zipStream.IsStreamOwner = true;
                    zipStream.Close();
                    zipStream.Dispose();
                }
                if (fileStreamOut != null)
                {
                    fileStreamOut.Close();
                    fileStreamOut.Dispose();
                }
            }
        }

        /// <summary>
        /// Salva l'oggetto ZipUtil comprimendo tutte le componenti inserite su uno stream senza salvare il file fisicamente
        /// </summary>
        /// <returns></returns>
        public MemoryStream SaveMemoryStream()
        {
            ZipOutputStream zipStream = null;
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                zipStream = new ZipOutputStream(memoryStream);
                zipStream.UseZip64 = this.UseZip64;
                PopulateZipOutputStream(zipStream, string.Empty);

                // The memory stream is not owned, so closing writes the zip trailer while the
                // returned stream stays open and readable.
                zipStream.IsStreamOwner = false;
                zipStream.Close();

                // The caller receives the stream rewound to the start of the archive.
                memoryStream.Position = 0;

                return memoryStream;
            }
            catch (Exception ex)
            {
                throw new ConservazioneException("SaveMemoryStream:" + ex.Message);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Debug("SaveMemoryStream: Fine SaveFile");

                if (zipStream != null)
                {
                    zipStream.IsStreamOwner = true;
                    zipStream.Close();
                    zipStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Salva l'oggetto ZipUtil comprimendo tutte le componenti inserite su un byte array senza salvare il file fisicamente
        /// </summary>
        /// <returns></returns>
        public byte[] SaveByteArray()
        {
            ZipOutputStream zipStream = null;
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                zipStream = new ZipOutputStream(memoryStream);
                zipStream.UseZip64 = this.UseZip64;
                PopulateZipOutputStream(zipStream, string.Empty);

                // Closing without ownership completes the central directory before the buffer is
                // copied out. ToArray is independent of Position.
                zipStream.IsStreamOwner = false;
                zipStream.Close();

                memoryStream.Position = 0;

                return memoryStream.ToArray();
            }
            catch (Exception ex)
            {
                throw new ConservazioneException("SaveByteArray:" + ex.Message);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Debug("SaveByteArray: Fine SaveByteArray");

                if (zipStream != null)
                {
                    zipStream.IsStreamOwner = true;
                    zipStream.Close();
                    zipStream.Dispose();
                }
            }
        }
        #endregion

        #region Find
        /// <summary>
        /// Verifica se un file con una data entryName è presente nella lista dei file
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public bool ContainsEntryName(string entryName)
        {
            return this.FindByEntryName(entryName).Count > 0;
        }

        /// <summary>
        /// Cerca un file con una data entryName è nella lista dei file. Normalmente dovrebbe essere solo uno, 
        /// ma nel caso di duplicati anche più di uno
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public List<ZipInput> FindByEntryName(string entryName)
        {
            // An empty or null name always yields no matches, even if an input has an empty entry
            // name.
            if (string.IsNullOrEmpty(entryName))
                return new List<ZipInput>();

            if (this.Sources == null)
                return new List<ZipInput>();

            return this.Sources.Where(z => z.EntryName == entryName).ToList();
        }

        /// <summary>
        /// Verifica se un file è presente con un dato path di input
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public bool ContainsPathFile(string pathFile)
        {
            return this.FindByPathFile(pathFile).Count > 0;
        }

        /// <summary>
        /// Cerca un file con un dato path di input. Normalmente dovrebbe essere solo uno, 
        /// ma nel caso di duplicati anche più di uno
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public List<ZipInput> FindByPathFile(string pathFile)
        {
            if (string.IsNullOrEmpty(pathFile))
                return new List<ZipInput>();

            if (this.Sources == null)
                return new List<ZipInput>();

            return this.Sources.Where(z => z.PathFile == pathFile).ToList();
        }
        #endregion

        #region Unzip/Extract
        /// <summary>
        /// Estrae un file zip, passato come path di input, e lo salva nella cartella di output passata come parametro
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="outFolder"></param>
        /// <returns>Viene ritornato la lista dei file estratti (filtrata), come path relativi</returns>
        public List<string> UnzipToFolder(string pathFile, string outFolder)
        {
            ZipFile zf = null;
            try
            {
                List<string> listOut;
                using (FileStream fileStreamIn = File.OpenRead(pathFile))
                {
                    zf = new ZipFile(fileStreamIn);
                    listOut = UnzipToFolder(zf, outFolder);
                }
                return listOut;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("UnzipToFolder: Estrazione file zip nella cartella: " + outFolder, ex);

                throw;
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close();
                }
            }
        }

        /// <summary>
        /// Estrae un file zip passato come byte array e lo salva nella cartella di output passata come parametro
        /// </summary>
        /// <param name="byteStream"></param>
        /// <param name="outFolder"></param>
        /// <returns>Viene ritornato la lista dei file estratti (filtrata), come path relativi</returns>
        public List<string> UnzipToFolder(byte[] byteStream, string outFolder)
        {
            try
            {
                MemoryStream ms = new MemoryStream(byteStream);
                ms.Position = 0;
                return this.UnzipToFolder(ms, outFolder);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("UnzipToFolder: Estrazione file zip nella cartella: " + outFolder, ex);

                throw;
            }
        }

        /// <summary>
        /// Estrae un file zip passato come path di input e ritorna la lista dei file estratti filtrata come Dictionary. 
        /// La key del dictionatry è il path del file nello zip, e il value è l'array di byte del file
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public Dictionary<string, byte[]> UnzipToFilesByteArray(string pathFile)
        {
            try
            {
                Dictionary<string, byte[]> dicOut = new Dictionary<string, byte[]>();
                using (FileStream fileStreamIn = File.OpenRead(pathFile))
                {
                    dicOut = this.UnzipToFilesByteArray(fileStreamIn);
                }
                return dicOut;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("UnzipToFilesByteArray: Estrazione file zip nell'array di byte", ex);

                throw;
            }
        }

        /// <summary>
        /// Estrae un file zip passato come stream in input e ritorna la lista dei file estratti filtrata come Dictionary. 
        /// La key del dictionatry è il path del file nello zip, e il value è l'array di byte del file
        /// </summary>
        /// <param name="zipStream"></param>
        /// <returns></returns>
        public Dictionary<string, byte[]> UnzipToFilesByteArray(Stream zipStream)
        {
            try
            {
                Dictionary<string, byte[]> dicOut = new Dictionary<string, byte[]>();
                ZipInputStream zipInputStream = new ZipInputStream(zipStream);

                var zipEntry = zipInputStream.GetNextEntry();
                while (zipEntry != null)
                {
                    string pathEntry = zipEntry.Name;

                    // A directory entry is skipped. The dictionary key is the raw entry name, so a
                    // repeated name in the archive makes Add throw.
                    byte[] buffer = new byte[4096];
                    if (zipEntry.IsFile)
                    {
                        using (MemoryStream memoryStreamOut = new MemoryStream())
                        {
                            StreamUtils.Copy(zipInputStream, memoryStreamOut, buffer);
                            memoryStreamOut.Position = 0;
                            dicOut.Add(pathEntry, memoryStreamOut.ToArray());
                        }
                    }
                    zipEntry = zipInputStream.GetNextEntry();
                }
                return dicOut;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("UnzipToFilesByteArray: Estrazione file zip nell'array di byte", ex);

                throw;
            }
        }

        public static byte[] ExtractFileToByteArray(string pathFileZip, string entryName)
        {
            try
            {
                using (FileStream fileStreamIn = new FileStream(pathFileZip, FileMode.Open, FileAccess.Read))
                {
                    using (ZipFile zf = new ZipFile(fileStreamIn))
                    {
                        // The lookup is by exact entry name as stored in the zip, including any
                        // folder part written with "/".
                        ZipEntry zi = zf.GetEntry(entryName);
                        if (zi == null)
                        {
                            throw new Exception("Entry NON esistente nel file Zip: " + entryName);
                        }

                        using (Stream stream = zf.GetInputStream(zi))
                        {
                            byte[] buffer = new byte[4096];
                            using (MemoryStream ms = new MemoryStream())
                            {
                                StreamUtils.Copy(stream, ms, buffer);
                                return ms.ToArray();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("ExtractFileToByteArray:", ex);

                throw;
            }
        }

        public static void ExtractFile(string pathFileZip, string entryName, string pathFileOutput)
        {
            try
            {
                using (FileStream fileStreamIn = new FileStream(pathFileZip, FileMode.Open, FileAccess.Read))
                {
                    using (ZipFile zf = new ZipFile(fileStreamIn))
                    {
                        ZipEntry zi = zf.GetEntry(entryName);
                        if (zi == null)
                        {
                            throw new Exception("Entry NON esistente nel file Zip: " + entryName);
                        }

                        using (Stream stream = zf.GetInputStream(zi))
                        {
                            byte[] buffer = new byte[4096];
                            using (FileStream fileStreamOut = File.Create(pathFileOutput))
                            {
                                StreamUtils.Copy(stream, fileStreamOut, buffer);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("ExtractFile:", ex);

                throw;
            }
        }
        #endregion

        #region Utility
        public static List<ZipFileInfo> ListFilesInZipFolder(string pathFileZip, List<string> listSearchPattern)
        {
            try
            {
                List<ZipFileInfo> files = new List<ZipFileInfo>();

                List<Regex> listRegExp = new List<Regex>();
                if (listSearchPattern != null)
                {
                    // Blank patterns and repeats are dropped. If none remain, the regex list is
                    // empty and every file is listed.
                    listSearchPattern = listSearchPattern.Where(l => !string.IsNullOrWhiteSpace(l)).Distinct().ToList();
                    listRegExp = listSearchPattern.Select(l => UtilClient.WildcardToRegexp(l, true)).ToList();
                }

                using (FileStream fileStreamIn = new FileStream(pathFileZip, FileMode.Open, FileAccess.Read))
                {
                    using (ZipFile zipFile = new ZipFile(fileStreamIn))
                    {
                        foreach (ZipEntry ze in zipFile)
                        {
                            if (!ze.IsDirectory)
                            {
                                string cleanEntryName = ZipEntry.CleanName(ze.Name);
                                bool add = true;
                                if (listRegExp != null && listRegExp.Count > 0)
                                {
                                    // Patterns are matched against the file name only, never
                                    // against the folder part of the entry.
                                    add = listRegExp.Any(r => r.Match(Path.GetFileName(cleanEntryName)).Success);
                                }
                                if (add)
                                {
                                    ZipFileInfo zipFileInfo = new ZipFileInfo();
                                    zipFileInfo.FileName = Path.GetFileName(cleanEntryName);
                                    zipFileInfo.EntryName = ze.Name;
                                    // Size comes from the zip entry and is the uncompressed
                                    // length.
                                    zipFileInfo.FileLength = ze.Size;

                                    string[] folders = cleanEntryName.Split('/');
                                    zipFileInfo.FolderName = string.Empty;
                                    if (folders.Length > 1)
                                    {
                                        // FolderName is only the immediate parent folder. For
                                        // example, "a/b/c.txt" gives "b", while a root entry gives
                                        // an empty string.
                                        zipFileInfo.FolderName = folders[folders.Length - 2];
                                    }

                                    files.Add(zipFileInfo);
                                }
                            }
                        }
                    }
                }
                //Tolgo i duplicati
                files = files.Distinct().ToList();
                return files;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("ListFilesInZipFolder:", ex);

                throw;
            }
        }
        #endregion

        #region Private Methods
        private void PopulateZipOutputStream(ZipOutputStream zipStream, string pathFileZip)
        {
            if (log.IsDebugEnabled)
                log.Debug(string.Format("PopulateZipOutputStream: SetLevel [{0}]", this.Level));

            // SharpZipLib levels run from 0 to MAX_LEVEL_COMPRESSION. The property default of 0 is
            // the lowest level.
            zipStream.SetLevel(this.Level);

            // The password is applied only when it is non-empty, so an empty string produces an
            // unencrypted archive.
            if (!string.IsNullOrEmpty(this.Password))
            {
                if (log.IsDebugEnabled)
                    log.Debug("PopulateZipOutputStream: Imposto password per la compressione");
                zipStream.Password = this.Password;
            }

            if (this.IgnoreDuplicatesEntries)
            {
                // Keeps the first input for each entry name and drops later ones. The comparison
                // is by entry name only, not by source path or stream. Sources is replaced by the
                // filtered list, so the filtering lasts after saving.
                this.Sources = this.Sources.Distinct(new ZipInputComparer()).ToList();
            }

            foreach (ZipInput zipInput in this.Sources)
            {
                string pathFile = zipInput.PathFile;
                string entryName = zipInput.EntryName;

                // Skips an input whose source path is the archive being written, so a folder that
                // contains the target zip does not add the zip to itself. Both paths are compared in
                // full form. For in-memory saves the path is empty, and stream inputs have a null
                // path, so neither is skipped.
                if (pathFile != null && Path.GetFullPath(pathFile) == pathFileZip)
                {
                    continue;
                }
                ZipEntry nextFileEntry = new ZipEntry(entryName);
                // Every entry is stamped with the time of saving, not the source file's
                // modification time.
                nextFileEntry.DateTime = DateTime.Now;

                if (log.IsDebugEnabled)
                    log.Debug("PopulateZipOutputStream: Inserisco ZipEntry nello zip: " + entryName);

                zipStream.PutNextEntry(nextFileEntry);

                if (zipInput.Stream != null)
                {
                    byte[] buf = new byte[4096];
                    // Stream inputs are copied from their current position and are neither rewound
                    // nor closed here, so saving twice from the same stream needs the caller to
                    // reset it.
                    StreamUtils.Copy(zipInput.Stream, zipStream, buf);
                }
                else
                {
                    byte[] buf = new byte[4096];
                    using (FileStream fs = File.OpenRead(pathFile))
                    {
                        StreamUtils.Copy(fs, zipStream, buf);
                    }
                }

                zipStream.CloseEntry();
            }
        }

        private List<ZipInput> FolderToFiles(string pathFolder, List<string> filterExt)
        {
            return this.FolderToFiles(pathFolder, filterExt, false, string.Empty);
        }

        private List<ZipInput> FolderToFiles(string pathFolder, List<string> filterExt, bool onlyRootFiles, string entryFolderName)
        {
            List<ZipInput> listFile = new List<ZipInput>();
            GetFolderFiles(pathFolder, string.Empty, onlyRootFiles, entryFolderName, listFile, filterExt);

            return listFile;
        }

        private void GetFolderFiles(string pathRootFolder, string pathRelativeSubFolder, bool onlyRootFiles, string entryFolderName, List<ZipInput> filesList, List<string> filterExt)
        {
            // A null folder name is treated like an empty one, which places files at the archive
            // root.
            if (entryFolderName == null)
            {
                entryFolderName = string.Empty;
            }

            DirectoryInfo dir = null;
            if (string.IsNullOrEmpty(pathRelativeSubFolder))
            {
                dir = new DirectoryInfo(pathRootFolder);
            }
            else
            {
                if (!pathRelativeSubFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    pathRelativeSubFolder += Path.DirectorySeparatorChar.ToString();
                }
                dir = new DirectoryInfo(pathRootFolder + Path.DirectorySeparatorChar.ToString() + pathRelativeSubFolder);
            }

            if (filterExt != null)
            {
                // Extensions are compared in lower case against FileInfo.Extension, which includes
                // the dot, so the filter needs values such as ".xml". A null filter accepts every
                // file, but an empty list accepts none.
                filterExt = filterExt.Select(t => t.ToLower()).Distinct().ToList();
            }

            foreach (FileInfo file in dir.GetFiles())
            {
                if (filterExt == null || filterExt.Contains(file.Extension.ToLower()))
                {
                    string pathFileEntry;

                    if (string.IsNullOrEmpty(entryFolderName))
                        pathFileEntry = file.Name;
                    else
                        pathFileEntry = entryFolderName + "/" + file.Name;

                    filesList.Add(new ZipInput(file.FullName, pathFileEntry));
                }
            }
            // With onlyRootFiles set, the recursion stops after the first folder level, so no
            // subfolder is visited.
            if (onlyRootFiles)
            {
                return;
            }

            DirectoryInfo[] subDirs = dir.GetDirectories();

            //Aggiunte per ciclare anche sotto cartelle
            foreach (DirectoryInfo subDir in subDirs)
            {
                string newPathRelativeSubFolder;
                if (string.IsNullOrEmpty(pathRelativeSubFolder))
                {
                    // The relative disk path grows with the platform separator while the entry
                    // prefix grows with "/". For example, the subfolder "b" inside "a" gives
                    // "a\b\" on disk and "a/b" in the zip.
                    newPathRelativeSubFolder = subDir.Name + Path.DirectorySeparatorChar.ToString();
                }
                else
                {
                    newPathRelativeSubFolder = pathRelativeSubFolder + subDir.Name + Path.DirectorySeparatorChar.ToString();
                }

                string newEntryFolderName;
                if (string.IsNullOrEmpty(entryFolderName))
                    newEntryFolderName = subDir.Name;
                else
                    newEntryFolderName = entryFolderName + "/" + subDir.Name;

                this.GetFolderFiles(pathRootFolder, newPathRelativeSubFolder, onlyRootFiles, newEntryFolderName, filesList, filterExt);
            }
        }

        private static string GetEntryOutputPath(string outFolder, string pathEntry)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? "." : outFolder);
            // The prefix ends with the separator so that a sibling such as "C:\out2" does not pass
            // the check for "C:\out".
            string basePrefix = baseFolder.EndsWith(separator) ? baseFolder : baseFolder + separator;
            string newFileName = Path.GetFullPath(Path.Combine(baseFolder, pathEntry));

            // The comparison ignores case. The second condition accepts an entry that resolves to
            // the base folder itself.
            if (!newFileName.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(newFileName, baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Entry fuori dalla cartella di destinazione: " + pathEntry);
            }
            return newFileName;
        }

        private List<string> UnzipToFolder(Stream zipStream, string outFolder)
        {
            List<string> listOut = new List<string>();
            ZipInputStream zipInputStream = new ZipInputStream(zipStream);
            var zipEntry = zipInputStream.GetNextEntry();

            while (zipEntry != null)
            {
                String pathEntry = zipEntry.Name;

                byte[] buffer = new byte[4096];     // 4K is optimum

                // The path is checked before any directory or file is created, so an entry that
                // falls outside the folder stops the extraction before anything is written for it.
                string newFileName = GetEntryOutputPath(outFolder, pathEntry);

                string folderName = Path.GetDirectoryName(newFileName);
                // Directories are created for every entry, including directory entries, so empty
                // folders stored in the archive are also recreated.
                if (folderName.Length > 0)
                {
                    Directory.CreateDirectory(folderName);
                }
                if (zipEntry.IsFile)
                {
                    // The list holds the entry names as stored in the zip, not the resolved disk
                    // paths. It is sorted before returning, so it does not follow archive order.
                    listOut.Add(pathEntry);

                    // Create a new Stream to write the unzipped file
                    using (FileStream streamWriter = File.Create(newFileName))
                    {
                        StreamUtils.Copy(zipInputStream, streamWriter, buffer);
                    }
                }
                zipEntry = zipInputStream.GetNextEntry();
            }
            listOut.Sort();
            return listOut;
        }

        private List<string> UnzipToFolder(ZipFile zf, string outFolder)
        {
            try
            {
                List<string> listOut = new List<string>();
                foreach (ZipEntry zipEntry in zf)
                {
                    String pathEntry = zipEntry.Name;

                    byte[] buffer = new byte[4096];
                    var zipStream = zf.GetInputStream(zipEntry);

                    // Uses the same containment check as the stream-based extraction.
                    string newFileName = GetEntryOutputPath(outFolder, pathEntry);

                    string folderName = Path.GetDirectoryName(newFileName);
                    if (folderName.Length > 0)
                    {
                        Directory.CreateDirectory(folderName);
                    }
                    if (zipEntry.IsFile)
                    {
                        listOut.Add(pathEntry);

                        // Create a new Stream to write the unzipped file
                        using (FileStream streamWriter = File.Create(newFileName))
                        {
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }
                    }
                }
                listOut.Sort();
                return listOut;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("UnzipToFolder: Estrazione file zip nella cartella: " + outFolder, ex);

                throw;
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Two inputs are equal when their entry names match exactly and case-sensitively. Null
        /// entry names hash to 0.
        /// </summary>
        private class ZipInputComparer : IEqualityComparer<ZipInput>
        {
            public bool Equals(ZipInput x, ZipInput y)
            {
                if (x == null && y == null)
                    return true;
                else if (x != null && y != null && x.EntryName == y.EntryName)
                    return true;
                return false;
            }

            public int GetHashCode(ZipInput z)
            {
                if(z != null && z.EntryName != null)
                    return z.EntryName.GetHashCode();

                return 0;
            }
        }
    }
}

/*
 * Static helpers used across the program: SHA-256 hex digests of files, streams and byte arrays;
 * XSD validation of an XDocument; temp folder creation, recursive and age-based deletion, and
 * level-filtered file search; conversions between dates, time spans, booleans, base64, lists,
 * enums and tax-number strings; stream copying; zip extraction and creation through ZipUtil; and
 * TripleDES encryption to hex. The XSD overloads narrow step by step to a single one that collects
 * every validation event. The class keeps no instance state. Its only shared members are the
 * log4net logger and the wildcard character set that WildcardToRegexp reads. Most overload
 * families delegate to one full overload, so that overload decides what happens on null or empty
 * input. The folder and zip helpers log failures and rethrow them, except where a flag asks for a
 * boolean result instead.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Globalization;

namespace GarroVik
{
    /// <summary>
    /// All members are static and used without an instance; the nested XmlValidationResult is the
    /// only type defined here.
    /// </summary>
    public class UtilClient
    {

        /// <summary>
        /// One logger serves the whole class; every logging call first checks the matching
        /// Is...Enabled flag, so message strings are built only when that level is active.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(UtilClient));

        #region Valori/oggetti statici

        /// <summary>
        /// Caratteri filesystemwildcards
        /// </summary>
        private static readonly Char[] fileSystemWildcards = { '*', '?', '.' };

        #endregion

        #region Calcolo Hash

        /// <summary>
        /// Ritorna l'hash del file in formato esadecimale stringa
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public static string ComputeHash(string pathFile, string type)
        {
            // Declared outside the try so the finally block can close it when hashing fails; it
            // stays null if the file cannot be opened, which the null check covers.
            FileStream stream = null;

            try
            {
                FileInfo file = new FileInfo(pathFile);
                // Opened for reading only; a missing path makes FileMode.Open throw
                // FileNotFoundException, which reaches the caller through the rethrow.
                stream = file.Open(FileMode.Open, FileAccess.Read);
                // The stream overload hashes only from the current position, so the position is
                // set to 0 to make sure the whole file is hashed.
                stream.Position = 0;

                // The digest string is complete before the finally block closes the stream.
                return ComputeHash(stream, type);
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if(stream != null)
                    stream.Close();
            }
        }


        /// <summary>
        /// Ritorna l'hash dello stream in formato esadecimale stringa
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string ComputeHash(Stream stream, string type)
        {
            // Stays null for any type other than the exact, case-sensitive text SHA-256, and
            // ByteArrayToString then returns null instead of throwing.
            byte[] data = null;

            if (type == "SHA-256")
            {
                // Reads from the stream's current position to its end; the stream is neither
                // rewound nor closed here, so the caller keeps ownership of it.
                data = SHA256.Create().ComputeHash(stream);
            }
            return (ByteArrayToString(data));
        }

        /// <summary>
        /// Ritorna l'hash dell'array in formato esadecimale stringa
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ComputeHash(byte[] array, string type)
        {
            // Same rules as the stream overload: only SHA-256 is recognised and anything else
            // returns null; a null array makes ComputeHash throw ArgumentNullException.
            byte[] data = null;

            if (type == "SHA-256")
            {
                data = SHA256.Create().ComputeHash(array);
            }
            return (ByteArrayToString(data));
        }



        /// <summary>
        /// Ritorna l'hash array in formato esadecimale stringa
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        private static string ByteArrayToString(byte[] array)
        {
            // Null input gives null, which is how an unrecognised hash type reaches callers of the
            // ComputeHash overloads.
            if (array == null)
                return null;

            // stampo il codice esadecimale hash
            var str = new StringBuilder();
            // Each byte becomes exactly two uppercase hex digits, so a 32-byte SHA-256 digest
            // gives 64 characters; 0x0A appends 0A and 0xFF appends FF.
            for (Int64 i = 0; i < array.Length; i++)
            {
                // 2 cifre significative
                str.AppendFormat("{0:X2}", array[i]); 
            }

            return str.ToString();
        }

        #endregion

        #region Validazione XML con XSD

        /// <summary>
        /// Effettua la validazione dell'XML, specificando il nome del file di loading dello schema XSD
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pathFileXsd"></param>
        /// <param name="warnings"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static bool ValidateXmlWithXsd(XDocument doc, string pathFileXsd, out List<string> warnings, out List<string> errors)
        {
            // An empty target namespace is passed on to the XmlSchemaSet.Add call in the next
            // overload.
            return ValidateXmlWithXsd(doc, pathFileXsd, string.Empty, out warnings, out errors);
        }

        /// <summary>
        /// Effettua la validazione dell'XML, specificando il nome del file di loading dello schema XSD e il namespace di target dell'XSD
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pathFileXsd"></param>
        /// <param name="targetNameSpace"></param>
        /// <param name="warnings"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static bool ValidateXmlWithXsd(XDocument doc, string pathFileXsd, string targetNameSpace, out List<string> warnings, out List<string> errors)
        {
            // recupero il contenuto del file xsd
            var content = File.ReadAllText(pathFileXsd);

            // l'unica soluzione funzionante è stata questa, senza usare converter di vario genere
            var readerSettings = new XmlReaderSettings();

            // The XSD is read whole and parsed through an XmlReader over a StringReader with
            // default reader settings; a missing file throws from File.ReadAllText before any
            // validation starts.
            var schemas = new System.Xml.Schema.XmlSchemaSet();
            // A malformed schema throws an XmlSchemaException here, before the document is
            // touched.
            schemas.Add(targetNameSpace, XmlReader.Create(new StringReader(content), readerSettings));

            // Each call builds a new schema set, so the XSD file is read and parsed again on every
            // validation; code that validates many documents can build one XmlSchemaSet and call
            // the next overload directly.
            return ValidateXmlWithXsd(doc, schemas, out warnings, out errors);
        }


        /// <summary>
        /// Effettua la validazione dell'XML passando la collezione degli Schemi XSD 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="schemas"></param>
        /// <param name="warnings"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static bool ValidateXmlWithXsd(XDocument doc, XmlSchemaSet schemas, out List<string> warnings, out List<string> errors)
        {
            List<XmlValidationResult> results;
            // Delegates the actual validation, then splits the collected events into two message
            // lists.
            bool result = ValidateXmlWithXsd(doc, schemas, out results);

            // Both lists are always created, so callers get empty lists rather than null when the
            // document is valid.
            warnings = new List<string>();
            errors = new List<string>();

            if (results != null && results.Count > 0)
            {
                // Severity divides the events, so every message goes into exactly one list; a
                // warning on its own has already made result false in the core overload.
                warnings.AddRange(results.Where(r => r.Severity == XmlSeverityType.Warning).Select(r => r.Message));
                errors.AddRange(results.Where(r => r.Severity == XmlSeverityType.Error).Select(r => r.Message));
            }

            return result;
        }

        /// <summary>
        /// Effettua la validazione dell'XML passando la collezione degli Schemi XSD 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="schemas"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public static bool ValidateXmlWithXsd(XDocument doc, XmlSchemaSet schemas, out List<XmlValidationResult> results)
        {
            // The lambda below captures this list and the valid flag, so both are updated from
            // inside Validate.
            var validationResults = new List<XmlValidationResult>();

            bool valid = true;
            // Passing a handler stops Validate from throwing on the first problem: every error and
            // warning goes to the lambda and validation continues to the end of the document. The
            // final true asks Validate to populate the post-schema-validation infoset, so the
            // XDocument passed in gets schema information added to it.
            doc.Validate(schemas, (sender, e) =>
            {
                validationResults.Add(new XmlValidationResult(e, sender));
                // Any event, warnings included, marks the document invalid, so true means that no
                // event was raised at all.
                valid = false;
            }, true);

            results = validationResults;

            return valid;
        }

        /// <summary>
        /// Classe relativa al caso di errore di validazione xml/xsd
        /// </summary>
        public class XmlValidationResult
        {
            /// <summary>
            /// Tipo di errore di validazione ritornato dal parser XML
            /// </summary>
            public XmlSeverityType Severity { get; set; }

            /// <summary>
            /// Messaggio dell'errore ritornato dal parser XML
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// Eccezione gestita che si è verificata
            /// </summary>
            public Exception Exception { get; set; }

            /// <summary>
            /// Oggetto che ha causato l'errore
            /// </summary>
            public object Sender { get; set; }

            /// <summary>
            /// Costruttore vuoto
            /// </summary>
            public XmlValidationResult()
            { }

            /// <summary>
            /// Costruttore
            /// </summary>
            /// <param name="args"></param>
            /// <param name="sender"></param>
            public XmlValidationResult(ValidationEventArgs args, object sender)
            {
                // Copies the event arguments field by field so the result can be kept after the
                // handler returns; sender is stored as given.
                Severity = args.Severity;
                Message = args.Message;
                Exception = args.Exception;
                Sender = sender;
            }
        }

        #endregion

        #region Gestione cartelle/files estratti

        /// <summary>
        /// Restituisce una cartella temporanea per la scrittura del file
        /// </summary>
        /// <returns></returns>
        public static string GetNewFolderTemp(string pathRootFolder)
        {
            // A null suffix gives folder names made only of the timestamp and a GUID.
            return GetNewFolderTemp(pathRootFolder, null);
        }

        /// <summary>
        /// Restituisce una cartella temporanea per la scrittura del file
        /// </summary>
        /// <returns></returns>
        public static string GetNewFolderTemp(string pathRootFolder, string randomValue)
        {
            // Checked before anything touches the disk, so a null or empty root never creates a
            // folder.
            if (String.IsNullOrEmpty(pathRootFolder))
                throw new Exception("Percorso cartella temporanea NON specificato");

            // ... creo cartella di root
            if (!Directory.Exists(pathRootFolder))
                Directory.CreateDirectory(pathRootFolder);


            string pathTemp = string.Empty;
            // The loop ends only when this call has itself created a folder that did not exist
            // before.
            bool trovato = false;

            // cerca una cartella temp libera
            do
            {
                // Invariant culture keeps the timestamp digits the same whatever the current
                // culture; with milliseconds plus a new GUID a repeated name is practically
                // impossible, so the loop normally runs once.
                String folderDate = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", System.Globalization.CultureInfo.InvariantCulture);
                String folderRandom;

                if (String.IsNullOrEmpty(randomValue))
                {
                    folderRandom = folderDate + "_" + Guid.NewGuid().ToString();
                }
                else
                {
                    // The optional suffix comes after the GUID, so an alphabetical listing of
                    // these folders is ordered by timestamp first.
                    folderRandom = folderDate + "_" + Guid.NewGuid().ToString() + "_" + randomValue;
                }

                // Path.Combine puts the new folder directly under the root, which was created
                // above if it was missing.
                pathTemp = Path.Combine(pathRootFolder, folderRandom);
                if (!Directory.Exists(pathTemp))
                {
                    Directory.CreateDirectory(pathTemp);

                    trovato = true;
                }

            } while (trovato == false);


            // The returned path names an existing folder that this call created and that is empty.
            return pathTemp;
        }

        /// <summary>
        /// Ritorna se il file è in uso
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static Boolean IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                // Read-write access with FileShare.None succeeds only if no other handle is open
                // on the file, even one from this process, and the handle is closed at once in
                // finally. A read-only file or denied access raises UnauthorizedAccessException,
                // which is not an IOException and so reaches the caller.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }


        /// <summary>
        /// Elimina la cartella ricorsivamente
        /// con l'eventuale eliminazione di tutti i files/cartelle presenti al suo interno generando l'eventuale eccezione
        /// </summary>
        /// <param name="pathFolder"></param>
        public static void DeleteFolder(string pathFolder)
        {
            // Throws on failure; the two-argument overload with false returns a boolean instead.
            DeleteFolder(pathFolder, true);
        }


        /// <summary>
        /// Elimina la cartella ricorsivamente e torna true se è andato tutto bene
        /// </summary>
        /// <param name="pathFolder"></param>
        /// <param name="generateEx"></param>
        public static bool DeleteFolder(string pathFolder, bool generateEx)
        {
            try
            {
                bool returnValue = true;

                // Blank and missing paths return false without throwing, even when generateEx is
                // true.
                if (string.IsNullOrWhiteSpace(pathFolder))
                {
                    returnValue = false;
                    return returnValue;
                }

                if (!Directory.Exists(pathFolder))
                {
                    returnValue = false;
                    return returnValue;
                }


                DirectoryInfo di = new DirectoryInfo(pathFolder);

                // A directory's attributes always include the Directory flag, so this reset always
                // runs and clears flags such as ReadOnly before deletion.
                if (di.Attributes != FileAttributes.Normal)
                {
                    di.Attributes = FileAttributes.Normal;
                }

                FileInfo[] files = di.GetFiles();
                if (files.Length > 0)
                {
                    foreach (FileInfo fi in files)
                    {
                        // FileInfo.Delete fails on a read-only file, so its attributes are reset
                        // to Normal first.
                        if (fi.Attributes != FileAttributes.Normal)
                        {
                            fi.Attributes = FileAttributes.Normal;
                        }

                        if (fi.Exists)
                        {
                            fi.Delete();
                        }
                    }
                }



                // Subfolders go through this same method, so files deep in the tree also get their
                // attributes reset. When generateEx is false, a subfolder that cannot be removed
                // sets the result to false and the loop moves on to the others.
                string[] directories = Directory.GetDirectories(pathFolder);
                if (directories.Length > 0)
                {
                    foreach (string dir in directories)
                    {
                        // chiamata ricorsiva
                        if (!DeleteFolder(dir, generateEx))
                        {
                            returnValue = false;
                        }
                    }
                }

                // Removes what is left, normally just the now-empty folder. If an entry could not
                // be deleted above, Directory.Delete throws here and the catch decides between
                // rethrowing and returning false.
                if (Directory.Exists(pathFolder))
                {
                    Directory.Delete(pathFolder, true);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                // With generateEx true, each recursion level catches, logs and rethrows on the way
                // out, so one failure deep in the tree is logged once for every enclosing folder.
                if (log.IsErrorEnabled)
                {
                    log.Error("DeleteFolder: Eliminazione directory: [" + pathFolder + "]", ex);
                }

                if (generateEx)
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Under pathFolder and all its subfolders, deletes the files last written at least
        /// numGiorni days before now, then removes every folder left empty, pathFolder itself
        /// included. A null, empty or missing path does nothing. Any failure is logged with the
        /// path and rethrown, which stops the sweep at that point.
        /// </summary>
        public static void DeleteFilesFolderOld(string pathFolder, int numGiorni)
        {
            try
            {
                if (String.IsNullOrEmpty(pathFolder))
                    return;

                DirectoryInfo di = new DirectoryInfo(pathFolder);
                if (!di.Exists)
                    return;

                // Age is DateTime.Now minus LastWriteTime in fractional days. With numGiorni 7, a
                // file written 8 days ago (8.0 >= 7) is deleted and one written 6.5 days ago is
                // kept. A value of 0 or less deletes every file. ToList takes a snapshot before
                // any file is deleted.
                FileInfo[] files = di.GetFiles();

                // files più vecchi del numero di giorni specificato
                foreach (FileInfo f in files.Where(f => (DateTime.Now - f.LastWriteTime).TotalDays >= numGiorni).ToList())
                {
                    // Read-only files are reset to Normal so that Delete does not fail on them.
                    if (f.Attributes != FileAttributes.Normal)
                    {
                        f.Attributes = FileAttributes.Normal;
                    }

                    if (f.Exists)
                    {
                        f.Delete();
                    }
                }

                string[] directories = Directory.GetDirectories(pathFolder);
                foreach (string dir in directories)
                {
                    // Subfolders are swept first, so a subfolder the recursion empties is removed
                    // there and no longer counts in the emptiness check below.
                    DeleteFilesFolderOld(dir, numGiorni);
                }


                // A folder is removed only when nothing at all remains in it, so newer files or
                // subfolders keep it; this applies to the folder the caller passed in as well.
                if (Directory.GetFileSystemEntries(pathFolder).Length == 0)
                {
                    DirectoryInfo lsDir = new DirectoryInfo(pathFolder);

                    if (lsDir.Attributes != FileAttributes.Normal)
                    {
                        lsDir.Attributes = FileAttributes.Normal;
                    }

                    lsDir.Delete(true);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("DeleteFilesFolderOld:  Eliminazione cartelle e files più vecchi del numero di giorni specificato presenti in: [" + pathFolder + "]", ex);
                }

                // propagazione in alto
                throw ex;
            }
        }

        #endregion

        #region Gestione files zip

        /// <summary>
        /// Restituisce i files presenti nella cartella specificata
        /// ed eventualmente filtrati secondo livello cartelle, nome cartella, criterio di ricerca per estensione/nome file
        /// </summary>
        /// <returns></returns>
        public static List<string> GetFilesFromFolderLevel(string pathRootFolder, string folderName, string searchPattern, int? numMinLevel, int? numMaxLevel)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("GetFilesInFolder: Inizio recupero files. Percorso cartella principale: " + pathRootFolder + ". " + (String.IsNullOrEmpty(folderName) ? "Tutte le cartelle" : folderName) + ". Criteri di ricerca: " + (String.IsNullOrEmpty(searchPattern) ? "Tutti i files" : searchPattern));
            }

            var listFiles = new List<string>();

            // The root counts as level 0. With numMinLevel 1 and numMaxLevel 2, files directly in
            // the root are skipped, those in its children and grandchildren are collected, and
            // folders at level 3 are not entered. A null level removes that bound, and a missing
            // root gives an empty list.
            AddFilesInFolder(pathRootFolder, folderName, searchPattern, 0, numMinLevel, numMaxLevel, listFiles);
            // Distinct drops repeated paths using the default, case-sensitive string comparison.
            listFiles = listFiles.Distinct().ToList<string>();

            if (log.IsDebugEnabled)
            {
                log.DebugFormat("GetFilesInFolder: Fine recupero files: {0} files presenti. Percorso cartella principale: {1}. {2}. Criteri di ricerca: {3}", listFiles.Count, pathRootFolder, String.IsNullOrEmpty(folderName) ? "Tutte le cartelle" : folderName, String.IsNullOrEmpty(searchPattern) ? "Tutti i files" : searchPattern);
            }

            return listFiles;
        }


        /// <summary>
        /// Aggiunge tutti i files secondo struttura cartelle e criterio di ricerca
        /// </summary>
        /// <param name="pathFolder"></param>
        /// <param name="folderName"></param>
        /// <param name="searchPattern"></param>
        /// <param name="currentLevel"></param>
        /// <param name="numMinLevel"></param>
        /// <param name="numMaxLevel"></param>
        /// <param name="elencoFiles"></param>
        private static void AddFilesInFolder(string pathFolder, string folderName, string searchPattern, int currentLevel, int? numMinLevel, int? numMaxLevel, List<string> elencoFiles)
        {
            // A missing folder ends this branch silently, which is why a nonexistent root gives an
            // empty result rather than an exception.
            if (!Directory.Exists(pathFolder))
                return;


            // The maximum is checked before anything else, so a folder past it is skipped together
            // with its whole subtree.
            if (numMaxLevel.HasValue && currentLevel > numMaxLevel.Value)
            {
                if (log.IsWarnEnabled)
                {
                    log.WarnFormat("AddFilesInFolder: Livello MASSIMO raggiunto => Non viene analizzata questa cartella e le sue sottocartelle. Percorso cartella: {0}. Livello corrente: {1}. Livello MASSIMO: {2}", pathFolder, currentLevel, numMaxLevel.Value);
                }

                return;
            }


            // se ho raggiunto il minimo della cartella alla quale devo guardare i files ... 
            if ((!numMinLevel.HasValue) || (currentLevel >= numMinLevel.Value))
            {
                // recupero il files della cartella secondo i criteri specificati
                DirectoryInfo di = new DirectoryInfo(pathFolder);

                // Only the folder's own last name is compared, case-insensitively through ToLower,
                // never the full path; a folder that does not match still has its subfolders
                // scanned below.
                if (String.IsNullOrEmpty(folderName) || di.Name.ToLower() == folderName.ToLower())
                {
                    if (String.IsNullOrEmpty(searchPattern))
                    {
                        // Without a pattern every file in this folder is taken; only this
                        // directory's own files are read here, because depth is handled by the
                        // recursion.
                        string[] files = Directory.GetFiles(pathFolder);

                        if (log.IsDebugEnabled)
                        {
                            log.DebugFormat("AddFilesInFolder: Vengono aggiunti {0} files presenti nella cartella: {1}", files.LongLength, pathFolder);
                        }

                        elencoFiles.AddRange(files);
                    }
                    else
                    {
                        // The pattern uses Directory.GetFiles wildcard syntax, not a regular
                        // expression, and only this folder is searched.
                        string[] files = Directory.GetFiles(pathFolder, searchPattern);

                        if (log.IsDebugEnabled)
                        {
                            log.DebugFormat("AddFilesInFolder: Vengono aggiunti {0} files presenti nella cartella: {1}. Criterio di ricerca: {2}", files.LongLength, pathFolder, searchPattern);
                        }

                        elencoFiles.AddRange(files);
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("AddFilesInFolder: Viene saltata la cartella perchè non soddisfa i criteri. Percorso cartella: " + pathFolder + ". Nome cartella richiesto: " + folderName);
                    }
                }
            }
            else
            {
                if (log.IsWarnEnabled)
                {
                    log.WarnFormat("AddFilesInFolder: Livello MINIMO non ancora raggiunto => Non viene analizzata questa cartella, ma si passa alle sottocartelle. Percorso cartella: {0}. Livello corrente: {1}. Livello MINIMO: {2}", pathFolder, currentLevel, numMinLevel.Value);
                }
            }


            // ciclo le cartelle della cartella
            string[] directories = Directory.GetDirectories(pathFolder);
            // Subfolders are visited one level deeper whether or not this folder passed the name
            // and minimum-level filters, and every result goes into the same list.
            foreach (string dir in directories)
            {
                // richiamo il metodo stesso. Indico la cartella su cui chiamarlo e lo stesso criterio di ricerca.
                AddFilesInFolder(dir, folderName, searchPattern, currentLevel + 1, numMinLevel, numMaxLevel, elencoFiles);
            }
        }

        #endregion


        #region Gestione FileDump

        /// <summary>
        /// Convert file dimension in Byte to human readable file dimension 
        /// </summary>
        /// <param name="fileLengthBytes">File size in Byte</param>
        /// <returns>Human readable format file size. For example "1.4MB" or "512KB"</returns> 
        public static string SizeFileToString(long fileLengthBytes)
        {
            // Takes the first unit whose upper bound 1024^(i+1) is not below the size and divides
            // by 1024^i. So 500 gives 500 bytes, 1536 stops at KB and gives 1.50 KB, and 5000000
            // stops at MB as 4.768... and gives 4.77 MB. Separators come from the current culture.
            string[] sizes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

            for (int i = 0; i < sizes.Length; i++)
            {
                if (fileLengthBytes <= Math.Pow(1024, (i + 1)))
                {
                    return ThreeNonZeroDigits(fileLengthBytes / Math.Pow(1024, i)) + " " + sizes[i];
                }
            }

            return
                ThreeNonZeroDigits(fileLengthBytes / Math.Pow(1024, sizes.Length - 1))
                + " " + sizes[sizes.Length - 1];
        }

        /// <summary>
        /// Show only three significant digit. For example "1.23", "12.3" or "123"
        /// </summary>
        /// <param name="value">Input value</param>
        /// <returns>Value that shows only "three significant digit"</returns>
        private static string ThreeNonZeroDigits(double value)
        {
            // Keeps about three significant digits by choosing the decimals from the magnitude:
            // 512 becomes 512, 12.34 becomes 12.3 and 4.768 becomes 4.77. At 100 and above the
            // value is rounded to a whole number, and a group separator appears once it has four
            // digits, so 1000 gives 1,000.
            if (value >= 100)
            {
                return value.ToString("0,0");
            }
            else if (value >= 10)
            {
                return value.ToString("0.0");
            }
            else
            {
                return value.ToString("0.00");
            }
        }

        #endregion

        #region Wildcard to Regexp

        /// <summary>
        /// Converte una stringa con il carattere jolly (wildcard *) in una regexp
        /// </summary>
        /// <param name="searchPattern">stringa in formato wildcard</param>
        /// <param name="ignoreCase"></param>
        /// <returns>Ritorna una regexp che matcha la stringa.</returns>
        public static Regex WildcardToRegexp(string searchPattern, bool ignoreCase = false)
        {
            // Null or empty patterns give null, not a regex that matches everything, so callers
            // have to check for null.
            if (string.IsNullOrEmpty(searchPattern) == true)
                return null;


            StringBuilder sb = new StringBuilder();
            // Anchored at both ends so the whole input must match, as file name wildcards do.
            sb.Append("^");
            int stringIndex = 0;
            while (stringIndex < searchPattern.Length)
            {
                // Splits the pattern at each wildcard character: the literal text before it is
                // escaped, then the wildcard is translated. For *.txt: the * at 0 adds .*, the dot
                // at 1 adds an escaped dot, and the remaining txt is escaped, giving ^.*\.txt$.
                int wildcardIndex = searchPattern.IndexOfAny(fileSystemWildcards, stringIndex);
                if (wildcardIndex == -1)
                {
                    sb.Append(Regex.Escape(searchPattern.Substring(stringIndex)));
                    break;
                }
                else
                {
                    sb.Append(Regex.Escape(searchPattern.Substring(stringIndex, wildcardIndex - stringIndex)));
                    // The dot is listed among the wildcards only so it comes out as an escaped
                    // literal dot; it never matches an arbitrary character.
                    if (searchPattern[wildcardIndex] == '.')
                        sb.Append("\\.");
                    if (searchPattern[wildcardIndex] == '*')
                        sb.Append(".*");
                    else if (searchPattern[wildcardIndex] == '?')
                        sb.Append('.');
                }

                // Moves past the wildcard just handled; when the pattern ends in a wildcard the
                // index reaches the length and the loop stops.
                stringIndex = wildcardIndex + 1;
            }
            sb.Append("$");


            // Singleline lets . and .* also match newline characters, so ? and * match any
            // character of the input.
            if (ignoreCase == true)
                return (new Regex(sb.ToString(), RegexOptions.Singleline | RegexOptions.IgnoreCase));
            else
                return (new Regex(sb.ToString(), RegexOptions.Singleline));
        }

        #endregion


        #region Formattazione date

        /// <summary>
        /// Converte una data in stringa pervalido nel formato yyyy-MM-ddTHH:mm:ssK
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DateTimeToString(DateTime value)
        {
            // esempio '2012-04-23T18:25:43+02:00'
            return value.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// For a DateTimeOffset the K specifier always writes the stored offset. In the DateTime
        /// overload above, K writes the local offset for Local kind, Z for Utc kind and nothing for
        /// Unspecified, so that output depends on the value's Kind.
        /// </summary>
        public static string DateTimeToString(DateTimeOffset value)
        {
            // esempio '2012-04-23T18:25:43+02:00'
            return value.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts to the given system time zone and formats with the caller's format in the
        /// invariant culture. ConvertTime reads the value's Kind, so the input needs Kind Utc to be
        /// treated as UTC; a Local or Unspecified value is converted from local time instead. An
        /// unknown zone id throws TimeZoneNotFoundException.
        /// </summary>
        public static string DateTimeUtcToLocalString(DateTime valueUtc, string timeZoneId, string formatDate)
        {
            TimeZoneInfo tziRome = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            return TimeZoneInfo.ConvertTime(valueUtc, tziRome).ToString(formatDate, CultureInfo.InvariantCulture); 
        }

        /// <summary>
        /// A DateTimeOffset carries its own offset, so the instant converts exactly whatever its
        /// origin; the zone lookup works the same way.
        /// </summary>
        public static string DateTimeUtcToLocalString(DateTimeOffset valueUtc, string timeZoneId, string formatDate)
        {
            TimeZoneInfo tziRome = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            return TimeZoneInfo.ConvertTime(valueUtc, tziRome).ToString(formatDate, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converte una data in stringa valida per un nome file nel formato yyyyMMdd_HHmmss
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DateTimeToFileName(DateTime value)
        {
            // esempio '20120325_155612'
            return value.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converte una stringa in data
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime StringToUniversalDateTime(string value)
        {
            // Throws FormatException if the text does not follow this layout; an offset in the
            // text is applied, so 18:25:43+02:00 comes back as 16:25:43 with Kind Utc.
            return DateTime.ParseExact(value, "yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture).ToUniversalTime();
        }

        /// <summary>
        /// Converte una stringa in data
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime StringToDateTime(string value)
        {
            // No conversion is asked for here, unlike the universal variant; with default styles,
            // an offset in the text makes ParseExact adjust the value to the machine's local time
            // with Kind Local.
            return DateTime.ParseExact(value, "yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Converte un TimeSpan in una stringa
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string TimeSpanToString(TimeSpan t)
        {
            // Esempio intervallo di schedulazione:  1d 1h 1m 1s
            StringBuilder sb = new StringBuilder();
            // Each part is written only when positive, so zero parts are skipped and a zero span
            // gives an empty string. For example 1 day, 2 hours, 0 minutes and 5 seconds give 1d
            // 2h 5s. Milliseconds are dropped, and a negative span gives empty output because all
            // its components are zero or negative.
            if (t.Days > 0)
            {
                sb.Append(String.Format(" {0}d" , t.Days));
            }

            if (t.Hours > 0)
            {
                sb.Append(String.Format(" {0}h", t.Hours));
            }

            if (t.Minutes > 0)
            {
                sb.Append(String.Format(" {0}m", t.Minutes));
            }

            if (t.Seconds > 0)
            {
                sb.Append(String.Format(" {0}s", t.Seconds));
            }

            // Each part starts with a space, so Trim removes the leading one.
            return (sb.ToString().Trim());
        }


        /// <summary>
        /// Ritorna true se la stringa è formattata correttamente come timespan di validità
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ValidateStringTimeSpan(string value)
        {
            // Null or empty counts as valid and means no interval; the one-argument
            // StringToTimeSpan maps it to zero.
            if (String.IsNullOrEmpty(value))
                return true;

            // formato [([D]d)? [([h]h)? [([m]m)? [([s]s)? 
            var regex = new Regex(@"^(?<Days>\d*d)?\s*(?<Hours>\d*h)?\s*(?<Minutes>\d*m)?\s*(?<Seconds>\d*s)?\s*$");
            // Units must appear in the order d, h, m, s, each at most once, with optional
            // whitespace between them. Digits are optional, so 1d 2h, 30m and a bare h all pass,
            // while 2h 1d, 1x or 1.5h fail.
            if (!regex.IsMatch(value))
            {
                // formato non valido
                return false;
            }

            return true;
        }


        /// <summary>
        /// Converte una stringa in TimeSpan
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan StringToTimeSpan(string value, TimeSpan defaultValue)
        {
            // Whitespace-only text and text in an invalid format both fall back to defaultValue
            // instead of the exception the one-argument overload raises.
            if (String.IsNullOrWhiteSpace(value) || !ValidateStringTimeSpan(value))
                return defaultValue;

            return StringToTimeSpan(value);
        }

        /// <summary>
        /// Converte una stringa in TimeSpan
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan StringToTimeSpan(string value)
        {
            // Invalid text throws; this check runs before the empty check because null and empty
            // already count as valid.
            if (!ValidateStringTimeSpan(value))
            {
                throw new Exception("Intervallo di schedulazione NON valido");
            }


            // Null or empty means no interval and gives a zero span.
            if (string.IsNullOrEmpty(value))
            {
                return new TimeSpan(0, 0, 0, 0);
            }


            int days = 0;
            int hours = 0;
            int minutes = 0;
            int seconds = 0;


            // lista dei nomi dei campi estratti dalla regexp
            var elencoCampi = new List<string>();
            // Group names are lowercased before being compared with these entries, which also
            // filters out the numbered group 0 that GetGroupNames returns.
            elencoCampi.Add("days");
            elencoCampi.Add("hours");
            elencoCampi.Add("minutes");
            elencoCampi.Add("seconds");

            // formato [([D]d)? [([h]h)? [([m]m)? [([s]s)? 
            var regExp = new Regex(@"^(?<Days>\d*d)?\s*(?<Hours>\d*h)?\s*(?<Minutes>\d*m)?\s*(?<Seconds>\d*s)?\s*$");
            // Uses the same pattern as ValidateStringTimeSpan, so the match always succeeds here;
            // a unit that is absent leaves its group with an empty Value.
            var groups = regExp.Match(value).Groups;

            foreach (string groupName in regExp.GetGroupNames())
            {
                if (elencoCampi.Contains(groupName.ToLower()))
                {
                    // Stays 0 for a missing unit; a digit run too long for an int makes
                    // Convert.ToInt32 throw OverflowException.
                    int valSpecificato = 0;
                    string matchValue = groups[groupName].Value;
                    if(!string.IsNullOrEmpty(matchValue))
                    {
                        matchValue = matchValue.Trim();
                        // Drops the trailing unit letter and keeps the digits: 12h becomes 12.
                        matchValue = matchValue.Substring(0, matchValue.Length - 1);
                        matchValue = matchValue.Trim();
                        // a unit with no digits ("d") counts as zero
                        if (matchValue.Length > 0)
                            valSpecificato = Convert.ToInt32(matchValue);
                    }

                    switch (groupName.ToLower())
                    {
                        case "days":
                            days = valSpecificato;
                            break;
                        case "hours":
                            hours = valSpecificato;
                            break;
                        case "minutes":
                            minutes = valSpecificato;
                            break;
                        case "seconds":
                            seconds = valSpecificato;
                            break;
                        default:
                            break;
                    }
                }
            }

            // The TimeSpan constructor accepts parts beyond their usual range and normalises them,
            // so 90m gives one hour thirty minutes, and 1d 2h 30m gives 1.02:30:00.
            return new TimeSpan(days, hours, minutes, seconds);

        }

        /// <summary>
        /// Ritorna le date nel range indicato (estremi inclusi)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static IEnumerable<DateTime> GetDatesRange(DateTime startDate, DateTime endDate)
        {
            // Because the method uses yield return, this check and every step run only when
            // enumeration begins, so a bad range throws at the first MoveNext and not at the call.
            if (endDate < startDate)
                throw new ArgumentException("endDate must be greater than or equal to startDate");

            // Both ends are included and startDate's time of day is kept on every item. A start at
            // 10:00 with an end at 09:00 three days later yields three values, the last at 10:00
            // two days after the start.
            while (startDate <= endDate)
            {
                yield return startDate;
                startDate = startDate.AddDays(1);
            }
        }


        /// <summary>
        /// Trasforma un bool in una stringa
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BoolToString(bool value)
        {
            // ToString gives True or False, lowercased here to true or false, which bool.TryParse
            // in StringToBool reads back.
            return value.ToString().ToLower();
        }

        /// <summary>
        /// Trasforma una stringa in un bool
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool StringToBool(string value, bool defaultValue)
        {
            bool returnValue = false;
            // TryParse accepts true or false in any letter case with surrounding whitespace; null,
            // empty, 1, yes and anything else fall back to defaultValue.
            if (!bool.TryParse(value, out returnValue))
            {
                returnValue = defaultValue;
            }
            return returnValue;
        }



        /// <summary>
        /// Ottengo la stringa con codifica base64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BytesToStringBase64(byte[] value)
        {
            // Null and an empty array both give an empty string instead of throwing.
            return value == null ? string.Empty : Convert.ToBase64String(value);
        }

        /// <summary>
        /// Ottengo la stringa da base64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] StringBase64ToBytes(string value)
        {
            // Null or empty gives null, so a null or empty array that goes through
            // BytesToStringBase64 and back comes out as null; malformed base64 throws
            // FormatException.
            return String.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value);
        }

        #endregion

        #region Gestione liste

        /// <summary>
        /// Converte varie stringhe in una lista di stringhe
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static List<string> StringParamsToList(params string[] values)
        {
            // An explicit null array returns null, while a call with no arguments passes an empty
            // array and returns an empty list.
            return values == null ? null : new List<string>(values);
        }

        /// <summary>
        /// Converte una lista di long in una stringa separata da ';'
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string ListLongToString(List<long> values)
        {
            if (values == null)
                return null;

            var listString = new List<string>();
            foreach (var val in values)
            {
                listString.Add(val.ToString());
            }
            // Values are joined with no trailing separator: 1, 2 and 3 give 1;2;3, and an empty
            // list gives an empty string.
            return string.Join(";", listString.ToArray());
        }

        /// <summary>
        /// Converte una lista di stringhe in una stringa separata da ';'
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string ListStringToString(List<string> values)
        {
            if (values == null)
                return null;

            // Null items become empty entries, so a, null and b give a;;b.
            return string.Join(";", values.ToArray());
        }


        #endregion

        #region Gestione enum e soggetti

        /// <summary>
        /// Converte un valore enum nel suo nome
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Obsolete("Si consiglia di utilizzare la versione tipizzata EnumToString<T> presente in questa stessa classe.")]
        public static string EnumToString(Type enumType, Enum value)
        {
            // GetName returns null when value is not a defined member of enumType.
            return Enum.GetName(enumType, value);
        }

        /// <summary>
        /// Converte una stringa nel valore enum corrispondente
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Obsolete("Si consiglia di utilizzare la versione tipizzata StringToEnum<T> presente in questa stessa classe.")]
        public static object StringToEnum(Type enumType, string value)
        {
            // Parsing ignores case and also accepts numeric text and comma-separated flag names;
            // unknown names throw ArgumentException.
            return Enum.Parse(enumType, value, true);
        }

        /// <summary>
        /// Converte un valore enum nel suo nome
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EnumToString<T>(Enum value)
        {
            // The value is looked up among T's names; a value that is not defined gives null.
            return Enum.GetName(typeof(T), value);
        }

        /// <summary>
        /// Converte una stringa nel valore enum corrispondente
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T StringToEnum<T>(string value)
        {
            // Same rules as the untyped parse: case-insensitive, numeric text accepted, and
            // unknown names throw.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Converte una stringa nel valore enum corrispondente, altrimenti ritorna il valore di default
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T StringToEnum<T>(string value, T defaultValue)
        {
            // The check is an exact, case-sensitive name match while the parse ignores case, so
            // only exact names get parsed. For a member Active, Active parses, while active or a
            // number returns defaultValue.
            if (StringToEnumCheck<T>(value))
            {
                return (T)Enum.Parse(typeof(T), value, true);
            }
            return defaultValue;
        }

        /// <summary>
        /// Ritorna true se la stringa corrisponde a un nome dell'enum
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool StringToEnumCheck<T>(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            // Compares each declared name with ==, so there is no case folding, no whitespace
            // trimming and no numeric values.
            return Enum.GetNames(typeof(T)).Any(v => v == value);
        }

        /// <summary>
        /// These wrappers fix the enum type for CostantiSdC members: names come from GetName, and
        /// parsing ignores case and throws on unknown text.
        /// </summary>
        public static string StatoOperazioneToString(CostantiSdC.StatoOperazioni stato)
        {
            return EnumToString<CostantiSdC.StatoOperazioni>(stato);
        }

        public static CostantiSdC.StatoOperazioni StringToStatoOperazione(string stato)
        {
            return StringToEnum<CostantiSdC.StatoOperazioni>(stato);
        }

        public static string TipoPdVToString(CostantiSdC.TipoPdV tipoPdV)
        {
            return EnumToString<CostantiSdC.TipoPdV>(tipoPdV);
        }

        public static CostantiSdC.TipoPdV StringToTipoPdV(string tipoPdV)
        {
            return StringToEnum<CostantiSdC.TipoPdV>(tipoPdV);
        }

        public static string IndexTypeToString(CostantiSdC.IndexTypes indexType)
        {
            return EnumToString<CostantiSdC.IndexTypes>(indexType);
        }

        public static CostantiSdC.IndexTypes StringToIndexType(string indexType)
        {
            return StringToEnum<CostantiSdC.IndexTypes>(indexType);
        }

        /// <summary>
        /// A missing value maps to an empty string, and StringToTipoFirmaFile maps null or empty
        /// back to null, so the pair carries an absent value both ways.
        /// </summary>
        public static string TipoFirmaFileToString(CostantiSdC.TipoFirmaFile? tipoFirma)
        {
            if (!tipoFirma.HasValue)
                return string.Empty;

            return EnumToString<CostantiSdC.TipoFirmaFile>(tipoFirma.Value);
        }

        public static CostantiSdC.TipoFirmaFile? StringToTipoFirmaFile(string tipoFirma)
        {
            if (string.IsNullOrEmpty(tipoFirma))
                return null;

            // Non-empty text that is not a member name throws from Enum.Parse instead of returning
            // null.
            return StringToEnum<CostantiSdC.TipoFirmaFile>(tipoFirma);
        }

        /// <summary>
        /// Ritorna true se il nome del metadato è valido (non vuoto e senza '.')
        /// </summary>
        /// <param name="indexName"></param>
        /// <returns></returns>
        public static bool IsValidMetaDataName(string indexName)
        {
            // Whitespace-only names are rejected along with null and empty ones.
            if (string.IsNullOrWhiteSpace(indexName))
                return false;

            // Any dot rejects the name, so a.b is invalid while a_b passes.
            if (indexName.Contains('.'))
                return false;

            return true;
        }

        /// <summary>
        /// Compone la partita IVA nel formato PAESE:PARTITAIVA
        /// </summary>
        /// <param name="paese"></param>
        /// <param name="partIVA"></param>
        /// <returns></returns>
        public static string GetPartitaIVA(string paese, string partIVA)
        {
            // Without a number the result is empty, even when a country is given.
            if (string.IsNullOrEmpty(partIVA))
                return string.Empty;

            // The country is uppercased and joined with a colon, so it and 12345 give IT:12345;
            // with no country the number is returned alone.
            if (!string.IsNullOrEmpty(paese))
                return paese.ToUpper() + ":" + partIVA;

            return partIVA;
        }

        /// <summary>
        /// Separa paese e partita IVA dal formato PAESE:PARTITAIVA
        /// </summary>
        /// <param name="valore"></param>
        /// <param name="paese"></param>
        /// <param name="partIVA"></param>
        public static void GetPartitaIVA(string valore, out string paese, out string partIVA)
        {
            paese = string.Empty;
            partIVA = string.Empty;

            if (string.IsNullOrEmpty(valore))
                return;

            // All spaces are removed before splitting, so IT : 123 gives country IT and number
            // 123, and the country is returned as written, not uppercased. Text with more than one
            // colon splits into three or more parts and leaves both outputs empty.
            string[] parti = valore.Replace(" ", string.Empty).Split(':');
            if (parti.Length == 1)
            {
                partIVA = parti[0];
            }
            else if (parti.Length == 2)
            {
                paese = parti[0];
                partIVA = parti[1];
            }
        }

        /// <summary>
        /// Ritorna i ruoli dei soggetti con la relativa descrizione, ordinati per codice
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetRuoliSoggetti()
        {
            // Keys are role codes and values their descriptions; a new dictionary is built on
            // every call, so callers may change the result.
            var ruoli = new Dictionary<string, string>()
            {
                { "Altro", "Altro ruolo" },
                { "RdC", "Responsabile della Conservazione" },
                { "Delegato", "Delegato" },
                { "PU", "Pubblico Ufficiale" },
                { "RespSdC", "Responsabile del Servizio di Conservazione" },
                { "Operatore", "Operatore" },
                { "Conservatore", "Conservatore" }
            };

            // The returned dictionary is built by inserting the entries in code order.
            return ruoli.OrderBy(r => r.Key).ToDictionary(r => r.Key, r => r.Value);
        }

        /// <summary>
        /// Ritorna i ruoli dei soggetti con la relativa priorità, ordinati per priorità
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> GetPrioritaRuoliSoggetti()
        {
            // Lower numbers come first; Operatore and RespSdC share priority 3.
            var priorita = new Dictionary<string, int>()
            {
                { "Altro", 0 },
                { "RdC", 1 },
                { "Delegato", 2 },
                { "Operatore", 3 },
                { "RespSdC", 3 },
                { "Conservatore", 4 },
                { "PU", 5 }
            };

            // OrderBy is a stable sort, so the two roles with priority 3 keep their declared
            // order, Operatore before RespSdC, when the new dictionary is filled.
            return priorita.OrderBy(r => r.Value).ToDictionary(r => r.Key, r => r.Value);
        }

        /// <summary>
        /// Ritorna la descrizione del ruolo del soggetto
        /// </summary>
        /// <param name="ruolo"></param>
        /// <returns></returns>
        public static string GetDescrizioneRuoloSoggetto(string ruolo)
        {
            // Null or empty gives an empty description without any lookup.
            if (string.IsNullOrEmpty(ruolo))
                return string.Empty;

            var ruoli = GetRuoliSoggetti();
            // The lookup is case-sensitive, so rdc is rejected while RdC returns its description;
            // unknown roles throw ConservazioneException instead of returning empty.
            if (!ruoli.ContainsKey(ruolo))
                throw new ConservazioneException("Il ruolo: " + ruolo + " NON è gestito per i soggetti");

            return ruoli[ruolo];
        }

        /// <summary>
        /// Ritorna true se l'id è valorizzato con un valore diverso da soli zeri
        /// </summary>
        /// <param name="idValue"></param>
        /// <returns></returns>
        public static bool CheckIdSpecified(string idValue)
        {
            // Null and empty count as not specified.
            if (string.IsNullOrEmpty(idValue))
                return false;

            // Zeros are trimmed from both ends, so 0000 becomes empty and counts as not specified,
            // while 00120 becomes 12 and counts as specified.
            idValue = idValue.Trim('0');
            if (string.IsNullOrEmpty(idValue))
                return false;

            return true;
        }

        #endregion

        #region Gestione stream files

        /// <summary>
        /// Copia uno stream di input e di output
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        public static void CopyStream(Stream input, Stream output)
        {
            // Copies from each stream's current position in 8 KB chunks until Read returns 0;
            // neither stream is flushed, rewound or closed, so the caller keeps ownership of both.
            byte[] buffer = new byte[8 * 1024];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
        }

        /// <summary>
        /// Copia uno stream di input in output
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static byte[] CopyStreamToBytes(Stream stream, long length)
        {
            if (stream == null)
                return null;

            // length fixes the size of the result. If the stream yields more bytes than that,
            // Array.Copy throws; if it yields fewer, the tail of the array stays zero.
            byte[] content = new byte[length];

            int bytesRead;
            byte[] buffer = new byte[8 * 1024];
            long currentPosition = 0;

            // Read may return fewer bytes than requested, so each chunk is copied at the running
            // offset instead of being taken as full.
            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                Array.Copy(buffer, 0, content, currentPosition, bytesRead);
                currentPosition += bytesRead;
            }

            return content;
        }


        /// <summary>
        /// Converte uno stream in un array di bytes
        /// </summary>
        /// <param name="input"></param>
        public static byte[] StreamToByteArray(Stream input)
        {
            // The final size does not need to be known in advance: chunks of up to 16 KB collect
            // in a MemoryStream, and ToArray returns exactly the bytes read from the current
            // position.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }

        }


        /// <summary>
        /// Scrive uno stream su un altro stream
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="writeStream"></param>
        public static void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            // Copies in 256-byte chunks from readStream's current position until Read returns 0.
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);

            while (0 < bytesRead)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }

            // Unlike CopyStream, this method closes both streams, so callers must not use either
            // stream afterwards; closing writeStream also flushes data buffered by streams such as
            // FileStream.
            readStream.Close();
            writeStream.Close();
        }

        /// <summary>
        /// Estrae il contenuto del file nella cartella specificata
        /// e ritorna l'elenco dei files estratti
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="outFolder"></param>
        /// <returns></returns>
        public static List<string> UnzipToFolder(string pathFile, string outFolder)
        {
            try
            {
                // A new ZipUtil is created for each call and supplies the list of extracted files;
                // failures are logged with the target folder and rethrown with the original stack
                // trace.
                var zip = new ZipUtil();
                return zip.UnzipToFolder(pathFile, outFolder);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("UnzipToFolder: Estrazione file zip nella cartella: " + outFolder, ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Estrae il contenuto del file nella cartella specificata
        /// e ritorna l'elenco dei files estratti
        /// </summary>
        /// <param name="byteStream"></param>
        /// <param name="outFolder"></param>
        /// <returns></returns>
        public static List<string> UnzipToFolder(byte[] byteStream, string outFolder)
        {
            try
            {
                // Same as the path overload, but the archive comes from an in-memory byte array.
                var zip = new ZipUtil();
                return zip.UnzipToFolder(byteStream, outFolder);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("UnzipToFolder: Estrazione file zip nella cartella: " + outFolder, ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Aggiunge una cartella con contenuto allo zip
        /// </summary>
        /// <returns></returns>
        public static void CreateZipFolder(string pathFolder, string pathFileZip, int level, string password)
        {
            // A null extension list is passed on, which leaves the choice of files to
            // ZipUtil.AddFolder.
            CreateZipFolder(pathFolder, pathFileZip, level, password, null);
        }


        /// <summary>
        /// Aggiunge una cartella con contenuto allo zip
        /// ed eventualmente filtrati secondo l'elenco delle estensioni
        /// </summary>
        /// <returns></returns>
        public static void CreateZipFolder(string pathFolder, string pathFileZip, int level, string password, List<string> elencoEstensioni)
        {
            try
            {
                // The folder is added first, then the compression level and password are set, and
                // only SaveFile writes the archive to pathFileZip; an exception at any step is
                // logged with both paths and rethrown.
                var zip = new ZipUtil();
                zip.AddFolder(pathFolder, elencoEstensioni);
                zip.Level = level;
                zip.Password = password;
                zip.SaveFile(pathFileZip);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("CreateZipFolder: Aggiunta cartella: [" + pathFolder + "] nel file zip: [" + pathFileZip + "]", ex);
                }

                throw;
            }
        }

        #endregion


        #region Gestione Encoding

        /// <summary>
        /// Applica la trasformazione crittografica al testo
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="CryptoTransform"></param>
        /// <returns></returns>
        public static string Transform(string Text, ICryptoTransform CryptoTransform)
        {
            // Whether this encrypts or decrypts depends on the transform passed in. The text is
            // encoded to bytes with Latin1, written through a CryptoStream into memory, and the
            // resulting bytes are decoded back with Latin1. Latin1 maps each byte from 0 to 255 to
            // one character, so binary output becomes a string of one character per byte.
            MemoryStream MS = new MemoryStream();
            CryptoStream CS = new CryptoStream(MS, CryptoTransform, CryptoStreamMode.Write);
            byte[] sourceData = System.Text.Encoding.Latin1.GetBytes(Text);

            CS.Write(sourceData, 0, sourceData.Length);
            // FlushFinalBlock writes the last, padded block; without it the output would lack its
            // final block, which is why the memory stream is read only after this call.
            CS.FlushFinalBlock();

            return System.Text.Encoding.Latin1.GetString(MS.ToArray());
        }

        /// <summary>
        /// Cifra il testo e lo restituisce in formato esadecimale
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Encrypt(string text)
        {
            // Null or empty text gives an empty string without creating the provider.
            if (!string.IsNullOrEmpty(text))
            {
                // TripleDES uses the 24-byte Key and the 8-byte IV below, matching its 8-byte
                // block, through CreateEncryptor. The Latin1 string that Transform returns is
                // passed to HexEncoding.GetHexToString, and that result is returned.
                TripleDESCryptoServiceProvider descsp = new TripleDESCryptoServiceProvider();
                byte[] Key = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };
                byte[] IV = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
                return HexEncoding.GetHexToString(Transform(text, descsp.CreateEncryptor(Key, IV)));
            }
            else
                return string.Empty;
        }

        #endregion


    }
}

using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using GarroVik.Xml;
using GarroVik.Xml.Versamento;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using log4net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceModel;

namespace GarroVik
{
    /// <summary>
    /// Classe di utilità
    /// </summary>
    public class UtilClientDalteDor
    {
        #region Proprietà

        /// <summary>
        /// Objetto di log
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(UtilClientDalteDor));

        #endregion

        /// <summary>
        /// Recupera le estensioni consentite nell'inserimento documenti
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, List<string>> GetAllowedExtension()
        {
            try
            {
                // Keys are lower case with a leading dot, matching the form returned by
                // GetFileExtension. Dictionary.Add throws if an extension is listed twice.
                Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

                // Documenti
                result.Add(".pdf", UtilClient.StringParamsToList("application/pdf", "application/x-pdf", "application/x-bzpdf", "application/x-gzpdf"));
                // Both spellings of the TIFF extension are listed because the lookup is by exact
                // extension.
                result.Add(".tif", UtilClient.StringParamsToList("image/tiff", "image/tiff-fx"));
                result.Add(".tiff", UtilClient.StringParamsToList("image/tiff", "image/tiff-fx"));
                result.Add(".jpg", UtilClient.StringParamsToList("image/jpeg"));
                result.Add(".jpeg", UtilClient.StringParamsToList("image/jpeg"));
                result.Add(".png", UtilClient.StringParamsToList("image/png"));
                result.Add(".txt", UtilClient.StringParamsToList("text/plain"));
                result.Add(".xml", UtilClient.StringParamsToList("application/xml", "text/xml"));
                // An e-mail file can be reported under several MIME types, so all of them are
                // accepted for ".eml".
                result.Add(".eml", UtilClient.StringParamsToList("text/plain", "message/rfc822", "multipart/alternative", "text/html"));
                result.Add(".odt", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.text"));
                result.Add(".fodt", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.text"));
                result.Add(".docx", UtilClient.StringParamsToList("application/vnd.openxmlformats-officedocument.wordprocessingml.document"));
                result.Add(".ods", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.spreadsheet"));
                result.Add(".fods", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.spreadsheet"));
                result.Add(".xlsx", UtilClient.StringParamsToList("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"));
                result.Add(".odp", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.presentation"));
                result.Add(".fodp", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.presentation"));
                result.Add(".pptx", UtilClient.StringParamsToList("application/vnd.openxmlformats-officedocument.presentationml.presentation"));
                result.Add(".odg", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.graphics"));
                result.Add(".fodg", UtilClient.StringParamsToList("application/vnd.oasis.opendocument.graphics"));

                return result;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("GetAllowedExtension:", ex);

                // The bare throw rethrows the exception with its original stack trace after
                // logging.
                throw;
            }
        }
        /// <summary>
        /// Recupera le estensioni consentite nell'inserimento interno
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, List<string>> GetInternalExtension()
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

            // File interno
            result.Add(".zip", UtilClient.StringParamsToList("application/zip", "application/x-zip", "application/x-zip-compressed", "application/octet-stream", "application/x-compress", "application/x-compressed", "multipart/x-zip"));

            return result;
        }

        /// <summary>
        /// Recupera un elenco di estensioni riservate di default
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetDefaultReservedExtension()
        {
            // These are signature and timestamp wrappers that GetFileExtension skips, so the
            // format of the content underneath is what gets checked.
            List<string> result = new List<string>()
            {
                ".p7m",
                ".tsd",
                ".m7m",
                ".p7x",
                ".p7e"
            };

            return result;
        }

        /// <summary>
        /// Recupera l'estensione di un file
        /// </summary>
        /// <param name="pathFile">Percorso del file</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileExtension(string pathFile)
        {
            // A null list means only the default reserved extensions are skipped.
            return GetFileExtension(pathFile, null);
        }

        /// <summary>
        /// Recupera l'estensione di un file
        /// </summary>
        /// <param name="pathFile">Percorso del file</param>
        /// <param name="reservedExt">Estensioni riservate da trascurare durante il recupero</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileExtension(string pathFile, List<string> reservedExt)
        {
            // A null or empty path returns null rather than an empty extension.
            if (string.IsNullOrEmpty(pathFile))
                return null;

            // The original path is kept because the loop shortens pathFile, and the fallback needs
            // the full name.
            string sourceName = pathFile;

            if (reservedExt == null)
                reservedExt = new List<string>();

            // These calls change the list the caller passed in: blank entries are removed and the
            // default reserved extensions are appended to it. Only the reassignment below produces
            // a separate list.
            reservedExt.RemoveAll(s => string.IsNullOrEmpty(s));
            reservedExt.AddRange(GetDefaultReservedExtension());
            // Entries are normalised to a lower-case form with a leading dot, so "P7M" and ".p7m"
            // both become ".p7m". Distinct drops the duplicates that the appended defaults can
            // create.
            reservedExt = reservedExt.Select(s => s.StartsWith(".") ? s.ToLower() : "." + s.ToLower()).Distinct().ToList();

            string extension = null;
            bool found = false;
            // Reserved extensions are stripped from the end one at a time until a non-reserved one
            // appears. For example, "atto.PDF.p7m.tsd" loses ".tsd" and then ".p7m", giving
            // ".pdf".
            do
            {
                extension = Path.GetExtension(pathFile);
                // Path.GetExtension returns an empty string, not null, when there is no extension.
                // The empty string is never in the normalised list, so it ends the loop.
                if (reservedExt.Contains(extension.ToLower()))
                    pathFile = pathFile.Substring(0, pathFile.Length - extension.Length);
                else
                    found = true;
            }
            while (!found && !string.IsNullOrEmpty(extension));

            // If every extension was reserved, for example "firma.p7m", the outermost extension of
            // the original name is returned, here ".p7m". A name with no extension at all gives an
            // empty string.
            if (string.IsNullOrEmpty(extension))
                extension = Path.GetExtension(sourceName);

            // The result is always lower case, which is why callers can compare against lower-case
            // literals.
            return extension.ToLower();
        }

        /// <summary>
        /// Indica se il file consente il calcolo delle pagine
        /// </summary>
        /// <param name="pathFile">Percorso del file</param>
        /// <param name="reservedExt">Estensioni riservate da trascurare durante il recupero</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanCountPageDoc(string pathFile, List<string> reservedExt)
        {
            try
            {
                // An empty path is treated as not page-countable instead of being passed to the
                // extension lookup.
                if (string.IsNullOrEmpty(pathFile))
                    return false;

                // Recupero estensione del file
                string extension = GetFileExtension(pathFile, reservedExt);

                // The comparison uses the wrapper-free, lower-case extension, so "scan.TIF.p7m"
                // counts as a page-countable document.
                if (extension == ".pdf" || extension == ".tif" || extension == ".tiff")
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error("CanCountPageDoc: Verifica se il formato del file corrisponde ad un documento in cui si possono contare le pagine. Percorso: " + pathFile, ex);

                throw;
            }
        }

        /// <summary>
        /// Recupera la descrizione di un file in base all'indice pacchetto di versamento specificato.
        /// In caso di regola NON valorizzata si usa come descrizione: "Tipologia: ?T. Anno riferimento: ?Y. " seguita dagli indici definiti
        /// Se la descrizione contiene ?T, il token viene sostituito con la tipologia documentale
        /// Se la descrizione contiene ?Y, il token viene sostituito con l'anno di riferimento
        /// Se la descrizione contiene ?1D, il token viene sostituito con il nome dell'indice 1
        /// Se la descrizione contiene ?1, il token viene sostituito con il valore dell'indice 1
        /// </summary>
        /// <param name="iPdV">Indice pacchetto di versamento in cui cercare le corrispondenze</param>
        /// <param name="file">File a cui recuperare la descrizione</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDocumentDescription(IndicePacchettoVersamento iPdV, FilePdV file)
        {
            // Both arguments are required, because the type, its index definitions and the file's
            // values all feed the substitution.
            if (iPdV == null)
                throw new Exception("Indice pacchetto di Versamento NON specificato");

            if (file == null)
                throw new Exception("File NON specificato");

            // Recupero eventuali indici definiti per la tipologia
            List<IndexDefPdV> indexDef = iPdV.SourceVdA.MetaData.OrderBy(i => i.IndexNumber).ToList();

            string descr = iPdV.SourceVdA.FileDescriptionRule;
            if (string.IsNullOrEmpty(descr))
            {
                // Costruzione default
                StringBuilder sb = new StringBuilder();
                // The default template is built from tokens and then substituted like a custom
                // rule. With a year and indexes 1 and 2, it reads "Tipologia: ?T. Anno
                // riferimento: ?Y. ?1D: ?1. ?2D: ?2."
                sb.Append("Tipologia: ?T. ");
                // The year segment is added only when the file has a year. Without one, "?Y" would
                // be replaced with an empty string.
                if (file.ReferenceDocYear.HasValue)
                    sb.Append("Anno riferimento: ?Y. ");

                foreach (IndexDefPdV indice in indexDef)
                {
                    string tokenName = string.Format("?{0}D", indice.IndexNumber);
                    string tokenValue = string.Format("?{0}", indice.IndexNumber);

                    sb.Append(tokenName + ": " + tokenValue + ". ");
                }

                // TrimEnd removes the trailing space left by the last ". " separator.
                descr = sb.ToString().TrimEnd();

                if (log.IsDebugEnabled)
                    log.Debug(string.Format("GetFileDescription: Inizio recupero descrizione per il file utilizzando l'espressione di default: {0}. Percorso file: {1}. Id setup: {2}. Id azienda: {3}. Id tipologia: {4}",
                        descr, file.PathFile, iPdV.SelfDescription.IdSetup, iPdV.SelfDescription.IdCompany, iPdV.SourceVdA.Id));
            }
            else
            {
                if (log.IsDebugEnabled)
                    log.Debug(string.Format("GetFileDescription: Inizio recupero descrizione per il file utilizzando l'espressione specificata per la tipologia: {0}. Percorso file: {1}. Id setup: {2}. Id azienda: {3}. Id tipologia: {4}",
                        descr, file.PathFile, iPdV.SelfDescription.IdSetup, iPdV.SelfDescription.IdCompany, iPdV.SourceVdA.Id));
            }

            // Recupero la descrizione sostituendo gli elementi presenti sulla tipologia e indici - NB Indici e valori sempre abbinati
            Dictionary<string, string> keyValue = new Dictionary<string, string>();
            keyValue.Add("?T", iPdV.SourceVdA.Label);
            // When there is no year, "?Y" still has an entry, so a custom rule that uses it
            // resolves to an empty string.
            keyValue.Add("?Y", file.ReferenceDocYear.HasValue ? file.ReferenceDocYear.Value.ToString() : string.Empty);
            foreach (IndexDefPdV index in indexDef)
            {
                // Dictionary.Add throws if two index definitions share the same IndexNumber.
                keyValue.Add(string.Format("?{0}D", index.IndexNumber), index.IndexName);
                // The value is dereferenced directly, so the file is expected to carry an entry
                // for every index defined on the type.
                IndexFilePdV indice = file.GetIndexByNumber(index.IndexNumber);
                keyValue.Add(string.Format("?{0}", index.IndexNumber), indice.IndexValue);
            }

            // Every name token "?nD" is registered together with its value token "?n", in both the
            // default and the custom case.
            SubstituteIdentifier si = new SubstituteIdentifier() { SubstituteValues = keyValue };

            return si.SubstituteIdentifiers(descr).SubstitutedValue;
        }
    }
}

/*
 * Wraps a remote signing client to sign files (CAdES, PAdES, XAdES), add timestamps, verify signed
 * or timestamped files, extract their content, read the remaining timestamp count and check
 * signing credentials. Every public operation follows the same path: InitFirmaSWS builds a fresh
 * client from ConfigSWS, InitService or InitServiceTimestamp points it at the given URL, one
 * remote call runs, and the returned bytes are written next to the input or returned to the
 * caller. Output names are built from the input path with the EXT_P7M and EXT_TSD suffixes. No
 * client is kept between calls, so the only state the methods share is ConfigSWS and the logger.
 * Failures are logged and rethrown, except in single-file signing, where they become a generic
 * ConservazioneException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GarroVik.Interface;

namespace GarroVik.Firma
{
    /// <summary>
    /// Each public method is self-contained and creates its own client, so one instance can serve
    /// many calls in sequence; the only per-instance setting is ConfigSWS, read again by
    /// InitFirmaSWS on every call.
    /// </summary>
    public class FirmaMarcaSWS
    {
        /// <summary>
        /// One logger shared by all instances; debug messages run only when debug logging is on, so
        /// the interpolated strings cost nothing otherwise.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(FirmaMarcaSWS));

        /// <summary>
        /// Suffix added to the input path for CAdES output, and stripped back off by ExtractFileP7M
        /// and the timestamp methods; e.g. "doc.pdf" becomes "doc.pdf.p7m".
        /// </summary>
        public const string EXT_P7M = ".p7m";
        /// <summary>
        /// Suffix for timestamped output; e.g. "doc.pdf.p7m" becomes "doc.pdf.tsd" in
        /// MarcaRemotaFile.
        /// </summary>
        public const string EXT_TSD = ".tsd";

        #region Properties

        /// <summary>
        /// Optional client settings; when null, InitFirmaSWS leaves the client with its own
        /// defaults. It is read at each call, so a change affects only later calls.
        /// </summary>
        public ConfigFirmaMarcaSWS ConfigSWS { get; set; } = null;

        #endregion

        #region Costructors
        /// <summary>
        /// Leaves ConfigSWS null, so every client keeps its default settings until ConfigSWS is
        /// assigned.
        /// </summary>
        public FirmaMarcaSWS()
        {

        }

        /// <summary>
        /// Stores the settings that InitFirmaSWS applies to each client it creates.
        /// </summary>
        public FirmaMarcaSWS(ConfigFirmaMarcaSWS configSWS)
        {
            ConfigSWS = configSWS;
        }
        #endregion

        #region Public Methods

        /// <summary>Firma remota di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file firmato</returns>
        public ResultFirma FirmaRemotaFileP7M(string pathFileInput, string urlFirma, string userName, string password)
        {
            // An empty output path makes the full overload derive the name from the input, giving
            // input plus ".p7m".
            return FirmaRemotaFileP7M(pathFileInput, string.Empty, urlFirma, userName, password);
        }

        /// <summary>Firma remota di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="pathFileOutput">percorso completo del file firmato, se non viene specificato il file viene creato con estensione .p7m</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file firmato</returns>
        public ResultFirma FirmaRemotaFileP7M(string pathFileInput, string pathFileOutput, string urlFirma, string userName, string password)
        {
            // Fixes the signature type to CAdES; naming, checks and error wrapping all happen in
            // FirmaRemotaFile.
            return FirmaRemotaFile(pathFileInput, pathFileOutput, urlFirma, userName, password, CostantiSdC.TipoFirmaFile.CAdES);
        }

        /// <summary>Firma remota di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="listPathFileInput">array lista di percorsi completi del file in chiaro</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file firmato</returns>
        public List<ResultFirma> FirmaRemotaFileP7M(List<string> listPathFileInput, string urlFirma, string userName, string password)
        {
            // Batch form: the whole list goes to the service in one call, and each file gets its
            // own ResultFirma in the returned list.
            return FirmaRemotaFile(listPathFileInput, urlFirma, userName, password, CostantiSdC.TipoFirmaFile.CAdES);
        }

        /// <summary>Firma remota di un file con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="tipoFirma">Indicare il tipo di firma da apporre al file</param>
        /// <returns>Restituisce il percorso del file firmato</returns>
        public ResultFirma FirmaRemotaFile(string pathFileInput, string urlFirma, string userName, string password, CostantiSdC.TipoFirmaFile tipoFirma)
        {
            // Passes an empty output path, so the output name is derived: ".p7m" is appended for
            // CAdES, while PAdES and XAdES overwrite the input path itself.
            return FirmaRemotaFile(pathFileInput, string.Empty, urlFirma, userName, password, tipoFirma);
        }

        /// <summary>Firma remota di un file con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="pathFileOutput">percorso completo del file firmato, se non viene specificato il file viene creato con estensione .p7m</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="tipoFirma">Indicare il tipo di firma da apporre al file</param>
        /// <returns>Restituisce il percorso del file firmato</returns>
        public ResultFirma FirmaRemotaFile(string pathFileInput, string pathFileOutput, string urlFirma, string userName, string password, CostantiSdC.TipoFirmaFile tipoFirma)
        {
            // Every failure inside, including the ConservazioneException thrown for an empty
            // result, reaches the catch below and is replaced by one generic
            // ConservazioneException after logging.
            try
            {
                if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Inizializza il servizio di firma. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");

                // A new client per call, with MaxSizeKB_Soap taken from ConfigSWS when set.
                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // The endpoint must be set on the client before any Sign call, because the client
                // is created without one.
                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Inizio firma remota file. Percorso file: {pathFileInput}. Url: {urlFirma}. UserName: {userName}. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");

                // Only a null or empty output path is replaced; for CAdES "a.xml" becomes
                // "a.xml.p7m", while for PAdES and XAdES the output path equals the input, so the
                // signed bytes overwrite the original file.
                if (string.IsNullOrEmpty(pathFileOutput))
                {
                    pathFileOutput = pathFileInput;
                    if (tipoFirma == CostantiSdC.TipoFirmaFile.CAdES)
                        pathFileOutput = pathFileOutput + EXT_P7M;
                }

                // For CAdES the client reads the input and writes the output file itself, so none
                // of the byte checks below run on this branch; success is assumed when no
                // exception is thrown.
                if (tipoFirma == CostantiSdC.TipoFirmaFile.CAdES)
                    swsFirma.SignCAdES(pathFileInput, pathFileOutput, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                else
                {
                    byte[] byteFileOutput = null;
                    // A tipoFirma that matches neither case leaves byteFileOutput null, which the
                    // null check below turns into an exception.
                    switch (tipoFirma)
                    {
                        case CostantiSdC.TipoFirmaFile.PAdES:
                            byteFileOutput = swsFirma.SignPAdESRemote(pathFileInput, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                            break;
                        case CostantiSdC.TipoFirmaFile.XAdES:
                            byteFileOutput = swsFirma.SignXAdESRemote(pathFileInput, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                            break;
                    }

                    if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Fine firma remota file. Percorso file: {pathFileInput}. Url: {urlFirma}. UserName: {userName}. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");

                    // Null and empty results are both treated as a failed signature and thrown,
                    // which the catch then replaces with the generic error.
                    if (byteFileOutput == null)
                        throw new ConservazioneException("Nessun risultato restituito dalla firma remota");

                    if (byteFileOutput.Length == 0)
                        throw new ConservazioneException("Nessun risultato restituito dalla firma remota");

                    if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: File firmato correttamente. Percorso file: {pathFileInput}. Percorso file firmato: {pathFileOutput}. Dimensione: {byteFileOutput.Length} bytes");
                    // The file is written only after the bytes pass both checks, so a failed call
                    // never creates or truncates the output file.
                    File.WriteAllBytes(pathFileOutput, byteFileOutput);

                }

                // The result pairs the original path with the path actually written, including a
                // derived one when none was passed.
                return new ResultFirma(pathFileInput, pathFileOutput, true);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"FirmaRemotaFile:", ex);
                // The inner exception is logged above but not attached here, so callers get only
                // this message; the log holds the details.
                throw new ConservazioneException($"Impossibile effettuare la firma del file");
            }
        }

        /// <summary>Firma remota sincronizzata di piu' files con Servizi SOLUTIONDOC</summary>
        /// <param name="listPathFileInput">lista di files da firmare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="tipoFirma">Indicare il tipo di firma da apporre al file</param>
        /// <returns>Lista risultati di firma</returns>
        public List<ResultFirma> FirmaRemotaFile(List<string> listPathFileInput, string urlFirma, string userName, string password, CostantiSdC.TipoFirmaFile tipoFirma)
        {

            try
            {
                if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Inizializza il servizio di firma. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");

                // Results are added in input order, one per path, so index i of the returned list
                // matches index i of listPathFileInput.
                List<ResultFirma> listResultFirma = new List<ResultFirma>();

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Inizio firma remota file. Numero files: {listPathFileInput.Count}. Url: {urlFirma}. UserName: {userName}. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");
                // Stays null if tipoFirma matches no case below, and indexing it later then
                // throws, which the catch logs and rethrows.
                List<byte[]> listBytesFilesOutput = null;                
                
                // One remote call signs the whole batch; unlike the single-file CAdES path, CAdES
                // here also returns bytes that this method writes itself.
                switch (tipoFirma)
                {
                    case CostantiSdC.TipoFirmaFile.CAdES:
                        listBytesFilesOutput = swsFirma.SignCAdESRemoteMassiva(listPathFileInput.ToArray(), userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                        break;
                    case CostantiSdC.TipoFirmaFile.PAdES:
                        listBytesFilesOutput = swsFirma.SignPAdESRemoteMassiva(listPathFileInput.ToArray(), userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                        break;
                    case CostantiSdC.TipoFirmaFile.XAdES:
                        listBytesFilesOutput = swsFirma.SignXAdESRemoteMassiva(listPathFileInput.ToArray(), userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);
                        break;

                }

                if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFile: Fine firma remota file. Numero files: {listPathFileInput.Count}. Url: {urlFirma}. UserName: {userName}. Tipo firma: {UtilClient.TipoFirmaFileToString(tipoFirma)}");

                // This loop relies on the service returning one entry per input path in the same
                // order; a shorter list makes listBytesFilesOutput[i] throw.
                for (int i = 0; i < listPathFileInput.Count; i++)
                {
                    string pathFileInput = listPathFileInput[i];
                    // Same naming as the single-file method: ".p7m" is appended for CAdES only, so
                    // PAdES and XAdES results overwrite their inputs.
                    string pathFileOutput = pathFileInput;
                    if (tipoFirma == CostantiSdC.TipoFirmaFile.CAdES)
                        pathFileOutput = pathFileOutput + EXT_P7M;

                    // Entry i is taken to be the signed form of listPathFileInput[i].
                    var fileFirmato = listBytesFilesOutput[i];

                    // An empty entry marks only that file as failed and the loop continues, so one
                    // bad file does not stop the batch; its output path is still reported even
                    // though nothing was written.
                    if (fileFirmato == null)
                    {
                        listResultFirma.Add(new ResultFirma(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dalla firma remota"));
                        continue;
                    }

                    if (fileFirmato.Length == 0)
                    {
                        listResultFirma.Add(new ResultFirma(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dalla firma remota"));
                        continue;
                    }

                    if (log.IsDebugEnabled) log.Debug($"FirmaRemotaFileP7M: File firmato correttamente. Percorso file: {pathFileInput}. Percorso file firmato: {pathFileOutput}. Dimensione: {fileFirmato.Length} bytes");
                    // A write failure here is not caught per file: it leaves the loop, discards
                    // the results gathered so far and is rethrown.
                    File.WriteAllBytes(pathFileOutput, fileFirmato);

                    listResultFirma.Add(new ResultFirma(pathFileInput, pathFileOutput, true));
                }

                return listResultFirma;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"FirmaRemotaFile:", ex);
                // Unlike the single-file overload, the original exception is rethrown unchanged.
                throw;
            }
        }

        /// <summary>Marcatura remota di un file (p7m firmato o file riferimento) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="urlMarca">url per la marcatura temporale</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file marcato</returns>
        [Obsolete("Si consiglia di utilizzare metodo MarcaRemotaFile. Questo metodo verrà rimosso nella successiva versione.", false)]
        public ResultFirma MarcaturaRemotaFile(string pathFileInput, string urlFirma, string urlMarca, string userName, string password)
        {
            // Empty output path: the name is derived from the input, as described in the full
            // overload.
            return MarcaturaRemotaFile(pathFileInput, string.Empty, urlFirma, urlMarca, userName, password);
        }

        /// <summary>Marcatura remota di un file (p7m firmato o file riferimento) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="pathFileOutput">percorso completo del file firmato, se non viene specificato il file viene creato con estensione .tsd</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="urlMarca">url per la marcatura temporale</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file marcato</returns>
        [Obsolete("Si consiglia di utilizzare metodo MarcaRemotaFile. Questo metodo verrà rimosso nella successiva versione.", false)]
        public ResultFirma MarcaturaRemotaFile(string pathFileInput, string pathFileOutput, string urlFirma, string urlMarca, string userName, string password)
        {
            // Same behaviour as MarcaRemotaFile except for the result type; both are kept in step.
            try
            {
                if (log.IsDebugEnabled) log.Debug($"MarcaturaRemotaFile: Inizializza il servizio di marcatura temporale");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // The client is initialised with the signing URL, while the timestamp authority
                // URL goes to the timestamp call itself.
                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"MarcaturaRemotaFile: Inizio marcatura marcatura temporale file. Percorso file: {pathFileInput}. Url: {urlMarca}. UserName: {userName}");

                // The client reads the input file and returns the timestamped content as bytes;
                // this method writes them.
                byte[] byteFileOutput = swsFirma.timestamp(pathFileInput, urlMarca, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);

                if (log.IsDebugEnabled) log.Debug($"MarcaturaRemotaFile: Fine marcatura marcatura temporale file. Percorso file: {pathFileInput}. Url: {urlMarca}. UserName: {userName}");

                // The name is worked out after the remote call, so it is known even when the call
                // returns nothing and is then reported in the failure result.
                if (string.IsNullOrEmpty(pathFileOutput))
                {
                    pathFileOutput = pathFileInput;

                    // The suffix test is case-insensitive, but the cut uses the length of the
                    // original string: "A.PDF.P7M" becomes "A.PDF".
                    if (pathFileInput.ToLower().EndsWith(EXT_P7M))
                        pathFileOutput = pathFileOutput.Substring(0, pathFileInput.Length - EXT_P7M.Length);
                    // Adds ".tsd" unless the input already ends with it; an input such as "x.tsd"
                    // keeps its own path, so the output is written over the input.
                    if (!pathFileInput.ToLower().EndsWith(EXT_TSD))
                        pathFileOutput = pathFileOutput + EXT_TSD;
                }

                // A null or empty result is returned as an unsuccessful ResultFirma instead of
                // thrown, so the caller must check the success flag.
                if (byteFileOutput == null)
                    return new ResultFirma(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dal servizio di marcatura temporale");

                if (byteFileOutput.Length == 0)
                    return new ResultFirma(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dal servizio di marcatura temporale");

                if (log.IsDebugEnabled) log.Debug($"MarcaturaRemotaFile: File marcato correttamente. Percorso file: {pathFileInput}. Percorso file marcato: {pathFileOutput}. Dimensione: {byteFileOutput.Length} bytes");
                // Written only for a non-empty result; an existing file at that path is
                // overwritten.
                File.WriteAllBytes(pathFileOutput, byteFileOutput);

                return new ResultFirma(pathFileInput, pathFileOutput, true);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"MarcaturaRemotaFile:", ex);
                throw;
            }
        }

        /// <summary>Marcatura remota di un file (p7m firmato o file riferimento) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="urlMarca">url per la marcatura temporale</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file marcato</returns>
        public ResultMarcaTemporale MarcaRemotaFile(string pathFileInput, string urlFirma, string urlMarca, string userName, string password)
        {
            // Empty output path: the full overload derives "<input without .p7m>.tsd".
            return MarcaRemotaFile(pathFileInput, string.Empty, urlFirma, urlMarca, userName, password);
        }

        /// <summary>Marcatura remota di un file (p7m firmato o file riferimento) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileInput">percorso completo del file in chiaro</param>
        /// <param name="pathFileOutput">percorso completo del file firmato, se non viene specificato il file viene creato con estensione .tsd</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="urlMarca">url per la marcatura temporale</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file marcato</returns>
        public ResultMarcaTemporale MarcaRemotaFile(string pathFileInput, string pathFileOutput, string urlFirma, string urlMarca, string userName, string password)
        {
            // Preferred replacement for MarcaturaRemotaFile, with identical steps; only the result
            // type differs.
            try
            {
                if (log.IsDebugEnabled) log.Debug($"MarcaRemotaFile: Inizializza il servizio di marcatura temporale");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // InitService takes the signing URL here too; the timestamp authority URL is
                // passed with each request below.
                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"MarcaRemotaFile: Inizio marcatura marcatura temporale file. Percorso file: {pathFileInput}. Url: {urlMarca}. UserName: {userName}");

                // Input is read by the client from pathFileInput; the bytes returned are the
                // timestamped file to be saved.
                byte[] byteFileOutput = swsFirma.timestamp(pathFileInput, urlMarca, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);

                if (log.IsDebugEnabled) log.Debug($"MarcaRemotaFile: Fine marcatura marcatura temporale file. Percorso file: {pathFileInput}. Url: {urlMarca}. UserName: {userName}");

                // Naming examples: "doc.pdf.p7m" gives "doc.pdf.tsd", "doc.pdf" gives
                // "doc.pdf.tsd", and "doc.tsd" stays "doc.tsd".
                if (string.IsNullOrEmpty(pathFileOutput))
                {
                    pathFileOutput = pathFileInput;

                    // The check lowercases the path, so ".P7M" is stripped as well; the cut
                    // removes as many characters as EXT_P7M has.
                    if (pathFileInput.ToLower().EndsWith(EXT_P7M))
                        pathFileOutput = pathFileOutput.Substring(0, pathFileInput.Length - EXT_P7M.Length);
                    if (!pathFileInput.ToLower().EndsWith(EXT_TSD))
                        pathFileOutput = pathFileOutput + EXT_TSD;
                }

                // An empty result is reported, not thrown; the failure result still carries the
                // derived output path, although nothing was written there.
                if (byteFileOutput == null)
                    return new ResultMarcaTemporale(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dal servizio di marcatura temporale");

                if (byteFileOutput.Length == 0)
                    return new ResultMarcaTemporale(pathFileInput, pathFileOutput, false, "Nessun risultato restituito dal servizio di marcatura temporale");

                if (log.IsDebugEnabled) log.Debug($"MarcaRemotaFile: File marcato correttamente. Percorso file: {pathFileInput}. Percorso file marcato: {pathFileOutput}. Dimensione: {byteFileOutput.Length} bytes");
                // The only write in this method, reached only when the service returned content.
                File.WriteAllBytes(pathFileOutput, byteFileOutput);

                return new ResultMarcaTemporale(pathFileInput, pathFileOutput, true);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"MarcaRemotaFile:", ex);
                throw;
            }
        }

        /// <summary>Extract di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileP7M">percorso completo del file firmato da estrarre</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public ResultFirma ExtractFileP7M(string pathFileP7M, string urlFirma)
        {
            // With no output folder, the extracted file goes into the same folder as the .p7m
            // file.
            return ExtractFileP7M(pathFileP7M, urlFirma, string.Empty);
        }

        /// <summary>Extract di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileP7M">percorso completo del file firmato da estrarre</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="pathFolderOutput">cartella dove estrarre il file</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public ResultFirma ExtractFileP7M(string pathFileP7M, string urlFirma, string pathFolderOutput)
        {
            try
            {
                // These checks throw inside the try, so they are logged and rethrown like service
                // errors.
                if (string.IsNullOrEmpty(pathFileP7M))
                    throw new ConservazioneException("Percorso file firmato non specificato");

                if (!File.Exists(pathFileP7M))
                    throw new ConservazioneException($"File firmato non presente: {pathFileP7M}");

                // An empty folder means the input's own folder; a folder that is given is created
                // when missing, which also creates missing parent folders.
                if (string.IsNullOrEmpty(pathFolderOutput))
                    pathFolderOutput = Path.GetDirectoryName(pathFileP7M);

                else if (!Directory.Exists(pathFolderOutput))
                    Directory.CreateDirectory(pathFolderOutput);

                string fileName = Path.GetFileName(pathFileP7M);
                // Removes the last four characters, the length of ".p7m", without checking the
                // suffix, so the input is expected to end in .p7m: "fattura.xml.p7m" gives
                // "fattura.xml".
                fileName = fileName.Substring(0, fileName.Length - EXT_P7M.Length);

                // The extracted file keeps the inner name, so an existing file with that name in
                // the output folder is overwritten.
                string pathFileOutput = Path.Combine(pathFolderOutput, fileName);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M: Inizio estrazione file firmato. Percorso file P7M: {pathFileP7M}. Url: {urlFirma}");

                byte[] contentFilePkcs7 = null;

                // Verification and extraction happen in one call: the string is a status code and
                // the signed content comes back through the ref argument.
                string verificaResult = swsFirma.verifyWithPreferences(pathFileP7M, ref contentFilePkcs7);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M: Fine estrazione file firmato. Percorso file P7M: {pathFileP7M}. Url: {urlFirma}");

                // The code treats only "0" as success; any other value is passed unchanged as the
                // failure message, and no file is written then.
                if (verificaResult == "0")
                {
                    File.WriteAllBytes(pathFileOutput, contentFilePkcs7);
                    return new ResultFirma(pathFileP7M, pathFileOutput, true);
                }
                else
                    return new ResultFirma(pathFileP7M, string.Empty, false, verificaResult);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"ExtractFileP7M:", ex);
                throw;
            }
        }

        /// <summary>Extract di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileP7M">percorso completo del file firmato da estrarre</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il contenuto del file estratto</returns>
        public byte[] ExtractFileP7M_Byte(string pathFileP7M, string urlFirma)
        {
            try
            {
                // The file is read here and the byte overload does the remote work, so both
                // overloads share the same verification rule.
                if (string.IsNullOrEmpty(pathFileP7M))
                    throw new ConservazioneException("Percorso file firmato non specificato");

                if (!File.Exists(pathFileP7M))
                    throw new ConservazioneException("File firmato non presente: " + pathFileP7M);

                // The whole file is loaded into memory before it is sent.
                byte[] contentFilePkcs7 = File.ReadAllBytes(pathFileP7M);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M_Byte: Inizio estrazione file firmato. Percorso file P7M: {pathFileP7M}. Url: {urlFirma}");

                // Returns null rather than throwing when verification fails, so the caller must
                // check for null.
                byte[] contentFileOriginal = ExtractFileP7M_Byte(contentFilePkcs7, urlFirma);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M_Byte: Fine estrazione file firmato. Percorso file P7M: {pathFileP7M}. Url: {urlFirma}");

                return contentFileOriginal;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"ExtractFileP7M_Byte:", ex);
                throw;
            }
        }

        /// <summary>Extract di un file (p7m) con Servizi SOLUTIONDOC</summary>
        /// <param name="contentFileP7M">contenuto del file firmato da estrarre</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il contenuto del file estratto</returns>
        public byte[] ExtractFileP7M_Byte(byte[] contentFileP7M, string urlFirma)
        {
            try
            {
                // Only null is rejected here; an empty array still goes to the service.
                if (contentFileP7M == null)
                    throw new ConservazioneException("File firmato non presente");

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M_Byte: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // Set up exactly as in the path-based extraction, but the bytes are passed
                // directly instead of a file path.
                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M_Byte: Inizio estrazione file firmato. Url: {urlFirma}");

                byte[] contentFileOriginal = null;

                // The status string is kept only to choose between content and null; its text is
                // not returned.
                string verificaResult = swsFirma.verifyWithPreferences(contentFileP7M, ref contentFileOriginal);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileP7M_Byte: Fine estrazione file firmato. Url: {urlFirma}");

                // Anything other than "0" yields null, hiding the service message; ExtractFileP7M
                // keeps that message in its ResultFirma.
                if (verificaResult == "0")
                    return contentFileOriginal;
                else
                    return null;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"ExtractFileP7M_Byte:", ex);
                throw;
            }
        }

        /// <summary>Verifica file firmato con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFile">percorso completo del file firmato da verificare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public ResultFirma VerificaFileFirmato(string pathFile, string urlFirma, string userName, string password)
        {
            // Passing null for counterPage skips page counting entirely, and reservedExt is then
            // unused.
            return VerificaFileFirmato(pathFile, urlFirma, userName, password, null, null);
        }

        /// <summary>Verifica file firmato con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFile">percorso completo del file firmato da verificare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="counterPage">implementazione interfaccia contatore pagine</param>
        /// <param name="reservedExt">contiene l'elenco delle estensioni da non conteggiare</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public ResultFirma VerificaFileFirmato(string pathFile, string urlFirma, string userName, string password, ICountPageFile counterPage, List<string> reservedExt)
        {
            try
            {
                // The single file is wrapped in a one-item list so that single and batch checks
                // share one code path; the batch method returns one result per input, so First()
                // always finds it.
                List<string> listPathfile = new List<string>();
                listPathfile.Add(pathFile);
                return VerificaFileFirmato(listPathfile, urlFirma, userName, password, counterPage, reservedExt).First();
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"VerificaFileFirmato: Verifica firma per il file: {pathFile}", ex);
                throw;
            }
        }

        /// <summary>Verifica file firmato con Servizi SOLUTIONDOC</summary>
        /// <param name="listPathFile">lista di percorso completo dei file firmati da verificare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public List<ResultFirma> VerificaFileFirmato(List<string> listPathFile, string urlFirma, string userName, string password)
       {
            // Batch check without page counting.
            return VerificaFileFirmato(listPathFile, urlFirma, userName, password, null, null);
        }

        /// <summary>Verifica file firmato con Servizi SOLUTIONDOC</summary>
        /// <param name="listPathFile">lista di percorso completo dei file firmati da verificare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="counterPage">implementazione interfaccia contatore pagine</param>
        /// <param name="reservedExt">contiene l'elenco delle estensioni da non conteggiare</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public List<ResultFirma> VerificaFileFirmato(List<string> listPathFile, string urlFirma, string userName, string password, ICountPageFile counterPage, List<string> reservedExt)
        {
            try
            {
                List<ResultFirma> listResult = new List<ResultFirma>();

                // Null and empty lists both return an empty list without contacting the service.
                if (listPathFile == null)
                    return listResult;

                if (listPathFile.Count == 0)
                    return listResult;

                if (log.IsDebugEnabled) log.Debug($"VerificaFileFirmato: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // One client and one endpoint serve the whole list; each file is checked with its
                // own call.
                swsFirma.InitService(urlFirma);

                // Shared across iterations: each verifyWithPreferences call fills it through ref,
                // and the page counter reads it right after, so it must not be used after the call
                // for a later file.
                byte[] pkcs7Certificate = null;

                foreach (string pathFile in listPathFile)
                {
                    if (log.IsDebugEnabled) log.Debug($"VerificaFileFirmato: Inizio verifica file firmato. Percorso file: {pathFile}. Url: {urlFirma}. UserName: {userName}");

                    // Files are checked one at a time; an exception for any file ends the loop and
                    // discards the results gathered so far.
                    string verificaResult = swsFirma.verifyWithPreferences(pathFile, ref pkcs7Certificate);

                    ResultFirma sRetVal;

                    // A failed check is recorded with the service status as its message; the
                    // output path is always empty because nothing is written.
                    if (verificaResult == "0") //ok
                        sRetVal = new ResultFirma(pathFile, string.Empty, true);
                    else
                        sRetVal = new ResultFirma(pathFile, string.Empty, false, verificaResult);

                    //Conto pagine
                    if (counterPage != null)
                    {
                        string fileName = Path.GetFileName(pathFile);
                        // Page counting runs only with a counter and when
                        // UtilClientDalteDor.CanCountPageDoc accepts the path and reservedExt;
                        // otherwise NumPagine is set to null so that "not counted" differs from a
                        // count.
                        if (UtilClientDalteDor.CanCountPageDoc(pathFile, reservedExt))
                            sRetVal.NumPagine = counterPage.GetCountPage(fileName, pkcs7Certificate, reservedExt);
                        else
                            sRetVal.NumPagine = null;
                    }

                    // Added after the page count, so each result is complete when it joins the
                    // list, in input order.
                    listResult.Add(sRetVal);

                    if (log.IsDebugEnabled) log.Debug($"VerificaFileFirmato: Fine verifica file firmato. Percorso file: {pathFile}. Url: {urlFirma}. UserName: {userName}");
                }

                return listResult;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"VerificaFileFirmato:", ex);
                throw;
            }
        }
        
        /// <summary>Verifica file marcato con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileTSD">percorso completo del file firmato da verificare</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public DateTime? VerificaFileMarcatoTSD(string pathFileTSD, string urlFirma, string userName, string password)
        {
            try
            {
                if (log.IsDebugEnabled) log.Debug($"VerificaFileMarcatoTSD: Inizializza il servizio di marcatura temporale");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // userName and password are used only in log messages; the check itself takes just
                // the file path.
                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"VerificaFileMarcatoTSD: Inizio verifica file marcato TSD. Percorso file: {pathFileTSD}. Url: {urlFirma}");

                // Both are filled by the ref call below; the extracted content is not used here,
                // only the date.
                DateTime? dtMarca = null;
                byte[] contentFileOriginal = null;
                // The returned status string is ignored; success is judged only by whether a date
                // came back.
                swsFirma.verifyTSD(pathFileTSD, ref contentFileOriginal, ref dtMarca);

                // Without a date the method logs an error and returns null instead of throwing, so
                // null means "not timestamped correctly".
                if (dtMarca.HasValue)
                {
                    if (log.IsDebugEnabled) log.Debug($"VerificaFileMarcatoTSD: File marcato correttamente in data: {UtilClient.DateTimeToString(dtMarca.Value)}. Percorso file: {pathFileTSD}");
                }
                else
                {
                    if (log.IsErrorEnabled) log.Error($"VerificaFileMarcatoTSD: File NON marcato correttamente. Percorso file: {pathFileTSD}");
                }
                return dtMarca;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"VerificaFileMarcatoTSD:", ex);
                throw;
            }
        }

        /// <summary>Extract di un file marcato (TimeStamp) con Servizi SOLUTIONDOC</summary>
        /// <param name="pathFileTSD">percorso completo del file marcato da estrarre</param>
        /// <param name="pathFileOutput">percorso ddove salvare il file</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public ResultMarcaTemporale ExtractFileMarcatoTSD(string pathFileTSD, string pathFileOutput, string urlFirma, out DateTime? dataMarca)
        {
            // Assigned before the try so that dataMarca is defined on every normal return,
            // including the failure result.
            dataMarca = null;
            try
            {
                if (string.IsNullOrWhiteSpace(pathFileTSD))
                    throw new ConservazioneException("Percorso file marcato non presente");

                if (!File.Exists(pathFileTSD))
                    throw new ConservazioneException($"File marcato non presente: {pathFileTSD}");

                // Unlike the timestamping methods, the output path is required here and is never
                // derived.
                if (string.IsNullOrWhiteSpace(pathFileOutput))
                    throw new ConservazioneException("Percorso file estratto non presente");

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD: Inizio estrazione file marcato. Url: {urlFirma}");

                byte[] contentPkcs7 = null;
                // The ref arguments receive the extracted content and the timestamp date; the
                // string is the status message used on failure.
                string result = swsFirma.verifyTSD(pathFileTSD, ref contentPkcs7, ref dataMarca);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD: Fine estrazione file marcato. Url: {urlFirma}");

                // Success is judged by whether content came back, not by the status string, so the
                // date may be set or null in either case.
                if (contentPkcs7 == null)
                {
                    return new ResultMarcaTemporale(pathFileTSD, string.Empty, false, result);
                }
                else
                {
                    // The extracted content is written to the given path, overwriting any existing
                    // file.
                    File.WriteAllBytes(pathFileOutput, contentPkcs7);
                    return new ResultMarcaTemporale(pathFileTSD, pathFileOutput, true);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"ExtractFileMarcatoTSD:", ex);
                throw;
            }
        }

        /// <summary>Extract di un file marcato con Servizi SOLUTIONDOC</summary>
        /// <param name="contentFileTSD">byte array del file marcato da estrarre</param>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il percorso del file estratto</returns>
        public byte[] ExtractFileMarcatoTSD_Byte(byte[] contentFileTSD, string urlFirma, out DateTime? dataMarca)
        {
            // Set before the try so that the out value is defined even if the check below throws.
            dataMarca = null;
            try
            {
                // Only null is rejected; an empty array is passed on to the service.
                if (contentFileTSD == null)
                    throw new ConservazioneException("File firmato non presente");

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD_Byte: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD_Byte: Inizio estrazione file marcato. Url: {urlFirma}");

                byte[] contentFileOriginal = null;

                // The status string is discarded; the caller learns of failure only through a null
                // result or a null dataMarca.
                swsFirma.verifyTSD(contentFileTSD, ref contentFileOriginal, ref dataMarca);

                if (log.IsDebugEnabled) log.Debug($"ExtractFileMarcatoTSD_Byte: Fine estrazione file marcato. Url: {urlFirma}");

                // May be null when extraction fails; no exception is raised for that case.
                return contentFileOriginal;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"ExtractFileMarcatoTSD_Byte:", ex);
                throw;
            }
        }

        /// <summary>Recupero stato di firma</summary>
        /// <param name="urlMarca">url di marcatura dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il numero di marca residue</returns>
        public int GetRemainingTimestamps(string urlMarca, string userName, string password)
        {
            try
            {
                if (log.IsDebugEnabled) log.Debug($"GetRemainingTimestamps: Inizializza il servizio di marcatura temporale");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                // Normalises the base URL so that it ends with "/services": "base/" becomes
                // "base/services", "base" becomes "base/services", and "base/services" is left
                // unchanged.
                if (!urlMarca.EndsWith("/services"))
                {
                    // TrimEnd removes every trailing slash, so "base//" also becomes "base" before
                    // the suffix is added.
                    if (urlMarca.EndsWith("/"))
                        urlMarca = urlMarca.TrimEnd('/');
                    urlMarca = urlMarca + "/services";
                }

                // This method uses the timestamp initialiser with the timestamp URL, unlike the
                // others, which call InitService with the signing URL.
                swsFirma.InitServiceTimestamp(urlMarca);

                if (log.IsDebugEnabled) log.Debug($"GetRemainingTimestamps: Inizio recupero marche temporali disponibili. Url: {urlMarca}. UserName: {userName}");

                // The count comes straight from the service, with no check on its value.
                int remaining = swsFirma.getRemainingTimestamps(userName, password);

                if (log.IsDebugEnabled) log.Debug($"GetRemainingTimestamps: Fine recupero marche temporali disponibili. Url: {urlMarca}. UserName: {userName}. Numero marche: {remaining}");

                return remaining;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"GetRemainingTimestamps:", ex);
                throw;
            }
        }

        /// <summary>Lettura info serial number da certificato firmato</summary>
        /// <param name="file">byte array</param>
        public string GetSNCertificateFromP7M(byte[] file)
        {
            try
            {
                // Decoding throws if the bytes are not valid CMS/PKCS#7 data; the catch logs and
                // rethrows.
                SignedCms signedCms = new SignedCms();
                signedCms.Decode(file);

                // Exactly one signer is required; files with zero or several signers are rejected.
                if (signedCms.SignerInfos.Count != 1)
                    throw new Exception($"Sono presenti {signedCms.SignerInfos.Count} firmatari nel file di test firmato");

                //Valorizzo i dati del firmatario
                X509Certificate2 cert = signedCms.Certificates[0];

                //Recupero il codice fiscale
                var subjectName = cert.SubjectName.Name.Split(',');
                // The subject string is split on "," and then "=", and the first part named
                // dnQualifier is taken; for a subject "CN=X, dnQualifier=ABC" the value is "ABC".
                // Parts without "=" are skipped.
                var codiceFiscale = subjectName.Select(d => d.Split('=')).Where(d => d.Length > 1).Select(d => new { Name = d[0]?.Trim(), Value = d[1]?.Trim() }).FirstOrDefault(d => d.Name == "dnQualifier");

                string sn = string.Empty;
                // A dnQualifier that is present but empty throws instead of falling back to the
                // serial number.
                if (codiceFiscale != null)
                {
                    sn = codiceFiscale.Value?.Trim();
                    if (string.IsNullOrEmpty(sn))
                        throw new Exception($"Codice identificativo NON presente nel certificato presente nel file di test firmato");
                }
                else
                {
                    // Fallback when the subject has no dnQualifier: the certificate serial number
                    // as the framework formats it.
                    sn = cert.SerialNumber;
                    if (string.IsNullOrEmpty(sn))
                        throw new Exception($"Serial Number NON presente nel certificato presente nel file di test");
                }

                return sn;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"GetSNCertificateFromP7M:", ex);
                throw;
            }
        }

        /// <summary>Verifica delle credenziali di firma remota</summary>
        /// <param name="urlFirma">url di firma dei servizi SolutionDOC</param>
        /// <param name="userName">nome utente per il servizio di firma dei servizi SolutionDOC</param>
        /// <param name="password">password per il servizio di firma dei servizi SolutionDOC</param>
        /// <returns>Restituisce il codice identificativo del firmatario</returns>
        public string CheckCredenzialiFirmaRemota(string urlFirma, string userName, string password)
        {
            try
            {
                if (log.IsDebugEnabled) log.Debug($"CheckCredenzialiFirmaRemota: Inizializza il servizio di firma");

                SolutionDOC_SWS.SolutionDOC_SWS swsFirma = InitFirmaSWS();

                swsFirma.InitService(urlFirma);

                if (log.IsDebugEnabled) log.Debug($"CheckCredenzialiFirmaRemota: Inizio firma remota file. Url: {urlFirma}. UserName: {userName}");

                // A fresh text with the current time is signed, so every check sends different
                // content.
                string testoDaFirmare = $"Verifica firma {DateTime.Now}";

                // Encoding.Default depends on the platform; the content only needs to be signable,
                // not read back.
                byte[] byteFileInput = Encoding.Default.GetBytes(testoDaFirmare);

                // Unlike file signing, this CAdES call takes and returns bytes, so nothing is
                // written to disk.
                byte[] byteFileOutput = swsFirma.SignCAdESRemote(byteFileInput, userName, password, SolutionDOC_SWS.SWS_HashTypes.SHA256);

                // A null or empty signature means the credentials produced no result, and the
                // check fails with an exception.
                if (byteFileOutput == null)
                    throw new ConservazioneException("Nessun risultato restituito dalla firma remota");

                if (byteFileOutput.Length == 0)
                    throw new ConservazioneException("Nessun risultato restituito dalla firma remota");

                // The signer identifier then comes from the signature just produced, using the
                // same rules as GetSNCertificateFromP7M.
                if (log.IsDebugEnabled) log.Debug($"CheckCredenzialiFirmaRemota: File firmato correttamente. Dimensione: {byteFileOutput.Length} bytes");

                //Recupero SN firmatario file firmato
                string snCert = GetSNCertificateFromP7M(byteFileOutput);

                if (log.IsDebugEnabled) log.Debug($"CheckCredenzialiFirmaRemota: Fine firma remota file. Url: {urlFirma}. UserName: {userName}");

                return snCert;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.Error($"CheckCredenzialiFirmaRemota:", ex);
                throw;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Every public method builds its own client here, so no connection or endpoint is shared
        /// between calls.
        /// </summary>
        private SolutionDOC_SWS.SolutionDOC_SWS InitFirmaSWS()
        {
            SolutionDOC_SWS.SolutionDOC_SWS swsFirma = new SolutionDOC_SWS.SolutionDOC_SWS();

            // With no ConfigSWS, or no MaxSizeKB_Soap in it, the client keeps its default message
            // size limit; only this one setting is copied.
            if (ConfigSWS != null)
            {
                if (ConfigSWS.MaxSizeKB_Soap != null)
                {
                    swsFirma.MaxSizeKB_Soap = ConfigSWS.MaxSizeKB_Soap.Value;
                }
            }

            return swsFirma;
        }
        #endregion
    }
}

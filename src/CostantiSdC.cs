using System;

namespace GarroVik
{
    /// <summary>
    /// Classe per la gestione delle costanti del SdC
    /// </summary>
    public class CostantiSdC
    {
        /// <summary>
        /// Fuso orario caratterizzante l'Europa Occidentale
        /// </summary>
        public const string TIMEZONE_WEST_EUROPE = "W. Europe Standard Time";

        /// <summary>
        /// Formato predefinito per la gestione delle date
        /// </summary>
        /// <remarks>
        /// Il formato è il sottoinsieme comune ai formati supportati da .NET e da Solr
        /// (da non confondere con il formato DATE_FORMAT_INDEX)
        /// </remarks>
        public const string DATE_FORMAT_STRING = "dd/MM/yyyy";
        /// <summary>
        /// Same pattern as DATETIME_UTC_FORMAT_INDEX but a separate constant, so the two can change
        /// independently. HH is the 24-hour clock.
        /// </summary>
        public const string DATETIME_FORMAT_STRING = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Formato utilizzato esclusivamente per l'inserimento dei valori relativi ai campi di indicizzazione del tipo DATE
        /// </summary>
        /// <remarks>
        /// Il formato è il sottoinsieme comune ai formati supportati da .NET e da Solr
        /// (da non confondere con il formato DATE_FORMAT_STRING)
        /// </remarks>
        public const string DATE_FORMAT_INDEX = "dd/MM/yyyy";

        /// <summary>
        /// Formato utilizzato esclusivamente per l'inserimento dei valori relativi ai campi di indicizzazione del tipo DATETIMEUTC
        /// </summary>
        /// <remarks>
        /// Il formato è il sottoinsieme comune ai formati supportati da .NET e da Solr (già in UTC)
        /// (da non confondere con il formato DATETIME_FORMAT_STRING)
        /// </remarks>
        public const string DATETIME_UTC_FORMAT_INDEX = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Utilizzato nella scrittura delle date nei file SdC (con marca temporale UTC)
        /// </summary>
        public const string DATETIME_FORMAT = "yyyy-MM-ddTHH:mm:ssK";

        /// <summary>
        /// Nel formato "YYYYMMDD_HHMMSS" (per via delle date di esibizione)
        /// </summary>
        public const string DATETIME_FORMAT_EXPORT = "yyyyMMdd_HHmmss";

        /// <summary>
        /// Nel formato "YYYYMMDD_HHMMSS_NNN" (per via delle date di esibizione)
        /// </summary>
        public const string DATETIME_FORMAT_EXPORT_MILLISECONDS = "yyyyMMdd_HHmmss_fff";

        /// <summary>
        /// Nome dell'applicazione 'Sistema di Conservazione SolutionDOC'
        /// </summary>
        public const string SdC_ApplicazioneNome = "Sistema di Conservazione SolutionDOC";

        /// <summary>
        /// Nome del produttore 'Sistema di Conservazione SolutionDOC'
        /// </summary>
        public const string SdC_ProduttoreNome = "Produttore Esempio SpA";

        /// <summary>
        /// EXT file IPdV 
        /// </summary>
        public const string EXT_FILE_IPDV = ".xml";

        /// <summary>
        /// EXT file IPdV firmato
        /// </summary>        
        public const string EXT_FILE_IPDV_FIRMATO = ".xml.p7m";

        /// <summary>
        /// EXT file Esito versamento
        /// </summary>
        public const string EXT_FILE_ESITO_VERSAMENTO = ".esito";

        /// <summary>
        /// Valore utilizzato per rappresentare la tipologia di indice testuale
        /// </summary>
        public const string INDEX_TEXT = "Text";

        public const string STORAGE_FOLDER_PDDPRE = "PdDPre";

        /// <summary>
        /// Valore utilizzato da SolutionDOCWEB.Classi.FilterPdD.computeYear per indicare che
        /// nessun anno di versamento è applicabile alla Pdd corrente!
        /// </summary>
        public const int FILTER_YEAR_NOT_AVAILABLE = -1;

        /// <summary>
        /// Rappresenta il nome del campo del database del sistema di conservazione
        /// utilizzato per identificare gli ID dei documenti in archivio
        /// </summary>
        public const string FIELD_NAME_ID = "_id";

        /// <summary>
        /// Indica che la parte sign del tipo di indice Currency fa match con il carattere '-' oppure '+'
        /// </summary>
        public const string INDEX_CURRENCY_SIGN_PART = "Sign";

        /// <summary>
        /// Indica la somma degli interi per l'indice di tipo Currency
        /// </summary>
        public const string INDEX_CURRENCY_INT_PART = "Int";

        /// <summary>
        /// Indica il decimale del valore di indice Currency
        /// </summary>
        public const string INDEX_CURRENCY_DECIMAL_PART = "Dec";

        public const string ROLE_ALTRO_RUOLO = "Altro";

        /// <summary>
        /// Indica che il ruolo è quello di Responsabile della Conservazione
        /// </summary>
        public const string ROLE_RDC = "RdC";

        public const string ROLE_RESP_SDC = "RespSdC";

        public const string ROLE_OPERATORE = "Operatore";

        /// <summary>
        /// Indica che il ruolo è quello di Delegato alla Conservazione
        /// </summary>
        public const string ROLE_DELEGATO = "Delegato";

        /// <summary>
        /// The stored value is the short form "PU", not the constant name. Checks against a role
        /// string must use the value.
        /// </summary>
        public const string ROLE_PUBBLICO_UFFICIALE = "PU";

        public const string ROLE_CONSERVATORE = "Conservatore";

        public enum ComparisonOperator
        {
            Uguale,
            MaggioreDi,
            MaggioreDiUgualeA,
            MinoreDi,
            MinoreDiUgualeA
        }

        /// <summary>
        /// Descrive gli esiti di check di un documento del Sdc
        /// </summary>
        public enum EsitoCheckDocumento
        {
            /// <summary>
            /// Positivo is value 0 and so the default. An uninitialised result reads as a positive
            /// check.
            /// </summary>
            Positivo,
            FileMancante,
            FileNonIntegro,
            Errore
        }

        /// <summary>
        /// Date values use DATE_FORMAT_INDEX and DateTimeUTC values use DATETIME_UTC_FORMAT_INDEX.
        /// Currency values are split into the Sign, Int and Dec parts.
        /// </summary>
        public enum IndexTypes { Boolean, Double, Date, DateTimeUTC, String, Int32, Int64, Currency }

        public enum LanguageSdC { Italiano, Inglese }

        /// <summary>
        /// Values follow declaration order, so Debug (1) sits above Info (0). Any comparison by
        /// numeric value uses this order.
        /// </summary>
        public enum LogLevel { Info, Debug, Warning, Error }

        public enum ModeGroupByPdD
        {
            /// <summary>
            /// Raggruppa la pacchettizzazione per Pdd per tipologia
            /// </summary>
            GroupByTipologia,

            /// <summary>
            /// Raggruppa la pacchettizzazione per Pdd per anno tipologia
            /// </summary>
            GroupByAnnoTipologia
        }

        /// <summary>
        /// Rappresenta i possibili risultati di un check di un file
        /// </summary>
        public enum ResultCheckFile
        {
            /// <summary>
            /// OK is value 0 and so the default. EmptyFile has no counterpart in
            /// EsitoCheckDocumento, so a mapping between the two needs an explicit choice for it.
            /// </summary>
            OK,
            MissingFile,
            IntegrityFail,
            Error,
            EmptyFile
        }

        public enum SourceRevision
        {
            RequestProducer,
            Internal
        }

        public enum StatoOperazioni
        {
            /// <summary>
            /// The explicit -1 shifts the rest: Avviata is 0, Completata 1 and Errore 2. A field
            /// left at its default therefore reads as Avviata, not Inserita.
            /// </summary>
            Inserita = -1,
            Avviata,
            Completata,
            Errore
        }

        /// <summary>
        /// NoScarto is value 0, so a record with no disposal state set reads as NoScarto.
        /// </summary>
        public enum StatoProcessoScarto
        {
            NoScarto,
            InCorso,
            InRetention,
            InErrore,
            Eliminato,
            Recuperato
        }

        /// <summary>
        /// PropostaInserita is value 0 and the default. The values follow declaration order, not
        /// the sequence a proposal moves through.
        /// </summary>
        public enum StatoPropostaScarto
        {
            PropostaInserita,
            Autorizzata,
            RifiutataParzialmente,
            AttesaAutorizzazioneEsterna,
            AutorizzataEsterna,
            RifiutataTotale,
            AutorizzataTotale
        }

        public enum TimeStampCodifica
        {
            /// <summary>
            /// Il file è codificato sette bit US ASCII
            /// </summary>
            SetteBit,

            /// <summary>
            /// Il file è codificato otto bit US ASCII
            /// </summary>
            OttoBit,

            /// <summary>
            /// Il il file è codificato in base-64 (RFC 2045)
            /// </summary>
            Base64,

            /// <summary>
            /// Il file è in formato binario 
            /// </summary>
            Binario,

            /// <summary>
            /// Il file è codificato con Quoted-printable (RFC2045)
            /// </summary>
            QuotedPrintable,

            /// <summary>
            /// XToken stays so that files declaring it can still be read. Referencing it raises a
            /// compiler warning. It is last, so its presence does not shift the values of the other
            /// members.
            /// </summary>
            [Obsolete("Il valore non è ammesso da UNI 11386:2020. Viene mantenuto per retrocompatibilità in modo da consentire la lettura di file SInCRO UNI 11386:2010.")]
            XToken
        }

        /// <summary>
        /// Same order as TypeCheckFile, so matching members share the values 0, 1 and 2. Reordering
        /// either enum breaks a cast between them.
        /// </summary>
        public enum TipoCheckDocumento
        {
            Leggibilita,
            Integrita,
            LeggibilitaIntegrita
        }

        public enum TipoFilePdV
        {
            Documento,
            AllegatoRiversamento
        }

        public enum TipoFileSdC
        {
            /// <summary>
            /// File indice PdV
            /// </summary>
            PdV,
            Doc,
            AllegatoPdDPre,
            DetachedTimeStamp,
            RdV,
            RdAV,
            PdA,
            PdD
        }

        public enum TipoFirmaFile
        {
            CAdES,
            PAdES,
            XAdES
        }

        /// <summary>
        /// Indica le possibili modifiche (Annotation, Rectification,...) da applicare al PdV
        /// </summary>
        public enum TipoModificaPdV
        {
            /// <summary>
            /// Each description equals the member name, so the description text and ToString() give
            /// the same string.
            /// </summary>
            [System.ComponentModel.Description("Rettifica")]
            Rettifica,
            [System.ComponentModel.Description("Integrazione")]
            Integrazione,
            [System.ComponentModel.Description("Annotazione")]
            Annotazione
        }

        public enum TipoPdV
        {
            VersamentoDocumenti,
            RiversamentoDaAltroSistema,
            RevisioneVersamento
        }

        public enum TipoRichiestaScarto
        {
            Manuale,
            Automatica
        }

        /// <summary>
        /// Single-letter codes for the unit of a period. The tokens below name the operations that
        /// add a period or go to its start.
        /// </summary>
        public const string DAY_PART = "D";

        public const string MONTH_PART = "M";

        public const string WEEK_PART = "W";

        public const string YEAR_PART = "Y";

        public const string CONST_ADD_MESE = "MONTH_ADD";

        public const string CONST_ADD_SETTIMANA = "WEEK_ADD";

        public const string CONST_ADD_GIORNO = "DAY_ADD";

        public const string CONST_ADD_ANNO = "YEAR_ADD";

        public const string CONST_INIZIO_ANNO = "YEAR_START";

        public const string CONST_INIZIO_MESE = "MONTH_START";

        public const string CONST_INIZIO_SETTIMANA = "WEEK_START";

        public const string DESCR_DOC_TIPOLOGIA = "?T";

        public const string DESCR_DOC_ANNO_RIF = "?Y";

        /// <summary>
        /// Formatted with an index key, for example "3" gives "?3", while DESCR_DOC_INDEX_NAME
        /// gives "?3D". A plain text replacement of "?3" also hits the start of "?3D", so name
        /// placeholders must be replaced first.
        /// </summary>
        public const string DESCR_DOC_INDEX_VALUE = "?{0}";

        /// <summary>
        /// Longer than the matching value placeholder, which is a prefix of it.
        /// </summary>
        public const string DESCR_DOC_INDEX_NAME = "?{0}D";

        public const string DESCR_SP_NAME = "?SP_NAME";
        
        public const string DESCR_SP_SUBJECT_TYPE = "?SP_SUBJECT_TYPE";
        
        public const string DESCR_SP_FISCAL_CODE = "?SP_FISCAL_CODE";
        
        public const string DESCR_SP_IPA = "?SP_IPA";
        
        public const string DESCR_SP_UOR = "?SP_UOR";

        public const string DESCR_SP_CERTIFIED_MAIL_ADDRESS = "?SP_CERTIFIED_MAIL_ADDRESS";        

        /// <summary>
        /// Specifica la modalità di verifica dei documenti (leggibilità, Integrità o Leggibilità/Integrità)
        /// </summary>
        public enum TypeCheckFile
        {
            /// <summary>
            /// Kept in the same order as TipoCheckDocumento.
            /// </summary>
            Readability,
            Integrity,
            ReadabilityIntegrity
        }

        public enum VirusScanResult
        {
            /// <summary>
            /// Values are explicit, so reordering members keeps them unchanged. A new member needs
            /// its own unused number.
            /// </summary>
            Unknown = 0,
            Clean = 1,
            VirusDetected = 2,
            Error = 3,
            AlreadyScanned = 4
        }

    }
}

/*
 * Defines parameter objects for requests, serialized by name through data contracts because every
 * property is a DataMember: a PdV filter, an all-revisions flag, a webhook endpoint with its
 * companies, a preservation-message request and a massive PdD request. Four of the classes
 * override ToString to build an Italian one-line summary for logging. Each appends a "Label:
 * value. " fragment per set field into a StringBuilder and then trims the trailing space.
 * SendPreservationMessagesParam has no override.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using GarroVik.DalteDor;
using static GarroVik.CostantiSdC;
using GarroVik.Extension;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Every criterion is nullable or a string, so an unset filter can be told apart from false,
    /// zero or an empty choice, and ToString skips unset ones.
    /// </summary>
    [DataContract]
    public class FilterPdVParam
    {
        [DataMember]
        public string IdUtente { get; set; }

        [DataMember]
        public long? IdTipologia { get; set; }

        [DataMember]
        public int? AnnoRiferimentoDoc { get; set; }

        [DataMember]
        public DateTime? DataInizio { get; set; }

        [DataMember]
        public DateTime? DataFine { get; set; }

        [DataMember]
        public bool? Annullato { get; set; }

        [DataMember]
        public bool? RdVGenerato { get; set; }

        [DataMember]
        public string IdRdV { get; set; }

        [DataMember]
        public bool? RdAVGenerato { get; set; }

        [DataMember]
        public string IdRdAV { get; set; }

        [DataMember]
        public bool? PdAGenerato { get; set; }

        [DataMember]
        public string IdPdA { get; set; }

        [DataMember]
        public SourceRevision? RevisionSource { get; set; }

        [DataMember]
        public string RevisionIdPdV { get; set; }

        [DataMember]
        public string RevisionIdPdVOrigin { get; set; }

        [DataMember]
        public int? RevisionNumber { get; set; }

        [DataMember]
        public bool? RevisionLast { get; set; }
        

        /// <summary>
        /// Fragments follow a fixed order: type, user, year, dates, cancellation, the RdV, RdAV and
        /// PdA flags and ids, then the revision fields. A string counts as set only when it is not
        /// null, empty or whitespace. Example: IdTipologia 5 and Annullato false, with the rest
        /// unset, gives "Id tipologia: 5. Annullato: False." after trimming.
        /// </summary>
        public override string ToString()
        {
            StringBuilder log = new StringBuilder();

            // The type is the only fragment written in both cases. A null type is logged as all
            // types, so the summary is never empty.
            if (IdTipologia.HasValue)
            {
                log.Append(string.Format("Id tipologia: {0}. ", IdTipologia.Value));
            }
            else
            {
                log.Append("Id tipologia: Tutte le tipologie. ");
            }

            if (!string.IsNullOrWhiteSpace(IdUtente))
            {
                log.Append("Id utente versatore: " + IdUtente + ". ");
            }

            if (AnnoRiferimentoDoc.HasValue)
            {
                // FILTER_YEAR_NOT_AVAILABLE (-1) is a sentinel distinct from null. Null leaves the
                // year out of the summary, while the sentinel is logged as "Non disponibile".
                if (AnnoRiferimentoDoc.Value == FILTER_YEAR_NOT_AVAILABLE)
                {
                    log.Append("Anno: Non disponibile. ");
                }
                else
                {
                    log.Append(string.Format("Anno: {0}. ", AnnoRiferimentoDoc.Value));
                }
            }

            if (DataInizio.HasValue)
            {
                // Both dates go through UtilClient.DateTimeToString instead of default DateTime
                // formatting, so start and end come out in the same shape.
                log.Append("Data inizio: " + UtilClient.DateTimeToString(DataInizio.Value) + ". ");
            }

            if (DataFine.HasValue)
            {
                log.Append("Data fine: " + UtilClient.DateTimeToString(DataFine.Value) + ". ");
            }

            if (Annullato.HasValue)
            {
                log.Append(string.Format("Annullato: {0}. ", Annullato.Value));
            }

            if (RdVGenerato.HasValue)
            {
                log.Append(string.Format("RdV generato: {0}. ", RdVGenerato.Value));
            }

            if (!string.IsNullOrWhiteSpace(IdRdV))
            {
                log.Append("Id RdV: " + IdRdV + ". ");
            }

            if (RdAVGenerato.HasValue)
            {
                log.Append(string.Format("RdAV generato: {0}. ", RdAVGenerato.Value));
            }

            if (!string.IsNullOrWhiteSpace(IdRdAV))
            {
                log.Append("Id RdAV: " + IdRdAV + ". ");
            }

            if (PdAGenerato.HasValue)
            {
                log.Append(string.Format("PdA generato: {0}. ", PdAGenerato.Value));
            }

            if (!string.IsNullOrWhiteSpace(IdPdA))
            {
                log.Append("Id PdA: " + IdPdA + ". ");
            }

            if (RevisionSource.HasValue)
            {
                // The enum is rendered by UtilClient.EnumToString rather than by its default
                // ToString.
                log.Append("RevisionSource: " + UtilClient.EnumToString<SourceRevision>(RevisionSource.Value) + ". ");
            }

            if (!string.IsNullOrWhiteSpace(RevisionIdPdV))
            {
                log.Append("RevisionIdPdV: " + RevisionIdPdV + ". ");
            }

            if (!string.IsNullOrWhiteSpace(RevisionIdPdVOrigin))
            {
                log.Append("RevisionIdPdVOrigin: " + RevisionIdPdVOrigin + ". ");
            }

            if (RevisionNumber.HasValue)
            {
                log.Append(string.Format("RevisionNumber: {0}. ", RevisionNumber.Value));
            }

            if (RevisionLast.HasValue)
            {
                log.Append(string.Format("RevisionLast: {0}. ", RevisionLast.Value));
            }

            // Trim removes the single space left after the last ". ".
            return log.ToString().Trim();
        }
    }

    [DataContract]
    public class FilterDocParam
    {
        [DataMember]
        public bool AllRevision { get; set; }

        /// <summary>
        /// Always yields one sentence, for example "Tutte le revisioni: True." when AllRevision is
        /// set. There is no trailing space here, so Trim leaves it unchanged.
        /// </summary>
        public override string ToString()
        {
            StringBuilder log = new StringBuilder();

            log.Append(string.Format("Tutte le revisioni: {0}.", AllRevision));

            return log.ToString().Trim();
        }
    }

    [DataContract]
    public class RequestSetWebhookEndpointParam
    {
        [DataMember]
        public string EndpointId { get; set; }

        [DataMember]
        public List<IdAziendaDalteDor> Companies { get; set; }

        public override string ToString()
        {
            StringBuilder log = new StringBuilder();

            // EndpointId is appended with no check. A null id concatenates as an empty string,
            // giving "Id Endpoint: . ".
            log.Append("Id Endpoint: " + EndpointId + ". ");

            // A null or empty Companies list leaves the company fragment out. Otherwise the
            // ConcatenateDistinctValues extension joins the list with a comma separator.
            if (Companies != null
                && Companies.Count != 0)
            {
                log.Append("Lista aziende: " + Companies.ConcatenateDistinctValues<IdAziendaDalteDor>(",") + ". ");
            }

            return log.ToString().Trim();
        }
    }

    /// <summary>
    /// Carries only a message type and a PdA id. Without a ToString override, logging an instance
    /// prints the type name rather than its values.
    /// </summary>
    [DataContract]
    public class SendPreservationMessagesParam
    {
        [DataMember]
        public string MessageType { get; set; }

        [DataMember]
        public string IdPdA { get; set; }
    }

    /// <summary>
    /// Description, ListIdDoc, ListIdPdV and NumMaxDocRequest are serialized but do not appear in
    /// the ToString summary.
    /// </summary>
    [DataContract]
    public class RequestMassivePdDParam
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public long? IdDocType { get; set; }

        [DataMember]
        public List<DocTipologiaDalteDor> ListIdDoc { set; get; }

        [DataMember]
        public List<string> ListIdPdV { set; get; }

        [DataMember]
        public int? Year { get; set; }

        [DataMember]
        public string GroupByMode { set; get; }

        [DataMember]
        public int? NumMaxPdVRequest { set; get; }

        [DataMember]
        public int? NumMaxDocRequest { set; get; }

        [DataMember]
        public int? NumMaxPdVTotal { set; get; }

        [DataMember]
        public int? NumDaysLinkAvailable { set; get; }

        [DataMember]
        public string Email { set; get; }

        public override string ToString()
        {
            StringBuilder log = new StringBuilder();

            // IdDocType is formatted even when null. string.Format renders a null argument as
            // empty, so the output is "Id tipologia: . ".
            log.Append(string.Format("Id tipologia: {0}. ", IdDocType));

            if (Year.HasValue)
            {
                // FILTER_YEAR_NOT_AVAILABLE (-1) is a sentinel distinct from null. Null is logged as
                // all years, while the sentinel is logged as "NON presente", so the two must not be
                // merged.
                if (Year.Value == FILTER_YEAR_NOT_AVAILABLE)
                {
                    log.Append("Anno rif. documento: NON presente. ");
                }
                else
                {
                    log.Append(string.Format("Anno rif. documento: {0}. ", Year.Value));
                }
            }
            else
            {
                log.Append("Anno rif. documento: TUTTI gli anni. ");
            }

            // GroupByMode is appended unconditionally, so a null mode also produces an empty value
            // after the label.
            log.Append("Modalità: " + GroupByMode + ". ");

            if (NumMaxPdVRequest.HasValue)
            {
                log.Append(string.Format("Numero pacchetti per PdD: {0}. ", NumMaxPdVRequest.Value));
            }

            if (NumMaxPdVTotal.HasValue)
            {
                log.Append(string.Format("Numero totale pacchetti limitato a: {0}. ", NumMaxPdVTotal.Value));
            }

            if (NumDaysLinkAvailable.HasValue)
            {
                log.Append(string.Format("Numero giorni validità link: {0}. ", NumDaysLinkAvailable.Value));
            }

            // The check here is IsNullOrEmpty rather than the IsNullOrWhiteSpace used in
            // FilterPdVParam, so a whitespace-only address is still logged.
            if (!string.IsNullOrEmpty(Email))
            {
                log.Append("E-mail: " + Email + ". ");
            }

            return log.ToString().Trim();
        }
    }
}

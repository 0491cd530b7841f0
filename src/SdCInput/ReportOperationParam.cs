using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Parametro di input per la generazione dei rapporti RdV e RdA
    /// </summary>
    [DataContract]
    public class ReportOperationParam
    {
        /// <summary>
        /// Data per la quale viene generato il rapporto (concetto logico)
        /// </summary>
        [DataMember]
        public DateTime DataReport { get; set; }

        /// <summary>
        /// Id tipologia documentale
        /// </summary>
        [DataMember]
        public long? IdTipologia { get; set; }

        /// <summary>
        /// Eventuale anno di riferimento
        /// Funziona da discriminante per il filtro analogo 'AnnoRiferimentoDoc' contenuto nei parametri di ricerca PdV e PdA
        /// </summary>
        [DataMember]
        public int? AnnoRiferimentoDoc { get; set; }

        /// <summary>
        /// Se vale true, viene usato PageSizeDocKB come parametro per la generazione dei rapporti
        /// </summary>
        [DataMember]
        public bool ForcePageSizeDocKB { get; set; }
        /// <summary>
        /// Dimensione minima in KB di un gruppo di documenti. Serve per raggruppare documenti di dimensione ridotta.
        /// </summary>
        [DataMember]
        public int? PageSizeDocKB { get; set; }

        /// <summary>
        /// Converte questo oggetto nel parametro di richiesta del rapporto PdV per la giornata indicata
        /// </summary>
        public ReportPdVRequestParam ToReportPdVRequest()
        {
            // Only the calendar date of DataReport is kept and is relabeled as UTC midnight. The
            // time and the original Kind are dropped with no conversion. For example, 2015-03-10
            // 18:30 local becomes 2015-03-10 00:00 UTC.
            DateTime dtInizioUTC = new DateTime(this.DataReport.Year, this.DataReport.Month, this.DataReport.Day, 0, 0, 0, DateTimeKind.Utc);
            ReportPdVRequestParam result = new ReportPdVRequestParam();
            result.AnnoRiferimentoDoc = this.AnnoRiferimentoDoc;
            result.DataInizio = dtInizioUTC;
            // The window covers exactly one day. If DataInizio is 2015-03-10 00:00 UTC, DataFine
            // is 2015-03-11 00:00 UTC. Whether the end is inclusive is up to the service.
            result.DataFine = dtInizioUTC.AddDays(1);
            
            // A missing IdTipologia leaves the request's list unset rather than empty, so no
            // single type is requested. PageSizeDocKB and ForcePageSizeDocKB are not copied into
            // the request.
            if (this.IdTipologia.HasValue)
            {
                result.IdTipologia = new List<long>() { this.IdTipologia.Value };
            }
            return result;
        }

        /// <summary>
        /// Converte questo oggetto nel parametro di richiesta del rapporto PdA per la giornata indicata
        /// </summary>
        public ReportPdARequestParam ToReportPdARequest()
        {
            // The same date handling as ToReportPdVRequest applies here. Keep the two methods in
            // step so the deposit and archive reports cover the same day.
            DateTime dtInizioUTC = new DateTime(this.DataReport.Year, this.DataReport.Month, this.DataReport.Day, 0, 0, 0, DateTimeKind.Utc);
            ReportPdARequestParam result = new ReportPdARequestParam();
            result.AnnoRiferimentoDoc = this.AnnoRiferimentoDoc;
            result.DataInizio = dtInizioUTC;
            result.DataFine = dtInizioUTC.AddDays(1);

            if (this.IdTipologia.HasValue)
            {
                result.IdTipologia = new List<long>() { this.IdTipologia.Value };
            }
            return result;
        }

        /// <summary>
        /// Descrive il rapporto che verrà generato rispetto ai parametri configurati
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Data report: " + UtilClient.DateTimeToString(DataReport) + ". ");

            if (this.IdTipologia.HasValue)
            {
                sb.Append(string.Format("Id tipologia: {0}. ", IdTipologia));
            }

            if (this.AnnoRiferimentoDoc.HasValue)
            {
                sb.Append("Anno documento: " + this.AnnoRiferimentoDoc.Value.ToString() + ". ");                
            }

            // An override is described only when the flag is set and a size is present. A flag
            // with a null size is reported as no override.
            if (this.ForcePageSizeDocKB && this.PageSizeDocKB.HasValue)
            {
                sb.Append(string.Format("Sovrascrive dimensione pagina a {0} KB. ", this.PageSizeDocKB));
            }
            else
            {
                sb.Append("Nessuna sovrascrittura dimensione pagina. ");
            }

            // Trim removes the trailing space left by the last appended ". " segment.
            return sb.ToString().Trim();
        }
    }
}

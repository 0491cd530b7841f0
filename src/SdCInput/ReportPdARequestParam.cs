/*
 * Holds the parameters for listing aggregation packages: year and month, a date range, type ids
 * and a document year, all optional and exposed via data contract. ToString gives a log-style
 * sentence of whichever values are present.
 */
using GarroVik.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Contiene tutti i parametri necessari per produrre l'elenco di pacchetti di aggregazione
    /// </summary>
    [DataContract]
    public class ReportPdARequestParam
    {
        [DataMember]
        public int? Anno { get; set; }
        [DataMember]
        public int? Mese { get; set; }
        [DataMember]
        public DateTime? DataInizio { get; set; }
        [DataMember]
        public DateTime? DataFine { get; set; }
        [DataMember]
        public List<Int64> IdTipologia { get; set; }       
        [DataMember]
        public int? AnnoRiferimentoDoc { get; set; }  //per filtrare i documenti di un determinato anno

        /// <summary>
        /// Chunks come in a fixed order: year, month, start date, end date, type ids, document
        /// year. With only Mese set to 3 the result is 'Mese: 3.', and with nothing set it is
        /// empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.Anno != null)
                sb.Append(string.Format("Anno: {0}. ", this.Anno.Value));
            if (this.Mese != null)
                sb.Append(string.Format("Mese: {0}. ", this.Mese.Value));
            if (this.DataInizio != null)
                sb.Append("Data inizio: " + UtilClient.DateTimeToString(this.DataInizio.Value) + ". ");
            if (this.DataFine != null)
                sb.Append("Data fine: " + UtilClient.DateTimeToString(this.DataFine.Value) + ". ");
            // A null or empty list is skipped; otherwise the ids are joined with a comma and no
            // space.
            if (this.IdTipologia != null && this.IdTipologia.Count > 0)
                sb.Append("Id tipologie Cons. Sost.: " + this.IdTipologia.ConcatenateDistinctValues(",") + ". ");
            if (this.AnnoRiferimentoDoc != null)
                sb.AppendFormat("Anno documento: " + this.AnnoRiferimentoDoc.Value.ToString() + ". ");
            return sb.ToString().Trim();
        }       
    }
}

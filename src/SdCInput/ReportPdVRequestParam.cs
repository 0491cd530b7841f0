/*
 * Holds the parameters for listing packages by year, month, date range, type ids and document
 * year, with every field optional and serialized by data contract. ToString produces a readable
 * line of the values that are present.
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
    /// Contiene tutti i parametri necessari per produrre l'elenco di pacchetti di distribuzione
    /// </summary>
    [DataContract]
    public class ReportPdVRequestParam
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
        /// Each non-null field appends 'Label: value. ' in a fixed order, and the closing Trim
        /// removes the final space. With only Mese set to 3 the result is 'Mese: 3.', and with no
        /// fields set it is an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.Anno != null)
                sb.Append(string.Format("Anno: {0}. ",this.Anno.Value));
            if (this.Mese != null)
                sb.Append(string.Format("Mese: {0}. ", this.Mese.Value));
            if (this.DataInizio != null)
                sb.Append("Data inizio: " + UtilClient.DateTimeToString(this.DataInizio.Value) + ". ");
            if (this.DataFine != null)
                sb.Append("Data fine: " + UtilClient.DateTimeToString(this.DataFine.Value) + ". ");
            // Here the ids are joined with a comma followed by a space, and the label omits the
            // 'Cons. Sost.' suffix.
            if (this.IdTipologia != null && this.IdTipologia.Count > 0)
                sb.Append("Id tipologie: " + this.IdTipologia.ConcatenateDistinctValues(", ") + ". ");
            if (this.AnnoRiferimentoDoc != null)
                sb.Append("Anno documento: " + this.AnnoRiferimentoDoc.Value.ToString() + ". ");
            return sb.ToString().Trim();
        }       
    }
}

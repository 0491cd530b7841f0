/*
 * Describes a search filter on aggregation packages as nullable date bounds and a list of type
 * ids, serialized by data contract. ToString renders the fields that are filled in as one readable
 * sentence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using GarroVik.Extension;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Filtri di ricerca per Pacchetti di Aggregazione
    /// </summary>
    [DataContract]
    public class FilterPdAParam
    {
        [DataMember]
        public DateTime? DataInizio { get; set; }
        [DataMember]
        public DateTime? DataFine { get; set; }    
        [DataMember]
        public List<Int64> IdTipologia { get; set; }
        /// <summary>
        /// Appends one 'Label: value. ' chunk per field that is set, skipping nulls and an empty id
        /// list; with nothing set the result is an empty string.
        /// </summary>
        public override string ToString()
        {
                StringBuilder sb = new StringBuilder();
                if (this.DataInizio != null)
                    sb.Append("Data inizio: " + UtilClient.DateTimeToString(this.DataInizio.Value) + ". ");
                if (this.DataFine != null)
                    sb.Append("Data fine: " + UtilClient.DateTimeToString(this.DataFine.Value) + ". ");
                if (this.IdTipologia != null && this.IdTipologia.Count > 0)
                    sb.Append("Id tipologie Cons. Sost.: " + this.IdTipologia.ConcatenateDistinctValues(",") + ". ");
                // Trim drops the space left after the last chunk.
                return sb.ToString().Trim();
        }
    }
}

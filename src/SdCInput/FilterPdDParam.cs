/*
 * Describes a search filter on distribution packages by nullable dates, a list of package ids and
 * one document reference, serialized by data contract. ToString turns the fields that are set into
 * a readable summary.
 */
using System;
using System.Collections.Generic;
using GarroVik.DalteDor;
using System.Runtime.Serialization;
using GarroVik.Extension;
using System.Text;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Filtri di ricerca per Pacchetti di distribuzione
    /// </summary>
    [DataContract]
    public class FilterPdDParam
    {
        [DataMember]
        public DateTime? DataInizio { get; set; }
        [DataMember]
        public DateTime? DataFine { get; set; }
        [DataMember]
        public List<string> IdPdV { get; set; }

        [DataMember]
        public DocTipologiaDalteDor IdDoc { get; set; }

        /// <summary>
        /// Builds the summary in a fixed order (dates, ids, document), each chunk ending in '. '.
        /// Unset or empty fields add nothing, and the final Trim removes the trailing space.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.DataInizio != null)
                sb.Append("Data inizio: " + UtilClient.DateTimeToString(this.DataInizio.Value) + ". ");
            if (this.DataFine != null)
                sb.Append("Data fine: " + UtilClient.DateTimeToString(this.DataFine.Value) + ". ");
            if (this.IdPdV != null && this.IdPdV.Count > 0)
                sb.Append("Id pacchetti di Versamento: " + this.IdPdV.ConcatenateDistinctValues(",") + ". ");
            // The document chunk shows both ids, so IdDocOriginale 7 with IdTipologia 2 gives 'Id
            // documento: 7 (Id tipologia: 2).'.
            if (this.IdDoc != null)
                sb.Append(string.Format("Id documento: {0} (Id tipologia: {1}). ", this.IdDoc.IdDocOriginale, this.IdDoc.IdTipologia));
            return sb.ToString().Trim();
        }
    }
}

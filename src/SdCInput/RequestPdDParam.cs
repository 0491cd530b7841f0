/*
 * Carries lists of PdV ids and document type entries as a data contract and renders them as one
 * readable line for display or logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarroVik.Conservazione;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using GarroVik.DalteDor;
using GarroVik.Extension;

namespace GarroVik.SdCInput
{
    [DataContract]
    public class RequestPdDParam
    {
        [DataMember]
        public List<String> ListIdPdV { get; set; }

        [DataMember]
        public List<DocTipologiaDalteDor> ListIdDoc { get; set; }

        /// <summary>
        /// Only lists with entries are added, each as a ","-joined part ending in ". "; Trim drops
        /// the trailing space, and two empty lists give "".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (ListIdPdV != null && ListIdPdV.Count > 0)
                sb.Append("Elenco Id PdV: " + ListIdPdV.ConcatenateDistinctValues(",") + ". ");
            if (ListIdDoc != null && ListIdDoc.Count > 0)
                sb.Append("Documenti: " + ListIdDoc.ConcatenateValues(",") + ". ");
            return sb.ToString().Trim();
        }
    }
}

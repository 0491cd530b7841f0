/*
 * Serializable record of one document check, holding its outcome, its kind and the date it was
 * performed.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract()]
    public class DocumentCheckSdC
    {
        [DataMember()]
        public CostantiSdC.EsitoCheckDocumento Esito { get; set; }
        [DataMember()]
        public CostantiSdC.TipoCheckDocumento Tipo { get; set; }
        [DataMember()]
        public DateTime DataControllo { get; set; }
    }
}

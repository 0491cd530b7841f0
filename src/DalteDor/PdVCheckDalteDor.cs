/*
 * Serializable record of one check, holding its name in Check, its outcome text in Esito and a
 * timestamp in Data.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class PdVCheckDalteDor
    {
        [DataMember]
        public string Check { get; set; }
        [DataMember]
        public string Esito { get; set; }
        [DataMember]
        public DateTime Data { get; set; }
        public PdVCheckDalteDor() { }
    }
}

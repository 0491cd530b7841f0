/*
 * Defines a serializable description of a storage entry: an id, a type, a text description, a
 * free-form configuration map and creation and modification audit fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class StorageDalteDor
    {
        [DataMember]
        public string Id { get; set; } = null;
        [DataMember]
        public string Tipo { get; set; } = null;
        [DataMember]
        public string Descrizione { get; set; } = null;
        /// <summary>
        /// Stays null until assigned, so callers must check before reading keys. Values are typed
        /// object, so a DataContract serializer can only round-trip values whose runtime types it
        /// knows.
        /// </summary>
        [DataMember]
        public Dictionary<string,object> Config { get; set; } = null;
        [DataMember]
        public string IdUtenteCreazione { get; set; } = null;
        [DataMember]
        public string UtenteCreazione { get; set; } = null;
        [DataMember]    
        public DateTime DataCreazione { get; set; } = default(DateTime);
        [DataMember]
        public string IdUtenteModifica { get; set; } = null;
        [DataMember]
        public string UtenteModifica { get; set; } = null;
        [DataMember]
        public DateTime DataModifica { get; set; } = default(DateTime);
    }


}

using System;

using System.Runtime.Serialization;


namespace GarroVik.DalteDor{
    /// <summary>
    /// Type and Description go on the wire under their property names.
    /// </summary>
    [DataContract]
    public class QueueOpTypeSdC {
        //Tipo di operazione nella coda di lavorazione
        private string type;
        [DataMember]
        public string Type {
            get { return type; }
            set { type = value; }
        }
        //Descrizione del tipo di operazione nella coda di lavoro
        private string description;
        [DataMember]
        public string Description {
            get { return description; }
            set { description = value; }
        }
        //Costruttore vuoto
        public QueueOpTypeSdC() {
        }
        /// <summary>
        /// Crea l'oggetto QueueOpTypeSdC
        /// </summary>
        /// <param name="type">Tipo di operazione</param>
        /// <param name="description">Descrizione tipo operazione</param>
        public QueueOpTypeSdC(string type, string description) {
            // Assigned through the properties, which add no validation, so null values are
            // accepted.
            Type = type;
            Description = description;
        }
    }
}

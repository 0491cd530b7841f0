using System;

using System.Runtime.Serialization;


namespace GarroVik.DalteDor{
    /// <summary>
    /// The Type property is stored in a field named idA. The wire name is still "Type".
    /// </summary>
    [DataContract]
    public class QueueOpTypeSdC {
        //Tipo di operazione nella coda di lavorazione
        private string idA;
        [DataMember]
        public string Type {
            get { return idA; }
            set { idA = value; }
        }
        //Descrizione del tipo di operazione nella coda di lavoro
        private string descrA;
        [DataMember]
        public string Description {
            get { return descrA; }
            set { descrA = value; }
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

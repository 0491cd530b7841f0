using System.Runtime.Serialization;


namespace GarroVik.DalteDor{
    /// <summary>
    /// Only members marked DataMember are serialized, and each goes on the wire under its property
    /// name, so renaming a property breaks existing clients.
    /// </summary>
    [DataContract]
    public class TipologiaMetaDataSdC{
        //Identifiativo progressivo del metadato
        private int numB;
        [DataMember]
        public int IndexNumber{
            get { return numB; }
            set { numB = value; }
        }
        //Nome del metadato
        private string nomeA;
        [DataMember]
        public string IndexName{
            get { return nomeA; }
            set { nomeA = value; }
        }
        //tipo del metadato
        private CostantiSdC.IndexTypes? tipoA;
        /// <summary>
        /// Nullable, so a metadata field can arrive with no type at all. Readers must handle null.
        /// </summary>
        [DataMember]
        public CostantiSdC.IndexTypes? IndexType{
            get { return tipoA; }
            set { tipoA = value; }
        }
        //booleano se obbligatorio o meno
        private bool requiredA;
        [DataMember]
        public bool Required{
            get { return requiredA; }
            set { requiredA = value; }
        }
        //espressione regolare
        private string regExpA;
        /// <summary>
        /// The pattern is carried as plain text. This class neither compiles nor checks it.
        /// </summary>
        [DataMember]
        public string RegEx{
            get { return regExpA; }
            set { regExpA = value; }
        }
    }
}

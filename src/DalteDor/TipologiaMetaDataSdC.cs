/*
 * Serializable description of one metadata field of a document type: its progressive number, name,
 * optional type, whether it is required and a regular expression, each exposed as a data member
 * for the wire.
 */
using System.Runtime.Serialization;


namespace GarroVik.DalteDor{
    [DataContract]
    public class TipologiaMetaDataSdC{
        //Identifiativo progressivo del metadato
        private int indexNumber;
        [DataMember]
        public int IndexNumber{
            get { return indexNumber; }
            set { indexNumber = value; }
        }
        //Nome del metadato
        private string indexName;
        [DataMember]
        public string IndexName{
            get { return indexName; }
            set { indexName = value; }
        }
        //tipo del metadato
        private CostantiSdC.IndexTypes? indexType;
        /// <summary>
        /// Nullable, so a field can carry no type at all, and null stays distinct from every
        /// CostantiSdC.IndexTypes value.
        /// </summary>
        [DataMember]
        public CostantiSdC.IndexTypes? IndexType{
            get { return indexType; }
            set { indexType = value; }
        }
        //booleano se obbligatorio o meno
        private bool required;
        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        [DataMember]
        public bool Required{
            get { return required; }
            set { required = value; }
        }
        //espressione regolare
        private string regEx;
        /// <summary>
        /// Kept only as text; nothing here compiles or checks the pattern.
        /// </summary>
        [DataMember]
        public string RegEx{
            get { return regEx; }
            set { regEx = value; }
        }
    }
}

/*
 * Serializable data contract for a document reference: a description, a URI, and a hash with the
 * name of the hash function used to compute it. All four members are plain strings and are never
 * validated or initialised here.
 */
using System.Runtime.Serialization;
using GarroVik.DalteDor;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class RelevantDocumentDalteDor
    {
        private string description;

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string uri;
        [DataMember]
        public string URI
        {
            get { return uri; }
            set { uri = value; }
        }

        private string hash;

        [DataMember]
        public string Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        /// <summary>
        /// Carries the algorithm name as free text, so a reader must check it before recomputing
        /// and comparing Hash.
        /// </summary>
        private string hashFunction;
        [DataMember]
        public string HashFunction
        {
            get { return hashFunction; }
            set { hashFunction = value; }
        }
    }
}

/*
 * Holds a second record of a similar shape, also made only of auto-properties serialized through
 * DataContract and DataMember, with no logic or validation between them.
 */
using System;
using System.Collections.Generic;

namespace GarroVik.DalteDor
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PdDDalteDor
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSetup { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdAzienda { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoHash { get; set; }

        /// <summary>
        /// The value is stored as given: no hash is computed or checked here, and TipoHash is just
        /// another string beside it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Boolean IsStorage { get; set; }

        /// <summary>
        /// Despite its singular name this member is a list of DocTipologiaPdVDalteDor objects, and
        /// it stays null until a caller assigns one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<DocTipologiaPdVDalteDor> IdDocOriginale { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdPdV { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdUtenteCreazione { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UtenteCreazione { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSoggettoFirma { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoggettoFirma { get; set; }

        /// <summary>
        /// This date is not nullable, so if it is never assigned it serializes as
        /// DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime DataCreazione { get; set; }
    }
}

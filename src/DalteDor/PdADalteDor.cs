/*
 * Holds one record as plain get/set properties for DataContract serialization, so only members
 * marked DataMember are written and read, each under its property name by default. No member
 * checks or updates another, so nothing keeps Annullato in step with the cancellation fields
 * beside it.
 */
using System;
using System.Collections.Generic;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// With DataContract in place, any property added without DataMember is left out of the
    /// serialized data.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PdADalteDor
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSetup { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdAzienda { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RagioneSociale { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodFiscale { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartitaIVA { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Boolean IsStorage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoHash { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdPdV { get; set; }

        /// <summary>
        /// The list is null until a caller assigns one, since nothing here creates it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<SoggettoLavoroDalteDor> Soggetti { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdUtenteCreazione { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UtenteCreazione { get; set; }

        /// <summary>
        /// This date is not nullable, so if it is never set it holds DateTime.MinValue and is
        /// serialized as that value instead of being left out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime DataCreazione { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime DataMarcatura { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Boolean Annullato { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdUtenteAnnulla { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UtenteAnnulla { get; set; }

        /// <summary>
        /// Unlike the other dates this one is nullable, so it can stay null, and setting Annullato
        /// does not fill it in.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DataAnnullato { get; set; }
    }
}

/*
 * Defines a serializable record for a subject, holding identity, contact, tax codes, role,
 * automatic-signature and time-stamp service credentials, and audit fields for creation and
 * modification. Every property is a DataMember, so all of them, including the credentials, are
 * written and read together whenever the object is serialized. Strings start null, the two flags
 * start false and both dates start at default(DateTime), which is DateTime.MinValue. The two
 * methods give read access to the tax codes and have no [DataMember], so they add nothing to the
 * serialized form.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class SoggettoDalteDor
    {
        [DataMember]
        public string Id { get; set; } = null;
        [DataMember]
        public string Nome { get; set; } = null;
        [DataMember]
        public string Cognome { get; set; } = null;
        [DataMember]
        public string RagioneSociale { get; set; } = null;
        [DataMember]
        public string Telefono { get; set; } = null;
        [DataMember]
        public string Cellulare { get; set; } = null;
        [DataMember]
        public string CodiceFiscale { get; set; } = null;
        [DataMember]
        public string PartitaIVA { get; set; } = null;
        /// <summary>
        /// Country code that goes with PartitaIVA; GetPartitaIVA passes it first and the number
        /// second.
        /// </summary>
        [DataMember]
        public string PartitaIVA_CodPaese { get; set; } = null;
        [DataMember]
        public string EMail { get; set; } = null;
        [DataMember]
        public string EMailPEC { get; set; } = null;
        [DataMember]
        public string Ruolo { get; set; } = null;
        [DataMember]
        public bool   SoggettoGiuridico { get; set; } = false;
        [DataMember]
        public string SoggettoCertificatoId { get; set; } = null;
        [DataMember]
        public string UrlServiceFirmaAutomatica { get; set; } = null;
        [DataMember]
        public string UserNameFirmaAutomatica { get; set; } = null;
        [DataMember]
        public string PasswordFirmaAutomatica { get; set; } = null;
        [DataMember]
        public string UrlServiceMarca { get; set; } = null;
        [DataMember]
        public string UserNameMarca { get; set; } = null;
        [DataMember]
        public string PasswordMarca { get; set; } = null;
        [DataMember]
        public bool   DelegaFirmaAutomatica { get; set; } = false;
        [DataMember]
        public string UtenteCreazione { get; set; } = null;
        [DataMember]
        public string IdUtenteCreazione { get; set; } = null;
        [DataMember]
        public DateTime DataCreazione { get; set; } = default(DateTime);
        [DataMember]
        public string UtenteModifica { get; set; } = null;
        [DataMember]
        public string IdUtenteModifica { get; set; } = null;
        [DataMember]
        public DateTime DataModifica { get; set; } = default(DateTime);

        /// <summary>
        /// Returns CodiceFiscale as stored, so an unset code comes back as null.
        /// </summary>
        public string GetCodFiscale()
        {
            return CodiceFiscale;
        }

        /// <summary>
        /// The result is whatever UtilClient.GetPartitaIVA builds from the country code and the
        /// number; the PartitaIVA property itself is left as it is.
        /// </summary>
        public string GetPartitaIVA()
        {
            return UtilClient.GetPartitaIVA(PartitaIVA_CodPaese, PartitaIVA);
        }

    }
}

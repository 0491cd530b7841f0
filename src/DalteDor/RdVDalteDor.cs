/*
 * Two plain data contracts that a DataContractSerializer-style serializer reads and writes by
 * property. Each property only stores or returns its private backing field, with no validation,
 * conversion or cross-field checks. The first class holds one record: identifiers, company and tax
 * strings, a hash, storage and counting values, creation details and a set of Annullato fields.
 * The second class holds one subject, with names, tax codes, a role and a signature flag. Neither
 * class references the other.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// The contract name and namespace come from the class and CLR namespace because none are
    /// given, so renaming either changes the serialized contract that existing peers expect.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RdVDalteDor
    {
        
        /// <summary>
        /// Backs the Id property, so the serialized member is named "Id"; renaming this field
        /// leaves the contract alone, but renaming the property does not.
        /// </summary>
        private string IdRdVField;
        
        private string IdSetupField;
        
        /// <summary>
        /// Value-type members such as this int have no null state; a payload that omits the member
        /// leaves 0, the same as an explicit 0.
        /// </summary>
        private int IdAziendaField;
        
        /// <summary>
        /// Stays null until it is assigned or deserialized, so callers must check for null before
        /// enumerating or adding.
        /// </summary>
        private System.Collections.Generic.List<long> IdTipologiaField;
        
        private string RagioneSocialeField;
        
        private string CodFiscaleField;
        
        private string PartitaIVAField;
        
        /// <summary>
        /// Paired with Hash below; the two are stored independently, and nothing here checks that
        /// they match.
        /// </summary>
        private string TipoHashField;
        
        private string HashField;
        
        private string IdPdVField;
        
        /// <summary>
        /// When the member is absent on deserialization this stays false, which cannot be told
        /// apart from a sent false.
        /// </summary>
        private bool IsStorageField;
        
        /// <summary>
        /// Stored as a 64-bit integer, so a peer using a narrower integer type could overflow on
        /// large values.
        /// </summary>
        private long NumPdVField;
        
        private string UrlXSLTField;
        
        private string IdUtenteField;
        
        private string UtenteField;
        
        private string IdSoggettoFirmaField;
        
        private string SoggettoFirmaField;
        
        /// <summary>
        /// Not nullable, unlike DataAnnullatoField, so an omitted value becomes DateTime.MinValue
        /// rather than null.
        /// </summary>
        private System.DateTime DataCreazioneField;
        
        /// <summary>
        /// Set independently of IdUtenteAnnullaField, UtenteAnnullaField and DataAnnullatoField, so
        /// a record can claim Annullato = true with those left null.
        /// </summary>
        private bool AnnullatoField;
        
        private string IdUtenteAnnullaField;
        
        private string UtenteAnnullaField;
        
        /// <summary>
        /// Nullable so that an absent date can be represented; null serializes as an explicit nil
        /// element rather than being dropped.
        /// </summary>
        private System.Nullable<System.DateTime> DataAnnullatoField;
        
        private string IdPdVVersamentoField;
        
        /// <summary>
        /// Members carry no Order value, so the serializer writes them alphabetically by member
        /// name (for example CodFiscale, then DataAnnullato, DataCreazione, Hash, Id …), not in
        /// declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id
        {
            get
            {
                return this.IdRdVField;
            }
            set
            {
                this.IdRdVField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSetup
        {
            get
            {
                return this.IdSetupField;
            }
            set
            {
                this.IdSetupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdAzienda
        {
            get
            {
                return this.IdAziendaField;
            }
            set
            {
                this.IdAziendaField = value;
            }
        }
        
        /// <summary>
        /// The setter stores the caller's list reference and the getter hands the same instance
        /// back, so outside changes to that list show up in this object.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<long> IdTipologia
        {
            get
            {
                return this.IdTipologiaField;
            }
            set
            {
                this.IdTipologiaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RagioneSociale
        {
            get
            {
                return this.RagioneSocialeField;
            }
            set
            {
                this.RagioneSocialeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodFiscale
        {
            get
            {
                return this.CodFiscaleField;
            }
            set
            {
                this.CodFiscaleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartitaIVA
        {
            get
            {
                return this.PartitaIVAField;
            }
            set
            {
                this.PartitaIVAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoHash
        {
            get
            {
                return this.TipoHashField;
            }
            set
            {
                this.TipoHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash
        {
            get
            {
                return this.HashField;
            }
            set
            {
                this.HashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdPdV
        {
            get
            {
                return this.IdPdVField;
            }
            set
            {
                this.IdPdVField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsStorage
        {
            get
            {
                return this.IsStorageField;
            }
            set
            {
                this.IsStorageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NumPdV
        {
            get
            {
                return this.NumPdVField;
            }
            set
            {
                this.NumPdVField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UrlXSLT
        {
            get
            {
                return this.UrlXSLTField;
            }
            set
            {
                this.UrlXSLTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdUtente
        {
            get
            {
                return this.IdUtenteField;
            }
            set
            {
                this.IdUtenteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Utente
        {
            get
            {
                return this.UtenteField;
            }
            set
            {
                this.UtenteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSoggettoFirma
        {
            get
            {
                return this.IdSoggettoFirmaField;
            }
            set
            {
                this.IdSoggettoFirmaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoggettoFirma
        {
            get
            {
                return this.SoggettoFirmaField;
            }
            set
            {
                this.SoggettoFirmaField = value;
            }
        }
        
        /// <summary>
        /// Kind and offset are whatever the assigning code supplies; nothing here converts to UTC
        /// or local time.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataCreazione
        {
            get
            {
                return this.DataCreazioneField;
            }
            set
            {
                this.DataCreazioneField = value;
            }
        }
        
        /// <summary>
        /// A plain flag with no side effects: setting it does not fill in DataAnnullato or the user
        /// fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Annullato
        {
            get
            {
                return this.AnnullatoField;
            }
            set
            {
                this.AnnullatoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdUtenteAnnulla
        {
            get
            {
                return this.IdUtenteAnnullaField;
            }
            set
            {
                this.IdUtenteAnnullaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UtenteAnnulla
        {
            get
            {
                return this.UtenteAnnullaField;
            }
            set
            {
                this.UtenteAnnullaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataAnnullato
        {
            get
            {
                return this.DataAnnullatoField;
            }
            set
            {
                this.DataAnnullatoField = value;
            }
        }
        
        /// <summary>
        /// Independent of IdPdV and NumPdV; no rule here ties the three values together.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdPdVVersamento
        {
            get
            {
                return this.IdPdVVersamentoField;
            }
            set
            {
                this.IdPdVVersamentoField = value;
            }
        }
    }
    
    /// <summary>
    /// Serialized separately from the first class even though both have a PartitaIVA member; the
    /// two contracts share no base type or fields.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SoggettoLavoroDalteDor
    {
        
        private string IdSoggettoField;
        
        private string MansioneField;
        
        /// <summary>
        /// Defaults to false when omitted from incoming data, so a missing value reads the same as
        /// a sent false.
        /// </summary>
        private bool FirmaRichiestaField;
        
        private string NomeField;
        
        private string CognomeField;
        
        private string CodiceFiscaleField;
        
        private string PartitaIVAField;
        
        private string RuoloField;
        
        /// <summary>
        /// Backs onto IdSoggettoField, and the member name on the wire is "IdSoggetto"; a null here
        /// is serialized as nil, not rejected.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdSoggetto
        {
            get
            {
                return this.IdSoggettoField;
            }
            set
            {
                this.IdSoggettoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mansione
        {
            get
            {
                return this.MansioneField;
            }
            set
            {
                this.MansioneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirmaRichiesta
        {
            get
            {
                return this.FirmaRichiestaField;
            }
            set
            {
                this.FirmaRichiestaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nome
        {
            get
            {
                return this.NomeField;
            }
            set
            {
                this.NomeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cognome
        {
            get
            {
                return this.CognomeField;
            }
            set
            {
                this.CognomeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodiceFiscale
        {
            get
            {
                return this.CodiceFiscaleField;
            }
            set
            {
                this.CodiceFiscaleField = value;
            }
        }
        
        /// <summary>
        /// Held apart from CodiceFiscale; neither value is checked for format or checked against
        /// the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartitaIVA
        {
            get
            {
                return this.PartitaIVAField;
            }
            set
            {
                this.PartitaIVAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ruolo
        {
            get
            {
                return this.RuoloField;
            }
            set
            {
                this.RuoloField = value;
            }
        }
    }
}

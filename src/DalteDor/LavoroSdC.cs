/*
 * Holds one LavoroSdC record as a WCF-style data contract. Each public property is a plain get/set
 * over a private backing field, with no validation, defaulting or cross-field logic. Because the
 * class is marked [DataContract], DataContractSerializer carries only the [DataMember] properties,
 * each under its own property name, so renaming a property changes the serialized form. The two
 * lists are the only state shared with callers, since they are handed out and stored by reference.
 * No call order is needed: a new or deserialized instance starts with every field at its default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// [DataContract] makes serialization opt-in, so the private fields below are never written
    /// directly; only the [DataMember] properties are.
    /// </summary>
    [DataContract]
    public class LavoroSdC
    {
        private string _Id;
        private string _IdSetup;
        /// <summary>
        /// Plain int, so a value missing from the incoming data deserializes as 0 and cannot be
        /// told apart from an explicit 0.
        /// </summary>
        private int _IdAzienda;
        private string _RagioneSociale;
        /// <summary>
        /// Null when absent rather than an empty list, so readers must check for null before
        /// enumerating.
        /// </summary>
        private List<long> _IdTipologie;
        private string _Descrizione;
        private string _FilterQuery;
        /// <summary>
        /// Defaults to false when absent, the same as an explicit false.
        /// </summary>
        private bool _ImprontaPre;
        private List<SoggettoLavoroDalteDor> _Soggetti;
        private String _PdAIntervalloGeneraz;
        private String _PdAStatoOperazione;
        /// <summary>
        /// Nullable, so null means the value was never set. The two creation/modification dates
        /// below are non-nullable and fall back to DateTime.MinValue instead.
        /// </summary>
        private DateTime? _PdADataInizioGeneraz;
        private DateTime? _PdADataFineGeneraz;
        private String _PdAErroreGeneraz;
        /// <summary>
        /// No range check anywhere in the class: 0 (the default when absent) or a negative number
        /// is stored as given.
        /// </summary>
        private Int32 _PdANumMaxPacchetti;
        private String _UtenteCreazione;
        private String _IdUtenteCreazione;
        private DateTime _DataCreazione;
        private String _UtenteModifica;
        private String _IdUtenteModifica;
        private DateTime _DataModifica;

        [DataMember]
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        
        [DataMember]
        public string IdSetup
        {
            get
            {
                return _IdSetup;
            }
            set
            {
                _IdSetup = value;
            }
        }
        
        [DataMember]
        public int IdAzienda
        {
            get
            {
                return _IdAzienda;
            }
            set
            {
                _IdAzienda = value;
            }
        }
        
        [DataMember]
        public string RagioneSociale
        {
            get
            {
                return _RagioneSociale;
            }
            set
            {
                _RagioneSociale = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the caller's list instance without copying it, so a later Add on that
        /// list, or on the list returned by the getter, changes this object too.
        /// </summary>
        [DataMember]
        public List<long> IdTipologie
        {
            get
            {
                return _IdTipologie;
            }
            set
            {
                _IdTipologie = value;
            }
        }
        
        [DataMember]
        public string Descrizione
        {
            get
            {
                return _Descrizione;
            }
            set
            {
                _Descrizione = value;
            }
        }
        
        [DataMember]
        public string FilterQuery
        {
            get
            {
                return _FilterQuery;
            }
            set
            {
                _FilterQuery = value;
            }
        }
        
        [DataMember]
        public bool ImprontaPre
        {
            get
            {
                return _ImprontaPre;
            }
            set
            {
                _ImprontaPre = value;
            }
        }
        
        /// <summary>
        /// Same reference semantics as IdTipologie: the stored list is the caller's own instance,
        /// and it may be null.
        /// </summary>
        [DataMember]
        public List<SoggettoLavoroDalteDor> Soggetti
        {
            get
            {
                return _Soggetti;
            }
            set
            {
                _Soggetti = value;
            }
        }
        
        [DataMember]
        public String PdAIntervalloGeneraz
        {
            get
            {
                return _PdAIntervalloGeneraz;
            }
            set
            {
                _PdAIntervalloGeneraz = value;
            }
        }
        
        [DataMember]
        public String PdAStatoOperazione
        {
            get
            {
                return _PdAStatoOperazione;
            }
            set
            {
                _PdAStatoOperazione = value;
            }
        }
        
        [DataMember]
        public DateTime? PdADataInizioGeneraz
        {
            get
            {
                return _PdADataInizioGeneraz;
            }
            set
            {
                _PdADataInizioGeneraz = value;
            }
        }
        
        [DataMember]
        public DateTime? PdADataFineGeneraz
        {
            get
            {
                return _PdADataFineGeneraz;
            }
            set
            {
                _PdADataFineGeneraz = value;
            }
        }
        
        [DataMember]
        public String PdAErroreGeneraz
        {
            get
            {
                return _PdAErroreGeneraz;
            }
            set
            {
                _PdAErroreGeneraz = value;
            }
        }
        
        [DataMember]
        public Int32 PdANumMaxPacchetti
        {
            get
            {
                return _PdANumMaxPacchetti;
            }
            set
            {
                _PdANumMaxPacchetti = value;
            }
        }

        [DataMember]
        public String UtenteCreazione
        {
            get
            {
                return _UtenteCreazione;
            }
            set
            {
                _UtenteCreazione = value;
            }
        }
        
        [DataMember]
        public String IdUtenteCreazione
        {
            get
            {
                return _IdUtenteCreazione;
            }
            set
            {
                _IdUtenteCreazione = value;
            }
        }
        
        /// <summary>
        /// The setter only assigns. It does not stamp the current time or adjust DateTime.Kind, so
        /// the caller supplies the exact value to keep.
        /// </summary>
        [DataMember]
        public DateTime DataCreazione
        {
            get
            {
                return _DataCreazione;
            }
            set
            {
                _DataCreazione = value;
            }
        }

        [DataMember]
        public String UtenteModifica
        {
            get
            {
                return _UtenteModifica;
            }
            set
            {
                _UtenteModifica = value;
            }
        }
        
        [DataMember]
        public String IdUtenteModifica
        {
            get
            {
                return _IdUtenteModifica;
            }
            set
            {
                _IdUtenteModifica = value;
            }
        }
        
        /// <summary>
        /// Nothing enforces ordering against DataCreazione. Any DateTime is accepted, including
        /// DateTime.MinValue when the member is missing on deserialization.
        /// </summary>
        [DataMember]
        public DateTime DataModifica
        {
            get
            {
                return _DataModifica;
            }
            set
            {
                _DataModifica = value;
            }
        }
    }
}

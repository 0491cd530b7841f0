/*
 * Declares serializable data contracts. QueueOpDalteDor records one queued operation: its
 * parameters, state, timing, errors, warnings, progress and audit fields. IdAziendaDalteDor pairs
 * a setup id with a company id, and IdAziendaDalteDorComparer supplies value equality so such
 * pairs can key a dictionary. ReportPdVDalteDor holds per-type document, page and size counts, and
 * ReportPdADalteDor adds one more count to it. Most members are plain property wrappers over
 * private fields; logic sits in the QueueOpDalteDor constructor, the HasErrors and HasWarnings
 * getters, the comparer and the ToString overrides.
 */
namespace GarroVik.DalteDor {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;

    #region Data

    /// <summary>
    /// Only the [DataMember] properties are serialized, not the backing fields, so a new field
    /// needs a matching attributed property with both getter and setter to round-trip.
    /// </summary>
    [DataContract]
    public class QueueOpDalteDor {
        string _id;
        string _idSetup;
        int? _idAzienda;
        string _opType;
        /// <summary>
        /// The constructor sets this to an empty dictionary. DataContractSerializer does not run
        /// constructors when deserializing, so after a round-trip it holds only what the payload
        /// carried. Object-typed values also need types the serializer knows.
        /// </summary>
        Dictionary<string, object> _parameters;
        string _opStato;
        DateTime? _opDataInizio;
        DateTime? _opDataFine;
        /// <summary>
        /// OpErrors and OpWarnings start as null, not as empty lists; HasErrors and HasWarnings
        /// treat null and empty the same way.
        /// </summary>
        List<string> _opErrors;
        List<string> _opWarnings;
        string _opResult;
        string _opFase;
        int? _opProgress;
        bool _opCompleted;
        string _idUtenteCreazione;
        string _utenteCreazione;
        /// <summary>
        /// DataCreazione and DataModifica are non-nullable, so an instance that never had them set
        /// carries DateTime.MinValue rather than a missing value.
        /// </summary>
        DateTime _dataCreazione;
        string _idUtenteModifica;
        string _utenteModifica;
        DateTime _dataModifica;

        /// <summary>
        /// Only Parameters is initialised here; every other reference member stays null until
        /// assigned.
        /// </summary>
        public QueueOpDalteDor() {
            this.Parameters = new Dictionary<string, object>();
        }

        [DataMember]
        public string Id {
            get {
                return this._id;
            }
            set {
                this._id = value;
            }
        }

        [DataMember]
        public string IdSetup {
            get {
                return this._idSetup;
            }
            set {
                this._idSetup = value;
            }
        }

        [DataMember]
        public int? IdAzienda {
            get {
                return this._idAzienda;
            }
            set {
                this._idAzienda = value;
            }
        }

        [DataMember]
        public string OpType {
            get {
                return this._opType;
            }
            set {
                this._opType = value;
            }
        }

        [DataMember]
        public Dictionary<string, object> Parameters {
            get {
                return this._parameters;
            }
            set {
                this._parameters = value;
            }
        }

        [DataMember]
        public string OpStato {
            get {
                return this._opStato;
            }
            set {
                this._opStato = value;
            }
        }

        [DataMember]
        public DateTime? OpDataInizio {
            get {
                return this._opDataInizio;
            }
            set {
                this._opDataInizio = value;
            }
        }

        [DataMember]
        public DateTime? OpDataFine {
            get {
                return this._opDataFine;
            }
            set {
                this._opDataFine = value;
            }
        }

        /// <summary>
        /// The value is computed on every read from OpErrors. The empty private setter exists
        /// because a DataMember property needs a setter, and any incoming value is discarded. For
        /// example, OpErrors null gives false, an empty list gives false, and ["timeout"] gives
        /// true.
        /// </summary>
        [DataMember]
        public bool HasErrors {
            get { return  null != this.OpErrors && 0 != this.OpErrors.Count; }

            private set { }
        }

        /// <summary>
        /// Same pattern as HasErrors, applied to OpWarnings. A serialized value is ignored on
        /// read-back and always recomputed from the list.
        /// </summary>
        [DataMember]
        public bool HasWarnings {
            get { return null != this.OpWarnings && 0 != this.OpWarnings.Count; }

            private set { }
        }

        [DataMember]
        public List<string> OpErrors {
            get {
                return this._opErrors;
            }
            set {
                this._opErrors = value;
            }
        }

        [DataMember]
        public List<string> OpWarnings {
            get {
                return this._opWarnings;
            }
            set {
                this._opWarnings = value;
            }
        }

        [DataMember]
        public string OpResult {
            get {
                return this._opResult;
            }
            set {
                this._opResult = value;
            }
        }

        [DataMember]
        public string OpFase {
            get {
                return this._opFase;
            }
            set {
                this._opFase = value;
            }
        }

        /// <summary>
        /// Nullable, with no range check, so null can mark "no progress reported" apart from 0.
        /// Callers decide what scale the number uses.
        /// </summary>
        [DataMember]
        public int? OpProgress {
            get {
                return this._opProgress;
            }
            set {
                this._opProgress = value;
            }
        }

        /// <summary>
        /// Stored independently of OpStato, OpDataFine and OpProgress; nothing here keeps these
        /// fields consistent with one another.
        /// </summary>
        [DataMember]
        public bool OpCompleted {
            get {
                return this._opCompleted;
            }
            set {
                this._opCompleted = value;
            }
        }

        [DataMember]
        public string IdUtenteCreazione {
            get {
                return this._idUtenteCreazione;
            }
            set {
                this._idUtenteCreazione = value;
            }
        }

        [DataMember]
        public string UtenteCreazione {
            get {
                return this._utenteCreazione;
            }
            set {
                this._utenteCreazione = value;
            }
        }

        [DataMember]
        public DateTime DataCreazione {
            get {
                return this._dataCreazione;
            }
            set {
                this._dataCreazione = value;
            }
        }

        [DataMember]
        public string IdUtenteModifica {
            get {
                return this._idUtenteModifica;
            }
            set {
                this._idUtenteModifica = value;
            }
        }

        [DataMember]
        public string UtenteModifica {
            get {
                return this._utenteModifica;
            }
            set {
                this._utenteModifica = value;
            }
        }

        [DataMember]
        public DateTime DataModifica {
            get {
                return this._dataModifica;
            }
            set {
                this._dataModifica = value;
            }
        }
    }

    /// <summary>
    /// Composite key of setup id and company id; used as a Dictionary key together with
    /// IdAziendaDalteDorComparer, since this class does not override Equals or GetHashCode itself.
    /// </summary>
    [DataContract]
    public class IdAziendaDalteDor {
        string _idSetup;
        /// <summary>
        /// Non-nullable here, unlike QueueOpDalteDor.IdAzienda, so a key built with the
        /// parameterless constructor has company id 0.
        /// </summary>
        int _idAzienda;

        [DataMember]
        public string IdSetup {
            get {
                return this._idSetup;
            }
            set {
                this._idSetup = value;
            }
        }

        [DataMember]
        public int IdAzienda {
            get {
                return this._idAzienda;
            }
            set {
                this._idAzienda = value;
            }
        }

        public IdAziendaDalteDor() { }
        public IdAziendaDalteDor(string idSetup, int idAzienda) {
            this.IdSetup = idSetup;
            this.IdAzienda = idAzienda;
        }

        /// <summary>
        /// For example, new IdAziendaDalteDor("S1", 7) gives "Id setup: S1. Id azienda: 7".
        /// </summary>
        public override string ToString() {
            return string.Format("Id setup: {0}. Id azienda: {1}", IdSetup, IdAzienda);
        }
    }

    /// <summary>
    /// Controllo di ugulaganza per l'indice di Dictionary
    /// </summary>
    public class IdAziendaDalteDorComparer : IEqualityComparer<IdAziendaDalteDor> {
        /// <summary>
        /// Two nulls are equal and a single null is unequal. Otherwise IdSetup is compared with
        /// string ==, which is ordinal and case-sensitive, so "s1" and "S1" are different keys,
        /// while two null IdSetup values match.
        /// </summary>
        public bool Equals(IdAziendaDalteDor x, IdAziendaDalteDor y) {
            if(x == null && y == null)
                return true;

            return (null != x && null != y) && (x.IdSetup == y.IdSetup) && (x.IdAzienda == y.IdAzienda);
        }

        /// <summary>
        /// This hash must agree with Equals: equal keys share IdSetup and IdAzienda, so they get
        /// equal hashes. Unchecked lets the multiply by 397 wrap instead of throwing on overflow.
        /// For example, IdSetup null and IdAzienda 5 give 0 * 397 ^ 5 = 5. A null obj is
        /// dereferenced, but Dictionary rejects null keys before hashing.
        /// </summary>
        public int GetHashCode(IdAziendaDalteDor obj) {
            unchecked {
                return ((obj.IdSetup != null ? obj.IdSetup.GetHashCode() : 0) * 397) ^ obj.IdAzienda.GetHashCode();
            }
        }
    }

    /// <summary>
    /// Inherits every data member of ReportPdVDalteDor; the base class is itself a DataContract,
    /// which the serializer needs to include the inherited members.
    /// </summary>
    [DataContract]
    public class ReportPdADalteDor : ReportPdVDalteDor {
        /// <summary>
        /// Counted as a long like the base class's NumPdV, NumDoc and NumPagine.
        /// </summary>
        private long _numPdA;
        [DataMember]
        public long NumPdA {
            get {
                return this._numPdA;
            }
            set {
                this._numPdA = value;
            }
        }

    }

    [DataContract]
    public class ReportPdVDalteDor {
        string _idSetup;
        int _idAzienda;
        DateTime _data;
        /// <summary>
        /// Numeric type id, matched by DocTipologiaDalteDor.IdTipologia. Tipologia holds the type
        /// as text alongside it.
        /// </summary>
        long _idTipologia;
        /// <summary>
        /// Nullable, so a row can leave the reference year unset instead of using 0.
        /// </summary>
        int? _annoRiferimentoDoc;
        string _tipologia;
        long _numPdV;
        long _numDoc;
        long _numPagine;
        /// <summary>
        /// Nullable unlike NumPagine, so null (count not provided) stays distinct from a count of
        /// zero.
        /// </summary>
        long? _numPagineContabili;
        /// <summary>
        /// An int of kilobytes, nullable, while the total size in DimensioneKB below is a
        /// non-nullable decimal that can hold fractional kilobytes.
        /// </summary>
        int? _pageSizeDocKB;
        decimal _dimensioneKB;

        [DataMember]
        public string IdSetup {
            get {
                return this._idSetup;
            }
            set {
                this._idSetup = value;
            }
        }

        [DataMember]
        public int IdAzienda {
            get {
                return this._idAzienda;
            }
            set {
                this._idAzienda = value;
            }
        }

        [DataMember]
        public DateTime Data {
            get {
                return this._data;
            }
            set {
                this._data = value;
            }
        }

        [DataMember]
        public long IdTipologia {
            get {
                return this._idTipologia;
            }
            set {
                this._idTipologia = value;
            }
        }

        [DataMember]
        public int? AnnoRiferimentoDoc {
            get {
                return this._annoRiferimentoDoc;
            }
            set {
                this._annoRiferimentoDoc = value;
            }
        }

        [DataMember]
        public string Tipologia {
            get {
                return this._tipologia;
            }
            set {
                this._tipologia = value;
            }
        }

        [DataMember]
        public long NumPdV {
            get {
                return this._numPdV;
            }
            set {
                this._numPdV = value;
            }
        }

        [DataMember]
        public long NumDoc {
            get {
                return this._numDoc;
            }
            set {
                this._numDoc = value;
            }
        }

        [DataMember]
        public long NumPagine {
            get {
                return this._numPagine;
            }
            set {
                this._numPagine = value;
            }
        }

        [DataMember]
        public long? NumPagineContabili {
            get {
                return this._numPagineContabili;
            }
            set {
                this._numPagineContabili = value;
            }
        }

        [DataMember]
        public int? PageSizeDocKB {
            get {
                return this._pageSizeDocKB;
            }
            set {
                this._pageSizeDocKB = value;
            }
        }

        [DataMember]
        public decimal DimensioneKB {
            get {
                return this._dimensioneKB;
            }
            set {
                this._dimensioneKB = value;
            }
        }
    }

    /// <summary>
    /// Links a document id to its document type id; IdTipologia matches the field of the same name
    /// in ReportPdVDalteDor.
    /// </summary>
    [DataContract]
    public class DocTipologiaDalteDor {
        long _idTipologia;
        /// <summary>
        /// Kept as a string, unlike the numeric IdTipologia, so ids are compared as text wherever
        /// they are matched.
        /// </summary>
        string _idDocOriginale;

        [DataMember]
        public long IdTipologia {
            get {
                return this._idTipologia;
            }
            set {
                this._idTipologia = value;
            }
        }

        [DataMember]
        public string IdDocOriginale {
            get {
                return this._idDocOriginale;
            }
            set {
                this._idDocOriginale = value;
            }
        }

        /// <summary>
        /// The parameterless constructor leaves IdTipologia at 0 and IdDocOriginale null until both
        /// are set.
        /// </summary>
        public DocTipologiaDalteDor() { }
        public DocTipologiaDalteDor(long idTip, string idDocOrig) {
            this.IdTipologia = idTip;
            this.IdDocOriginale = idDocOrig;
        }

        /// <summary>
        /// For example, new DocTipologiaDalteDor(12, "D-4") gives "Id tipologia: 12. Id doc.: D-4".
        /// </summary>
        public override string ToString() {
            return string.Format("Id tipologia: {0}. Id doc.: {1}", IdTipologia, IdDocOriginale);
        }
    }
    #endregion


}

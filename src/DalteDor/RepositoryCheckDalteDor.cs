/*
 * Serializable data contract describing one check run against a repository. It holds the check's
 * type, open-ended parameters, state, phase, progress, start and end times, result text, error and
 * warning lists, and creation and modification audit data. HasErrors and HasWarnings are derived
 * from the two lists rather than stored, so they stay consistent with them. The constructor only
 * sets up an empty parameter dictionary; every other member starts at its type's default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GarroVik.DalteDor;
namespace GarroVik.DalteDor
{
    [DataContract ]
    public class RepositoryCheckDalteDor
    {
        private string id;
        [DataMember]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string checkType;
        [DataMember]
        public string CheckType
        {
            get { return checkType; }
            set { checkType = value; }
        }
        /// <summary>
        /// Values are typed as object, so any value type stored here must be one the data contract
        /// serializer can resolve when it writes or reads the dictionary.
        /// </summary>
        private Dictionary<string,Object> parameters;
        [DataMember]
        public Dictionary<string,Object> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        private string checkStato;
        [DataMember]
        public string CheckStato
        {
            get { return checkStato; }
            set { checkStato = value; }
        }

        /// <summary>
        /// The start and end times are nullable, so a check that has not started or finished can
        /// leave them unset, unlike the audit dates below.
        /// </summary>
        private DateTime? checkDataInizio;
        [DataMember]
        public DateTime? CheckDataInizio
        {
            get { return checkDataInizio; }
            set { checkDataInizio = value; }
        }
        private DateTime? checkDataFine;
        [DataMember]
        public DateTime? CheckDataFine
        {
            get { return checkDataFine; }
            set { checkDataFine = value; }
        }
        /// <summary>
        /// Computed on every read, for example: null list gives false, empty list gives false, one
        /// entry gives true.
        /// </summary>
        [DataMember]
        public bool HasErrors
        {
            get { return this.CheckErrors != null && this.CheckErrors.Count > 0; }
            // The empty private setter lets the data contract serializer accept this member on
            // read, but it throws any incoming value away, so the getter always reflects
            // CheckErrors.
            private set { }
        }

        /// <summary>
        /// Same rule as HasErrors, applied to CheckWarnings; a missing list counts as no warnings.
        /// </summary>
        [DataMember]
        public bool HasWarnings
        {
            get { return this.CheckWarnings != null && this.CheckWarnings.Count > 0; }
            private set { }
        }

        private List<string> checkErrors;
        [DataMember]
        public List<string> CheckErrors
        {
            get { return checkErrors; }
            set { checkErrors = value; }
        }
        private List<string> checkWarnings;
        [DataMember]
        public List<string> CheckWarnings
        {
            get { return checkWarnings; }
            set { checkWarnings = value; }
        }
        private string checkResult;
        [DataMember]
        public string CheckResult
        {
            get { return checkResult; }
            set { checkResult = value; }
        }
        private string checkFase;
        [DataMember]
        public string CheckFase
        {
            get { return checkFase; }
            set { checkFase = value; }
        }
        /// <summary>
        /// Progress stays null until it is set; nothing here bounds it to a percentage range.
        /// </summary>
        private Nullable<int> checkProgress;
        [DataMember]
        public Nullable<int> CheckProgress
        {
            get { return checkProgress; }
            set { checkProgress = value; }
        }
        private string idUtenteCreazione;
        [DataMember]
        public string IdUtenteCreazione
        {
            get { return idUtenteCreazione; }
            set { idUtenteCreazione = value; }
        }
        private string utenteCreazione;
        [DataMember]
        public string UtenteCreazione
        {
            get { return utenteCreazione; }
            set { utenteCreazione = value; }
        }
        /// <summary>
        /// Not nullable, so an unset creation date reads as DateTime.MinValue rather than null; the
        /// same holds for DataModifica.
        /// </summary>
        private DateTime dataCreazione;
        [DataMember]
        public DateTime DataCreazione
        {
            get { return dataCreazione; }
            set { dataCreazione = value; }
        }
        private string idUtenteModifica;
        [DataMember]
        public string IdUtenteModifica
        {
            get { return idUtenteModifica; }
            set { idUtenteModifica = value; }
        }
        private string utenteModifica;
        [DataMember]
        public string UtenteModifica
        {
            get { return utenteModifica; }
            set { utenteModifica = value; }
        }
        private DateTime dataModifica;
        [DataMember]
        public DateTime DataModifica
        {
            get { return dataModifica; }
            set { dataModifica = value; }
        }

        public RepositoryCheckDalteDor()
        {
            // The data contract serializer does not run constructors, so a deserialized instance
            // has Parameters only if the payload carries it; this empty dictionary applies to
            // instances built in code.
            parameters = new Dictionary<string, object>();
        }

    }
}

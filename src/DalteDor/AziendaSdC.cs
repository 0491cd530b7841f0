/*
 * Holds a flat set of values for one AziendaSdC record so they can be carried through the data
 * contract serializer. Each public property reads and writes its own private backing field, with
 * no checks, conversions or side effects. Instances share no state and need no call order: callers
 * set whichever properties they need, and the serializer reads them all back through the getters.
 * No value is validated or derived here.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace GarroVik.DalteDor
{
    /// <summary>
    /// Only members marked DataMember are written, and here that is every property. With no Name
    /// given, the wire names are the property names, so renaming a property changes the contract.
    /// With no Order set, the serializer writes the members in alphabetical order.
    /// </summary>
    [DataContract]
    public class AziendaSdC
    {
        /// <summary>
        /// Every reference-type and nullable field starts as null, so an unset string property
        /// reads back as null rather than as an empty string.
        /// </summary>
        private string _id = null;
        private string _idSetup = null;
        /// <summary>
        /// Unlike Id, which is a string, this key is an int, and its default of 0 cannot be told
        /// apart from an explicit 0.
        /// </summary>
        private int _idAzienda = 0;
        private string _idSoggettoFirmaDoc = null;
        private string _idSoggettoRdC = null;
        private string _idSoggettoOperatore = null;
        private string _idSoggettoRespSdC = null;
        private string _idSoggettoFirma = null;
        private string _codiceFiscale = null;
        private string _partitaIVA = null;
        private string _partitaIVA_CodPaese = null;
        private string _codiceIPA = null;
        private string _ragioneSociale = null;
        /// <summary>
        /// Nullable, so a missing size can be told apart from a size of 0. A record that never set
        /// it reads back null, not 0.
        /// </summary>
        private int? _pageSizeDocKB = null;
        private string _idStorage = null;
        private string _rdvIntervalloGeneraz = null;
        private string _rdvStatoOperazione = null;
        /// <summary>
        /// Both generation timestamps are nullable, so either can be missing on its own. Nothing
        /// here checks that the start comes before the end.
        /// </summary>
        private DateTime? _rdvDataInizioGeneraz = null;
        private DateTime? _rdvDataFineGeneraz = null;
        /// <summary>
        /// A plain int that defaults to 0, so "never set" and an explicit limit of 0 look the same
        /// to anyone reading this property.
        /// </summary>
        private int _rdvNumMaxPacchetti = 0;
        private string _rdvErroreGeneraz = null;
        private bool _rdvInviaMail = false;
        private string _rdvIndirizzoMail = null;
        private string _idWebhookEndpoint = null;
        private string _idUtenteCreazione = null;
        private string _utenteCreazione = null;
        /// <summary>
        /// DateTime.MinValue equals default(DateTime). That keeps this initializer in line with
        /// what deserialization leaves when the member is absent, since the data contract
        /// serializer does not run constructors or field initializers.
        /// </summary>
        private DateTime _dataCreazione = DateTime.MinValue;
        private string _idUtenteModifica = null;
        private string _utenteModifica = null;
        private DateTime _dataModifica = DateTime.MinValue;

        /// <summary>
        /// Accessors like this one only store and return the backing field. Any rule a caller
        /// relies on, such as a non-null id, has to be enforced before the value is set.
        /// </summary>
        [DataMember]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string IdSetup
        {
            get { return _idSetup; }
            set { _idSetup = value; }
        }

        [DataMember]
        public int IdAzienda
        {
            get { return _idAzienda; }
            set { _idAzienda = value; }
        }

        [DataMember]
        public string IdSoggettoFirmaDoc
        {
            get { return _idSoggettoFirmaDoc; }
            set { _idSoggettoFirmaDoc = value; }
        }

        [DataMember]
        public string IdSoggettoRdC
        {
            get { return _idSoggettoRdC; }
            set { _idSoggettoRdC = value; }
        }

        [DataMember]
        public string IdSoggettoOperatore
        {
            get { return _idSoggettoOperatore; }
            set { _idSoggettoOperatore = value; }
        }

        [DataMember]
        public string IdSoggettoRespSdC
        {
            get { return _idSoggettoRespSdC; }
            set { _idSoggettoRespSdC = value; }
        }

        [DataMember]
        public string IdSoggettoFirma
        {
            get { return _idSoggettoFirma; }
            set { _idSoggettoFirma = value; }
        }

        [DataMember]
        public string CodiceFiscale
        {
            get { return _codiceFiscale; }
            set { _codiceFiscale = value; }
        }

        [DataMember]
        public string PartitaIVA
        {
            get { return _partitaIVA; }
            set { _partitaIVA = value; }
        }

        [DataMember]
        public string PartitaIVA_CodPaese
        {
            get { return _partitaIVA_CodPaese; }
            set { _partitaIVA_CodPaese = value; }
        }

        [DataMember]
        public string CodiceIPA
        {
            get { return _codiceIPA; }
            set { _codiceIPA = value; }
        }

        [DataMember]
        public string RagioneSociale
        {
            get { return _ragioneSociale; }
            set { _ragioneSociale = value; }
        }

        [DataMember]
        public int? PageSizeDocKB
        {
            get { return _pageSizeDocKB; }
            set { _pageSizeDocKB = value; }
        }

        [DataMember]
        public string IdStorage
        {
            get { return _idStorage; }
            set { _idStorage = value; }
        }

        [DataMember]
        public string RdVIntervalloGeneraz
        {
            get { return _rdvIntervalloGeneraz; }
            set { _rdvIntervalloGeneraz = value; }
        }

        [DataMember]
        public string RdVStatoOperazione
        {
            get { return _rdvStatoOperazione; }
            set { _rdvStatoOperazione = value; }
        }

        [DataMember]
        public DateTime? RdVDataInizioGeneraz
        {
            get { return _rdvDataInizioGeneraz; }
            set { _rdvDataInizioGeneraz = value; }
        }

        [DataMember]
        public DateTime? RdVDataFineGeneraz
        {
            get { return _rdvDataFineGeneraz; }
            set { _rdvDataFineGeneraz = value; }
        }

        [DataMember]
        public int RdVNumMaxPacchetti
        {
            get { return _rdvNumMaxPacchetti; }
            set { _rdvNumMaxPacchetti = value; }
        }

        [DataMember]
        public string RdVErroreGeneraz
        {
            get { return _rdvErroreGeneraz; }
            set { _rdvErroreGeneraz = value; }
        }

        /// <summary>
        /// Defaults to false. Nothing here ties it to RdVIndirizzoMail, so the flag can be true
        /// while the address is null.
        /// </summary>
        [DataMember]
        public bool RdVInviaMail
        {
            get { return _rdvInviaMail; }
            set { _rdvInviaMail = value; }
        }

        [DataMember]
        public string RdVIndirizzoMail
        {
            get { return _rdvIndirizzoMail; }
            set { _rdvIndirizzoMail = value; }
        }

        [DataMember]
        public string IdWebhookEndpoint
        {
            get { return _idWebhookEndpoint; }
            set { _idWebhookEndpoint = value; }
        }

        [DataMember]
        public string IdUtenteCreazione
        {
            get { return _idUtenteCreazione; }
            set { _idUtenteCreazione = value; }
        }

        [DataMember]
        public string UtenteCreazione
        {
            get { return _utenteCreazione; }
            set { _utenteCreazione = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset creation date is serialized as DateTime.MinValue rather than
        /// being left out or sent as null.
        /// </summary>
        [DataMember]
        public DateTime DataCreazione
        {
            get { return _dataCreazione; }
            set { _dataCreazione = value; }
        }

        [DataMember]
        public string IdUtenteModifica
        {
            get { return _idUtenteModifica; }
            set { _idUtenteModifica = value; }
        }

        [DataMember]
        public string UtenteModifica
        {
            get { return _utenteModifica; }
            set { _utenteModifica = value; }
        }

        /// <summary>
        /// Like DataCreazione, this date has no link to the creation fields. Setting it does not
        /// update the creation date or the paired user id and name fields.
        /// </summary>
        [DataMember]
        public DateTime DataModifica
        {
            get { return _dataModifica; }
            set { _dataModifica = value; }
        }
    }
}

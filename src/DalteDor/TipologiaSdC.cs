using System;
using System.Collections.Generic;

using System.Runtime.Serialization;


namespace GarroVik.DalteDor{
    /// <summary>
    /// A WCF data contract. The wire names are the property names, not the backing fields.
    /// </summary>
    [DataContract]
    public class TipologiaSdC{
        //Identificativo univoco della tipologia di documento
        private string id;
        [DataMember]
        public string Id{
            get { return id; }
            set { id = value; }
        }
        //Identificativo setup utilizzato del documento
        private string idSetup;
        [DataMember]
        public string IdSetup {
            get { return idSetup; }
            set { idSetup = value; }
        }
        //Azienda di riferimento del documento
        private int idAzienda;
        [DataMember]
        public int IdAzienda{
            get { return idAzienda; }
            set { idAzienda = value; }
        }
        //Identificativo progressivo della tipologia del documento
        private long idTipologia;
        /// <summary>
        /// This numeric id is separate from the string Id above. The two can be set independently.
        /// </summary>
        [DataMember]
        public long IdTipologia {
            get { return idTipologia; }
            set { idTipologia = value; }
        }
        //Descrizione della tipologia di documento
        private string descrizione;
        [DataMember]
        public string Descrizione{
            get { return descrizione; }
            set { descrizione = value; }
        }
        //Variabile booleana se richiesta validazione esterna
        private bool richiestaValidazioneEsterna;
        [DataMember]
        public bool RichiestaValidazioneEsterna {
            get { return richiestaValidazioneEsterna; }
            set { richiestaValidazioneEsterna = value; }
        }
        //string intervallo per la generazione del pacchetto di distribuzione
        private string pdSIntervalloGeneraz;
        /// <summary>
        /// Kept as a free string. Nothing here parses or checks its format.
        /// </summary>
        [DataMember]
        public string PdSIntervalloGeneraz {
            get { return pdSIntervalloGeneraz; }
            set { pdSIntervalloGeneraz = value; }
        }
        //Numero Massimo Documenti per PdD
        private int pdSNumMaxPacchetti;
        /// <summary>
        /// A plain int with no bounds check. Zero or a negative value passes through unchanged.
        /// </summary>
        [DataMember]
        public int PdSNumMaxPacchetti {
            get { return pdSNumMaxPacchetti; }
            set { pdSNumMaxPacchetti = value; }
        }
        //Variabile booleana se inviare mail per PdD
        private bool pdSInviaMail;
        [DataMember]
        public bool PdSInviaMail {
            get { return pdSInviaMail; }
            set { pdSInviaMail = value; }
        }
        //Indirizzo mail per PdD
        private string pdSIndirizzoMail;
        /// <summary>
        /// Stored whether or not PdSInviaMail is true. Nothing here ties the two together.
        /// </summary>
        [DataMember]
        public string PdSIndirizzoMail {
            get { return pdSIndirizzoMail; }
            set { pdSIndirizzoMail = value; }
        }
        //Collezione dei metadati della tipologia di documento
        private List<TipologiaMetaDataSdC> metaData;
        /// <summary>
        /// No initializer and no constructor, so this list, TagsPIndex and MassimarioScarto stay
        /// null unless set or sent.
        /// </summary>
        [DataMember]
        public List<TipologiaMetaDataSdC> MetaData{
            get { return metaData; }
            set { metaData = value; }
        }
        //Collezione dei tag PIndex della tipologia di documento
        private List<TagPIndexDalteDor> tagsPIndex;
        [DataMember]
        public List<TagPIndexDalteDor> TagsPIndex {
            get { return tagsPIndex; }
            set { tagsPIndex = value; }
        }
        //Massimario di scarto della tipologia di documento
        private TipologiaMassimarioScartoDalteDor massimarioScarto;
        [DataMember]
        public TipologiaMassimarioScartoDalteDor MassimarioScarto {
            get { return massimarioScarto; }
            set { massimarioScarto = value; }
        }
        //id dell'endpoint webhook della tipologia di documento
        private string idWebhookEndpoint;
        [DataMember]
        public string IdWebhookEndpoint {
            get { return idWebhookEndpoint; }
            set { idWebhookEndpoint = value; }
        }
        //Id dell'utente che ha creato il record della tipologia di documento.
        private string idUtenteCreazione;
        [DataMember]
        public string IdUtenteCreazione {
            get {
                return idUtenteCreazione;
            }
            set {
                idUtenteCreazione = value;
            }
        }
        //Utente che ha creato il record della tipologia di documento.
        private string utenteCreazione;
        [DataMember]
        public string UtenteCreazione {
            get {
                return utenteCreazione;
            }
            set {
                utenteCreazione = value;
            }
        }
        //Data creazione record della tipologia di documento.
        private DateTime dataCreazione;
        /// <summary>
        /// Not nullable. If it is never set it holds DateTime.MinValue rather than being absent,
        /// and DataModifica behaves the same way.
        /// </summary>
        [DataMember]
        public DateTime DataCreazione {
            get {
                return dataCreazione;
            }
            set {
                dataCreazione = value;
            }
        }
        //Id dell'utente che ha effettuato l'ultima modifica sul record della tipologia di documento.
        private string idUtenteModifica;
        [DataMember]
        public string IdUtenteModifica {
            get {
                return idUtenteModifica;
            }
            set {
                idUtenteModifica = value;
            }
        }
        //Utente che ha effettuato l'ultima modifica sul record della tipologia di documento.
        private string utenteModifica;
        [DataMember]
        public string UtenteModifica {
            get {
                return utenteModifica;
            }
            set {
                utenteModifica = value;
            }
        }
        //Data dell'ultima modifica del record della tipologia di documento.
        private DateTime dataModifica;
        [DataMember]
        public DateTime DataModifica {
            get {
                return dataModifica;
            }
            set {
                dataModifica = value;
            }
        }
    }
}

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
        private string idA;
        [DataMember]
        public string Id{
            get { return idA; }
            set { idA = value; }
        }
        //Identificativo setup utilizzato del documento
        private string idSetupA;
        [DataMember]
        public string IdSetup {
            get { return idSetupA; }
            set { idSetupA = value; }
        }
        //Azienda di riferimento del documento
        private int idAziendaA;
        [DataMember]
        public int IdAzienda{
            get { return idAziendaA; }
            set { idAziendaA = value; }
        }
        //Identificativo progressivo della tipologia del documento
        private long idTipologiaA;
        /// <summary>
        /// This numeric id is separate from the string Id above. The two can be set independently.
        /// </summary>
        [DataMember]
        public long IdTipologia {
            get { return idTipologiaA; }
            set { idTipologiaA = value; }
        }
        //Descrizione della tipologia di documento
        private string descrizioneA;
        [DataMember]
        public string Descrizione{
            get { return descrizioneA; }
            set { descrizioneA = value; }
        }
        //Variabile booleana se richiesta validazione esterna
        private bool validazione;
        [DataMember]
        public bool RichiestaValidazioneEsterna {
            get { return validazione; }
            set { validazione = value; }
        }
        //string intervallo per la generazione del pacchetto di distribuzione
        private string stringRunA;
        /// <summary>
        /// Kept as a free string. Nothing here parses or checks its format.
        /// </summary>
        [DataMember]
        public string PdSIntervalloGeneraz {
            get { return stringRunA; }
            set { stringRunA = value; }
        }
        //Numero Massimo Documenti per PdD
        private int numMaxDocsA;
        /// <summary>
        /// A plain int with no bounds check. Zero or a negative value passes through unchanged.
        /// </summary>
        [DataMember]
        public int PdSNumMaxPacchetti {
            get { return numMaxDocsA; }
            set { numMaxDocsA = value; }
        }
        //Variabile booleana se inviare mail per PdD
        private bool flagMailA;
        [DataMember]
        public bool PdSInviaMail {
            get { return flagMailA; }
            set { flagMailA = value; }
        }
        //Indirizzo mail per PdD
        private string mailA;
        /// <summary>
        /// Stored whether or not PdSInviaMail is true. Nothing here ties the two together.
        /// </summary>
        [DataMember]
        public string PdSIndirizzoMail {
            get { return mailA; }
            set { mailA = value; }
        }
        //Collezione dei metadati della tipologia di documento
        private List<TipologiaMetaDataSdC> appoggioA;
        /// <summary>
        /// No initializer and no constructor, so this list, TagsPIndex and MassimarioScarto stay
        /// null unless set or sent.
        /// </summary>
        [DataMember]
        public List<TipologiaMetaDataSdC> MetaData{
            get { return appoggioA; }
            set { appoggioA = value; }
        }
        //Collezione dei tag PIndex della tipologia di documento
        private List<TagPIndexDalteDor> appoggioB;
        [DataMember]
        public List<TagPIndexDalteDor> TagsPIndex {
            get { return appoggioB; }
            set { appoggioB = value; }
        }
        //Massimario di scarto della tipologia di documento
        private TipologiaMassimarioScartoDalteDor massimarioA;
        [DataMember]
        public TipologiaMassimarioScartoDalteDor MassimarioScarto {
            get { return massimarioA; }
            set { massimarioA = value; }
        }
        //id dell'endpoint webhook della tipologia di documento
        private string webhookEndpointA;
        [DataMember]
        public string IdWebhookEndpoint {
            get { return webhookEndpointA; }
            set { webhookEndpointA = value; }
        }
        //Id dell'utente che ha creato il record della tipologia di documento.
        private string idUtenteCreazioneA;
        [DataMember]
        public string IdUtenteCreazione {
            get {
                return idUtenteCreazioneA;
            }
            set {
                idUtenteCreazioneA = value;
            }
        }
        //Utente che ha creato il record della tipologia di documento.
        private string utenteCreazioneA;
        [DataMember]
        public string UtenteCreazione {
            get {
                return utenteCreazioneA;
            }
            set {
                utenteCreazioneA = value;
            }
        }
        //Data creazione record della tipologia di documento.
        private DateTime dataCreazioneA;
        /// <summary>
        /// Not nullable. If it is never set it holds DateTime.MinValue rather than being absent,
        /// and DataModifica behaves the same way.
        /// </summary>
        [DataMember]
        public DateTime DataCreazione {
            get {
                return dataCreazioneA;
            }
            set {
                dataCreazioneA = value;
            }
        }
        //Id dell'utente che ha effettuato l'ultima modifica sul record della tipologia di documento.
        private string idUtenteModificaA;
        [DataMember]
        public string IdUtenteModifica {
            get {
                return idUtenteModificaA;
            }
            set {
                idUtenteModificaA = value;
            }
        }
        //Utente che ha effettuato l'ultima modifica sul record della tipologia di documento.
        private string utenteModificaA;
        [DataMember]
        public string UtenteModifica {
            get {
                return utenteModificaA;
            }
            set {
                utenteModificaA = value;
            }
        }
        //Data dell'ultima modifica del record della tipologia di documento.
        private DateTime dataModificaA;
        [DataMember]
        public DateTime DataModifica {
            get {
                return dataModificaA;
            }
            set {
                dataModificaA = value;
            }
        }
    }
}

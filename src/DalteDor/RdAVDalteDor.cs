using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// Una istanza di questa classe rappresenta un record presente nella tabella del database 1P3DD
    /// RdA esterni o interni. Un rapporto indica il  risultato ricevuto dal partner (es: risultato determinazione di marca temporale,
    /// risultato invio Anticipo di Scarto,ecc.). Se si tratta di un anticipo di scarto, 1P3DD deve rispondere al partner
    /// con un RdA proveniente dalla struttura tecnica, se si tratta, invece, di un rapporto sul versamento da mandare al soggetto produttore
    /// tale RdA dovrà essere prodotto da noi (team 1P3DD).
    /// </summary>
    [DataContract]
    public class RdAVDalteDor
    {
        #region Proprietà

        /// <summary>
        /// Id del record
        /// </summary>        
        [DataMember]
        public string Id { get;set;}

        /// <summary>
        /// Conterrà l'id del Setup  (tabelle locali Setup, SetupTipoRdA, SetupURLServiziEsterni e
        /// tabelle locali XML-Schema, SchemaMetadato, SchemaMetadatoOpzioni).
        /// </summary>        
        [DataMember]
        public string IdSetup { get;set;}

        /// <summary>
        /// Conterrà l''Id dell'azienda (tabelle Azienda, SetupAzienda, AziendaDocumento e AziendaTipologia).
        /// </summary>        
        [DataMember]
        public int IdAzienda { get;set;}

        /// <summary>
        /// Conterrà l'Id della tipologia del documento versato a cui è associato il rapporto.
        /// In caso di messa a disposizione di Pacchetto di Distribuzione PdD potrà contenere più di una tipologia 
        /// </summary>        
        [DataMember]
        public List<long> IdTipologia { get;set;}        

        /// <summary>
        /// Ragione sociale
        /// </summary>        
        [DataMember]
        public string RagioneSociale { get;set;}

        /// <summary>
        /// Codice fiscale
        /// </summary>        
        [DataMember]
        public string CodFiscale { get;set;}

        /// <summary>
        /// PartitaIVA
        /// </summary>        
        [DataMember]
        public string PartitaIVA { get;set;}

        /// <summary>
        /// Tipo di hash utilizzato
        /// </summary>        
        [DataMember]
        public string TipoHash { get;set;}

        /// <summary>
        /// Hash
        /// </summary>        
        [DataMember]
        public string Hash { get;set;}

        /// <summary>
        /// Id del PdV
        /// </summary>        
        [DataMember]
        public string IdPdV { get;set;}

        /// <summary>
        /// Indica se e' una conservazione in Storage
        /// </summary>        
        [DataMember]
        public bool IsStorage { get;set;}

        /// <summary>
        /// Numero del PdV
        /// </summary>        
        [DataMember]
        public long NumPdV { get;set;}

        /// <summary>
        /// Conterrà l'url dell'Xslt che trasforma l'xml nel formato da noi previsto in un formato da visualizzazione del rapporto
        /// di versamento (Es: html). Questo attributo è opzionale. Se non viene specificato qualunque Xslt del catalogo verrà utilizzato
        /// per visualizzarlo.
        /// </summary>        
        [DataMember]
        public string UrlXSLT { get;set;}

        /// <summary>
        /// Se viene specificato nome utente e password nel pivot saranno all'interno di SolutionDOC_SWS altrimenti bisogna aggiungerlo alla richiesta.
        /// Conterrà l'Id dell'utente
        /// </summary>        
        [DataMember]
        public string IdUtente{ get;set;}

        /// <summary>
        /// Se viene specificato nome utente e password nel pivot saranno all'interno di SolutionDOC_SWS altrimenti bisogna aggiungerlo alla richiesta
        /// Conterrà l'accountName dell'utente.
        /// </summary>        
        [DataMember]
        public string Utente{ get;set;}

        /// <summary>
        /// Id del soggetto per la firma
        /// </summary>        
        [DataMember]
        public string IdSoggettoFirma{ get;set;}

        /// <summary>
        /// Soggetto firma
        /// </summary>        
        [DataMember]
        public string SoggettoFirma{ get;set;}

        /// <summary>
        /// Data in cui è stato rilasciato il rapporto
        /// </summary>        
        [DataMember]
        public DateTime DataCreazione{ get;set;}
        #endregion
    }
}

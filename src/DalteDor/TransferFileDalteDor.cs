using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// Una istanza di questa classe contiene i dati delle informazioni che identificano un file tranfer presente nel 
    /// database 1P3DD.
    /// </summary>
    [DataContract]
    public class TransferFileDalteDor
    {
        #region Proprietà

        /// <summary>
        /// L'id del soggetto titolare che ha richiesto la conservazione (utente importatore)
        /// </summary>        
        [DataMember]
        public string IdUtente { get;set;}

        /// <summary>
        /// Account name utente
        /// </summary>        
        [DataMember]
        public string Utente{ get;set;}

        /// <summary>
        /// Nome del file che verrà creato nella directory con permessi di scrittura condivisa
        /// </summary>        
        [DataMember]
        public string NomeFile { get;set;}

        /// <summary>
        /// Indica il completamento selle operazioni di upload (utile per il completamento dell'upload asincrono)
        /// </summary>        
        [DataMember]
        public bool UploadComplete{ get;set;}

        /// <summary>
        /// Data della prima riga del file di transfer (utile per recuperare il nome fisico del file)
        /// </summary>        
        [DataMember]
        public DateTime DataCreazione{ get;set;}

        /// <summary>
        /// Data dell'ultimo upload effettuato
        /// </summary>        
        [DataMember]
        public DateTime? DataLastUpload{ get;set;}
        #endregion
    }
}

using System;

using System.Runtime.Serialization;


namespace GarroVik.DalteDor {
    /// <summary>
    /// Dates are nullable here, unlike in TipologiaSdC, so an unset date is sent as null rather
    /// than as DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class PdVAntivirusSdC {
        //Id del controllo antivirus
        private string id;
        [DataMember]
        public string Id {
            get { return id; }
            set { id = value; }
        }
        //Id del PdV
        private string idPdV;
        [DataMember]
        public string IdPdV {
            get { return idPdV; }
            set { idPdV = value; }
        }
        //Setup del controllo antivirus
        private string idSetup;
        [DataMember]
        public string IdSetup {
            get { return idSetup; }
            set { idSetup = value; }
        }
        //Azienda del controllo antivirus
        private int idAzienda;
        [DataMember]
        public int IdAzienda {
            get { return idAzienda; }
            set { idAzienda = value; }
        }
        //Data di inserimento del controllo antivirus
        private DateTime? dataInserimento;
        [DataMember]
        public DateTime? DataInserimento {
            get { return dataInserimento; }
            set { dataInserimento = value; }
        }
        //Data di ultimo aggiornamento del controllo antivirus
        private DateTime? dataUltimoAggiornamento;
        [DataMember]
        public DateTime? DataUltimoAggiornamento {
            get { return dataUltimoAggiornamento; }
            set { dataUltimoAggiornamento = value; }
        }
        //Stato del controllo antivirus
        private string stato;
        /// <summary>
        /// A free string with no enum. Callers must match its values exactly.
        /// </summary>
        [DataMember]
        public string Stato {
            get { return stato; }
            set { stato = value; }
        }
        //Numero di scansioni del documento che in errore
        private int numeroScansioniInErrore;
        /// <summary>
        /// A plain int with no bounds check. Zero means no failed scans have been recorded.
        /// </summary>
        [DataMember]
        public int NumeroScansioniInErrore {
            get { return numeroScansioniInErrore; }
            set { numeroScansioniInErrore = value; }
        }
        //Eventuale eccezione per l'ultima scansione
        private string erroreUltimaScansione;
        /// <summary>
        /// May be null when the last scan raised no error.
        /// </summary>
        [DataMember]
        public string ErroreUltimaScansione {
            get { return erroreUltimaScansione; }
            set { erroreUltimaScansione = value; }
        }
    }
}

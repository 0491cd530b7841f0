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
        private string idA;
        [DataMember]
        public string Id {
            get { return idA; }
            set { idA = value; }
        }
        //Id del PdV
        private string idPdVA;
        [DataMember]
        public string IdPdV {
            get { return idPdVA; }
            set { idPdVA = value; }
        }
        //Setup del controllo antivirus
        private string idSetupA;
        [DataMember]
        public string IdSetup {
            get { return idSetupA; }
            set { idSetupA = value; }
        }
        //Azienda del controllo antivirus
        private int idAziendaA;
        [DataMember]
        public int IdAzienda {
            get { return idAziendaA; }
            set { idAziendaA = value; }
        }
        //Data di inserimento del controllo antivirus
        private DateTime? dataInserimentoA;
        [DataMember]
        public DateTime? DataInserimento {
            get { return dataInserimentoA; }
            set { dataInserimentoA = value; }
        }
        //Data di ultimo aggiornamento del controllo antivirus
        private DateTime? dataUltimoAggiornamentoA;
        [DataMember]
        public DateTime? DataUltimoAggiornamento {
            get { return dataUltimoAggiornamentoA; }
            set { dataUltimoAggiornamentoA = value; }
        }
        //Stato del controllo antivirus
        private string statoA;
        /// <summary>
        /// A free string with no enum. Callers must match its values exactly.
        /// </summary>
        [DataMember]
        public string Stato {
            get { return statoA; }
            set { statoA = value; }
        }
        //Numero di scansioni del documento che in errore
        private int numScansInErrA;
        /// <summary>
        /// A plain int with no bounds check. Zero means no failed scans have been recorded.
        /// </summary>
        [DataMember]
        public int NumeroScansioniInErrore {
            get { return numScansInErrA; }
            set { numScansInErrA = value; }
        }
        //Eventuale eccezione per l'ultima scansione
        private string erroreA;
        /// <summary>
        /// May be null when the last scan raised no error.
        /// </summary>
        [DataMember]
        public string ErroreUltimaScansione {
            get { return erroreA; }
            set { erroreA = value; }
        }
    }
}

using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{    
    /// <summary>
    /// Classe di identificazione del soggetto fruitore del servizio.
    /// Tutti i campi sono facoltativi, ma in genere devono essere popolati nel seguente modo:
    /// - sempre il campo Ruolo
    /// - per i soggetti giuridici: RagioneSociale o CodiceFiscale
    /// - per i soggetti fisici: CodiceFiscale o (Nome Cognome)
    /// - per il titolare del certificato: IdCertificato
    /// - per il titolare di dispositivo (es. marca temporale): CodiceDispositivo
    /// </summary>
    [DataContract]
    public class FilterSoggettoParam
    {
        /// <summary>
        /// Ruolo del soggetto, ad esempio "RespCons", "RespConsDeleg"
        /// </summary>
        [DataMember]
        public string Ruolo { get; set; }

        /// <summary>
        /// Indica se il soggetto è giuridico oppure fisico
        /// </summary>
        [DataMember]
        public bool? SoggettoGiuridico { get; set; }

        /// <summary>
        /// Codice fiscale del soggetto
        /// </summary>
        [DataMember]
        public string CodiceFiscale { get; set; }

        /// <summary>
        /// Nome del soggetto
        /// </summary>
        [DataMember]
        public string Nome { get; set; }

        /// <summary>
        /// Cognome del soggetto
        /// </summary>
        [DataMember]
        public string Cognome { get; set; }

        /// <summary>
        /// Nome oppure cognome del soggetto
        /// </summary>
        [DataMember]
        public string NomeOCognome { get; set; }

        /// <summary>
        /// Ragione sociale
        /// </summary>
        [DataMember]
        public string RagioneSociale { get; set; }

        /// <summary>
        /// Codice del dispositivo, ad esempio "MARCA_TEMPORALE"
        /// </summary>
        [DataMember]
        public string CodiceDispositivo { get; set; }

        /// <summary>
        /// Identificativo del certificato
        /// </summary>
        [DataMember]
        public string IdCertificato { get; set; }

        /// <summary>
        /// Indica se un delegato al firma
        /// </summary>
        [DataMember]
        public bool? DelegaFirma { get; set; }
    }
}

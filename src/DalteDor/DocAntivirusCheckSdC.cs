using System.Runtime.Serialization;
using System.Text;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// Also carries the members of AntivirusCheckSdC (Esito, Data, Versione) in the same contract.
    /// </summary>
    [DataContract()]
    public class DocAntivirusCheckSdC : AntivirusCheckSdC
    {
        /// <summary>
        /// Id del documento originale (nel caso il file controllato provenga dalla verifica di un file firmato digitalmente)
        /// </summary>
        [DataMember()]
        public string IdDocOriginale { get; set; }

        /// <summary>
        /// Id tipologia del documento originale (nel caso il file controllato provenga dalla verifica di un file firmato
        /// digitalmente)
        /// </summary>
        [DataMember()]
        public long? IdTipologia { get; set; }

        /// <summary>
        /// Id del documento da controllare
        /// </summary>
        [DataMember()]
        public string IdPdV { get; set; }

        /// <summary>
        /// Path file firmato da controllare (nel caso sia di tipo P7M o Arch. Firmato)
        /// </summary>
        [DataMember()]
        public string PathFile { get; set; }

        [DataMember()]
        public string UrlFile { get; set; }

        /// <summary>
        /// Tipo di file da controllare: Firmato digitalmente, Principale, Allegato, Vers. Precedenti
        /// </summary>
        [DataMember()]
        public string TipoFile { get; set; }
        /// <summary>
        /// Nome del virus trovato: "N.A." nessun virus trovato. vuoto in caso di oggetto con check log
        /// </summary>
        [DataMember()]
        public string NomeVirus { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.TipoFile + ": " + this.PathFile);

            // IdTipologia is nullable and prints as an empty string when it has no value.
            if (!string.IsNullOrEmpty(this.IdDocOriginale))
                sb.Append(string.Format(" (Id doc.: {0}. Id tipologia: {1})", this.IdDocOriginale, this.IdTipologia));

            sb.Append(" : " + this.Esito + " - " + this.NomeVirus);

            return sb.ToString();
        }
    }
}

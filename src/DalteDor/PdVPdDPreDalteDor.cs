using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// Una istanza di questa classe contiene una delle classi che fanno parte del Pacchetto di Versamento o
    /// Pacchetto di Distribuzione (le classi sono le seguenti: Allegato e AllegatoConFD) 
    /// </summary>
    [DataContract]
    public class PdVPdDPreDalteDor 
    {
        #region Proprità

        /// <summary>
        /// Percorso per avere accesso al file da versare o distribuire
        /// </summary>
        [DataMember]
        public string PathFile { get; set; }

        /// <summary>
        /// Il tipo di Hash da utilizzare (tipo SHA-1, SHA-256)
        /// </summary>
        [DataMember]
        public string TipoHash { get; set; }

        /// <summary>
        /// Impronta di PdV/PdD
        /// </summary>
        [DataMember]
        public string Hash { get; set; }

        /// <summary>
        /// Id dell'utente che ha creato la classe
        /// </summary>
        [DataMember]
        public string IdUtenteCreazione { get; set; }

        /// <summary>
        /// Account name dell'utente che ha creato la classe
        /// </summary>
        [DataMember]
        public string UtenteCreazione { get; set; }

        /// <summary>
        /// Data di creazione della classe
        /// </summary>
        [DataMember]
        public DateTime DataCreazione { get; set; }

        /// <summary>
        /// Indica se il file è infetto o meno dopo aver chiamato il metodo AntivirusCheck
        /// </summary>
        [DataMember]
        public bool? Infetto { get; set; }

        /// <summary>
        /// Lista dei controlli antivirus
        /// </summary>
        [DataMember]
        public List<DocAntivirusCheckSdC> AntivirusChecks { get; set; }

        /// <summary>
        /// Utilizzato per indicare che la modifica della classe è stata registrata sul database 
        /// </summary>
        [DataMember]
        public bool? RevisionChangeFile { get; set; }

        /// <summary>
        /// Utilizzato per indicare che il file deve essere scartato
        /// </summary>
        [DataMember]
        public bool Scartato { get; set; }

        /// <summary>
        /// Data scarto se Scartato è a true 
        /// </summary>
        [DataMember]
        public DateTime? DataScarto { get; set; }
        #endregion

        #region Metodi

        /// <summary>
        /// Restituisce il dettaglio dell'oggetto. Usato per scrivere nel logger le informazioni di tracciatura delle operazioni effettuate.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds a multi-line block for the tracing log; every property goes on its own line,
            // so a consumer reading the log can split on line breaks.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("***** ALLEGATO - INIZIO *****");

            // String concatenation turns a null PathFile, Hash or user field into an empty value
            // rather than throwing, so a partially filled record can still be logged.
            sb.AppendLine("PathFile = " + PathFile);
            sb.AppendLine("Hash = " + Hash);
            sb.AppendLine("IdUtenteCreazione = " + IdUtenteCreazione);
            sb.AppendLine("UtenteCreazione = " + UtenteCreazione);
            sb.AppendLine("DataCreazione = " + string.Format("{0}", DataCreazione));
            // A null Infetto prints as False, so the log cannot tell "not yet checked" apart from
            // "checked and clean"; read the property itself when that difference matters.
            sb.AppendLine("Infetto = " + string.Format("{0}", Infetto.GetValueOrDefault()));

            // The null test comes first so a record deserialized without checks does not throw; an
            // empty list also skips the section, so no empty header/footer pair is written.
            if (AntivirusChecks != null && AntivirusChecks.Any())
            {
                sb.AppendLine("-- CONTROLLI ANTIVIRUS - INIZIO --");
                // Each check adds its own ToString output, which may span several lines, between
                // the section markers.
                AntivirusChecks.ForEach(x => sb.AppendLine(x.ToString()));
                sb.AppendLine("-- CONTROLLI ANTIVIRUS - FINE --");
            }

            sb.AppendLine("***** ALLEGATO -  FINE  *****");
            
            return sb.ToString();
        }
        #endregion
    }

}

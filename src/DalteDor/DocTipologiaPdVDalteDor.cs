using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// Una istanza di questa classe contiene un documento con la rispettiva tipologia (documento originale di un PdV). 
    /// </summary>
    [DataContract]
    public class DocTipologiaPdVDalteDor : DocTipologiaDalteDor
    {
        #region Proprietà

        /// <summary>
        /// Contiene l'Id del PdV
        /// </summary>        
        [DataMember]
        public string IdPdV { get;set;}
        
        #endregion

        /// <summary>
        /// Costruttore che fà utilizzare le proprietà della classe
        /// </summary>
        public DocTipologiaPdVDalteDor()
            : base()
        {
        }

        /// <summary>
        /// Costruttore 
        /// </summary>
        /// <param name="idTip">Id Tipologia</param>
        /// <param name="idDocOrig">Id documento originale</param>
        /// <param name="idPdV">Id PdV</param>
        public DocTipologiaPdVDalteDor(long idTip, string idDocOrig, string idPdV)
            : this()
        {
            // IdTipologia and IdDocOriginale belong to the base class; they are assigned after
            // this() has run the base constructor, so any defaults the base sets there get
            // overwritten.
            IdTipologia = idTip;
            IdDocOriginale = idDocOrig;
            IdPdV = idPdV;
        }

        /// <summary>
        /// Restituisce il dettaglio dell'oggetto. Usato per scrivere nel logger le informazioni di tracciatura delle operazioni effettuate.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A single line without line breaks, so it can sit inline inside larger log blocks;
            // null Ids appear as empty text.
            return string.Format("Id tipologia: {0}. Id doc.: {1}. Id PdV: {2}", IdTipologia, IdDocOriginale, IdPdV);
        }
    }
}

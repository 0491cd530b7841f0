using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// È l'identificativo utilizzato dallo SdC per identificare le applicazioni chiamanti e le tipologie documentali ad
    /// esse associate(utilizzato sempre dalla procedura di conservazione per iters). Questo identificativo viene definito
    /// univocamente all'atto dell'attivazione di ogni singolo applicativo ed identifica in modo univoco sullo SdC sia
    /// l'applicativo descritto nel file di setup, che la defnizione della tipologia documentale, condizioni univoche per
    /// ogni possibile documento contenuto nello SdC.
    /// 
    /// l'oggetto è composto da 3 parti:
    /// -id del Setup applicativo
    /// -id Ente(per ospitante)
    /// -id della tipologia di accettazione
    /// </summary>
    [DataContract()]
    public class IdTipologiaSdC
    {
        /// <summary>
        /// È il codice univoco del file di configurazione, quello che nel file setup.config si trova in
        /// <setup><IDsetup></IDsetup></setup>.
        /// </summary>
        [DataMember()]
        public string IdSetup { get; set; }


        /// <summary>
        /// E l'identificativo univoco(integer) dell'Ente ospitante da cui è originata la richiesta(e quindi identifica il
        /// modulo client chiamante di SdC).
        /// Sullo SdC Ospitata, se la richiesta proviene da un Ente per-ospitante attualmente questo parametro può essere
        /// valorizzato sempre con il valore '1'(nel prossimo futuro saranno consentite anche sullo SdC Ospitata le utenze o
        /// richieste per-ospitante), mentre quando la richiesta proviene da un Ente per-gruppo l'identificativo passato
        /// corrisponde sempre al campo C_IPA_ENTE.
        /// </summary>
        [DataMember()]
        public int IdAzienda { get; set; }

        /// <summary>
        /// E' il campo numerico che identifica la tipologia di documento all'interno dello SdC. Normalmente corrisponde
        /// alla chiave primaria della tabella in cui il campo è contenuto sullo SdC(se il database è di tipo relazionale e
        /// non denormalizzato).
        /// </summary>
        [DataMember()]
        public long IdTipologia { get; set; }

        /// <summary>
        /// Leaves IdSetup null and both numeric ids at zero until they are set.
        /// </summary>
        public IdTipologiaSdC()
        {
        }

        public IdTipologiaSdC(string idSetup, int idAzienda, long idTipologia)
        {
            this.IdSetup = idSetup;
            this.IdAzienda = idAzienda;
            this.IdTipologia = idTipologia;
        }

        /// <summary>
        /// Lists all three parts of the key, which is useful in logs to tell apart types that share
        /// IdSetup.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Id setup: {0}. Id azienda: {1}. Id Tipologia: {2}", this.IdSetup, this.IdAzienda, this.IdTipologia);
        }
    }

    /// <summary>
    /// Compares the three parts by value instead of by reference. For example, two separate
    /// instances of ("A", 1, 5) count as one key in a dictionary or Distinct that uses this
    /// comparer.
    /// </summary>
    public class IdTipologiaSdCComparer : IEqualityComparer<IdTipologiaSdC>
    {
        #region IEqualityComparer<IdTipologiaSdC> Members

        /// <summary>
        /// Two nulls are equal, and null against non-null is not. IdSetup is compared with ordinal,
        /// case-sensitive string equality.
        /// </summary>
        public bool Equals(IdTipologiaSdC x, IdTipologiaSdC y)
        {
            if(x == null && y == null)
                return true;
            else if(x != null && y != null)
                return x.IdSetup == y.IdSetup && x.IdAzienda == y.IdAzienda && x.IdTipologia == y.IdTipologia;
            else
                return false;
        }

        /// <summary>
        /// The Tuple hash combines the same three fields that Equals checks, so equal keys always
        /// hash alike. A null IdSetup is accepted, but a null obj throws NullReferenceException.
        /// </summary>
        public int GetHashCode(IdTipologiaSdC obj)
        {
            return new Tuple<string, int, long>(obj.IdSetup, obj.IdAzienda, obj.IdTipologia).GetHashCode();
        }
        #endregion
    }

}

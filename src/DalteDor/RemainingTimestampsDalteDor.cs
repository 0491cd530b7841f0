namespace GarroVik.DalteDor
{
    /// <summary>
    /// Una istanza di questa classe contiene le informazioni sull'ipotetico numero restante di marche temporali a
    /// disposizione di un utente.
    /// </summary>
    public class RemainingTimestampsDalteDor
    {
        #region Proprietà

        /// <summary>
        /// Username (login) per un utente
        /// </summary>
        public string UserNameMarca { get; set; }

        /// <summary>
        /// Id di un utente
        /// </summary>
        public string IdSoggetto { get; set; }

        /// <summary>
        /// Cognome di un utente
        /// </summary>
        public string Cognome { get; set; }

        /// <summary>
        /// Nome di un utente
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Codice fiscale di un utente
        /// </summary>
        public string CodFiscale { get; set; }

        /// <summary>
        /// P.IVA di un utente
        /// </summary>
        public string PartIVA { get; set; }

        /// <summary>
        /// N° di Marche Rimanenti (a disposizione)
        /// </summary>
        public int RemainingTimestamps { get; set; }
        #endregion

    }
}

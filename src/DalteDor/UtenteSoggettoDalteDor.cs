/*
 * Carries one record across DataContract serialization: string identifiers, a nullable integer, a
 * start date with an optional end date, and creation and modification stamps, each exposed as a
 * [DataMember] property over a private field with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// With no Name, Namespace or Order set, the contract name comes from the class and CLR
    /// namespace and members serialize alphabetically, so renames change the wire format.
    /// </summary>
    [DataContract]
    public class UtenteSoggettoDalteDor
    {
        private string _idSetup;
        /// <summary>
        /// Nullable, so an absent value stays null instead of becoming 0.
        /// </summary>
        private int? _idAzienda;
        private string _idSoggetto;
        private string _soggetto;
        private string _ruolo;
        /// <summary>
        /// Non-nullable: if never set or missing on deserialize it stays DateTime.MinValue, unlike
        /// the nullable end date.
        /// </summary>
        private DateTime _dataInizio;
        private DateTime? _dataFine;
        private string _utenteCreazione;
        private string _idUtenteCreazione;
        private DateTime _dataCreazione;
        private string _utenteModifica;
        private string _idUtenteModifica;
        private DateTime _dataModifica;

        /// <summary>
        /// Attributes sit on the properties, so serialization goes through them rather than the
        /// unmarked fields.
        /// </summary>
        [DataMember]
        public string IdSetup { get => _idSetup; set => _idSetup = value; }

        [DataMember]
        public int? IdAzienda { get => _idAzienda; set => _idAzienda = value; }

        [DataMember]
        public string IdSoggetto { get => _idSoggetto; set => _idSoggetto = value; }

        [DataMember]
        public string Soggetto { get => _soggetto; set => _soggetto = value; }

        [DataMember]
        public string Ruolo { get => _ruolo; set => _ruolo = value; }

        [DataMember]
        public DateTime DataInizio { get => _dataInizio; set => _dataInizio = value; }

        [DataMember]
        public DateTime? DataFine { get => _dataFine; set => _dataFine = value; }

        [DataMember]
        public string UtenteCreazione { get => _utenteCreazione; set => _utenteCreazione = value; }

        [DataMember]
        public string IdUtenteCreazione { get => _idUtenteCreazione; set => _idUtenteCreazione = value; }

        [DataMember]
        public DateTime DataCreazione { get => _dataCreazione; set => _dataCreazione = value; }

        [DataMember]
        public string UtenteModifica { get => _utenteModifica; set => _utenteModifica = value; }

        [DataMember]
        public string IdUtenteModifica { get => _idUtenteModifica; set => _idUtenteModifica = value; }

        [DataMember]
        public DateTime DataModifica { get => _dataModifica; set => _dataModifica = value; }
    }
}

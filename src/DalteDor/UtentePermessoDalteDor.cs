/*
 * Defines a serializable pairing of a setup id and a company id with an optional subject and role.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class UtentePermessoDalteDor
    {
        /// <summary>
        /// DataContractSerializer does not call this constructor, so deserialized instances get
        /// their values only from the data.
        /// </summary>
        public UtentePermessoDalteDor(string idSetup, int idAzienda)
        {
            IdSetup = idSetup;
            IdAzienda = idAzienda;
        }
        [DataMember]
        public string IdSetup { set; get; } = null;
        [DataMember]
        public int IdAzienda { set; get; } = 0;
        [DataMember]
        public string IdSoggetto { set; get; } = null;
        [DataMember]
        public string Soggetto { set; get; } = null;
        [DataMember]
        public string RuoloSoggetto { set; get; } = null;

        /// <summary>
        /// Leaves out the subject fields, so two permissions that differ only in subject print the
        /// same.
        /// </summary>
        public override String ToString()
        {
            return String.Format("(Id setup: {0}. Id azienda: {1})", this.IdSetup, this.IdAzienda);
        }



    }

}

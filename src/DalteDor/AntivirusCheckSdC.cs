using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// WCF data contract. Derived classes such as DocAntivirusCheckSdC also serialize these
    /// members.
    /// </summary>
    [DataContract()]
    public class AntivirusCheckSdC
    {
        [DataMember()]
        public string Esito { get; set; }

        /// <summary>
        /// Data di ultima analisi antivirus del documento
        /// </summary>
        [DataMember()]
        public DateTime Data { get; set; }

        /// <summary>
        /// Versione antivirus utilizzata per l'analisi del documento
        /// </summary>
        [DataMember()]
        public string Versione { get; set; }

        /// <summary>
        /// Data uses the default DateTime format of the current culture, so the text varies by
        /// machine. Versione is not included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", this.Data, this.Esito);
        }
    }
}

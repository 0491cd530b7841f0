using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using GarroVik.CMIS.Produce;

namespace GarroVik.DalteDor{
    /// <summary>
    /// The deserializer does not run constructors, so the list created below does not exist on
    /// objects received over the wire.
    /// </summary>
    [DataContract]
    public class PdDDownloadSdC{
        //Informazioni sul contenuto del PdD
        private ContentStream content;
        [DataMember]
        public ContentStream Content{
            get { return content; }
            set { content = value; }
        }
        //Risultati dei controlli antivirus sui documenti
        private List<DocAntivirusCheckSdC> antiVirusChecks;
        [DataMember]
        public List<DocAntivirusCheckSdC> AntiVirusChecks {
            get { return antiVirusChecks; }
            set { antiVirusChecks = value; }
        }
        /// <summary>
        /// Crea il pacchetto di distribuzione
        /// </summary>
        public PdDDownloadSdC(){
            // Only this constructor creates the list. Content stays null here.
            AntiVirusChecks = new List<DocAntivirusCheckSdC>();
        }
        /// <summary>
        /// Crea il pacchetto di distribuzione
        /// </summary>
        /// <param name="idPdD">Id del PdD da creare</param>
        /// <param name="content">Binario dei contenuto</param>
        public PdDDownloadSdC(string idPdD,byte[] content){
            // A null content throws at content.Length. An array length is never negative, so the
            // UInt32 conversion cannot overflow.
            Content = new ContentStream {
                Id = idPdD,
                Filename = "pdd_" + idPdD + ".zip",
                Length = Convert.ToUInt32(content.Length),
                Stream = content
            };
        }
    }
}

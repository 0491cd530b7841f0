using System;
using System.Runtime.Serialization;
 
namespace GarroVik.DalteDor
{
    /// <summary>
    /// Data contract for the result of one file check. CheckResult and CheckType are serialized by
    /// enum member name, so both ends must share the same CostantiSdC members.
    /// </summary>
    [DataContract()]
    public  class FileCheckSdC
    {                           
            
        /// <summary>
        /// Esito check eseguito
        /// </summary>
        [DataMember()]
        public CostantiSdC.ResultCheckFile CheckResult { get; set; }
        /// <summary>
        /// Tipo di check eseguito
        /// </summary>
        [DataMember()]
        public CostantiSdC.TypeCheckFile CheckType { get; set; }
        /// <summary>
        /// Data check eseguito
        /// </summary>
        [DataMember()]
        public System.DateTime CheckDate { get; set; }

        [DataMember()]
        public string CheckId { get; set; }
    }
}

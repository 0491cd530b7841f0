/*
 * Serializable data contract holding one criterion: an index name, the list of index values to
 * match, and a comparison operator. It also holds a reference year plus a month and year taken
 * from the document's index. All values, years and months included, are kept as strings, and
 * nothing is initialised or validated here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using GarroVik.DalteDor;


namespace GarroVik.DalteDor
{
    [DataContract]
    public class TipologiaMassimarioScartoDalteDor
    {
        private string nomeIndice;
        [DataMember]
        public string NomeIndice
        {
            get { return nomeIndice; }
            set { nomeIndice = value; }
        }
        /// <summary>
        /// No list is created here, so ValoriIndice is null until it is assigned or deserialized.
        /// </summary>
        private List<string> valoriIndice;
        [DataMember]
        public List<string> ValoriIndice
        {
            get { return valoriIndice; }
            set { valoriIndice = value; }
        }
        private string annoRiferimentoDoc;
        [DataMember]
        public string AnnoRiferimentoDoc
        {
            get { return annoRiferimentoDoc; }
            set { annoRiferimentoDoc = value; }
        }
        /// <summary>
        /// The operator's enum type is declared in CostantiSdC; an unset instance holds that enum's
        /// zero value.
        /// </summary>
        private CostantiSdC.ComparisonOperator operatore;
        [DataMember]
        public CostantiSdC.ComparisonOperator Operatore
        {
            get { return operatore; }
            set { operatore = value; }
        }
        /// <summary>
        /// Month and year are strings, so any numeric comparison with the operator needs parsing
        /// first.
        /// </summary>
        private string meseIndiceDocumento;
        [DataMember]
        public string MeseIndiceDocumento
        {
            get { return meseIndiceDocumento; }
            set { meseIndiceDocumento = value; }
        }
        private string annoIndiceDocumento;
        [DataMember]
        public string AnnoIndiceDocumento
        {
            get { return annoIndiceDocumento; }
            set { annoIndiceDocumento = value; }
        }
    }
}

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Questa classe SDK arricchisce il contracttype RequestMassivePdDParam
    /// </summary>
    public class RequestPdDFromCsv : RequestMassivePdDParam
    {
        #region Properties
        /// <summary>
        /// Id di setup da assegnare al documento
        /// </summary>
        public string IdSetup { get; set; }
        /// <summary>
        /// IdCompany del PdV chiamante
        /// </summary>
        public int IdCompany { get; set; }
        /// <summary>
        /// Categoria documentale
        /// </summary>
        public string DocType { get; set; }
        /// <summary>
        /// Id Request sintetica
        /// </summary>
        public string IdRequest { get; set; }
        /// <summary>
        /// Campo di errore
        /// </summary>
        public string ErrorRequest { get; set; }
        #endregion

        /// <summary>
        /// La stringa contenente il valore dell'opzione di raggruppamento adottata è formalizzata
        /// dal contracttype RequestMassivePdDParam
        /// </summary>
        public string GetStringGroupByMode()
        {
            // GroupByMode is a string on the contract type and is parsed into the enum here. How
            // StringToEnum handles null or unknown text is not defined in this method.
            switch (UtilClient.StringToEnum<CostantiSdC.ModeGroupByPdD>(this.GroupByMode))
            {
                case CostantiSdC.ModeGroupByPdD.GroupByTipologia:
                    return "t";
                case CostantiSdC.ModeGroupByPdD.GroupByAnnoTipologia:
                    return "at";
                default:
                    // Any other grouping mode gives an empty string, so callers cannot tell an
                    // unmatched value apart from no grouping.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Metodo di utilità per far ritornare una istanza effettiva padre del tipo RequestMassivePdDparam
        /// </summary>
        public RequestMassivePdDParam ToContractRequest()
        {
            // Only the contract fields are copied into a plain RequestMassivePdDParam. IdSetup,
            // IdCompany, DocType, IdRequest and ErrorRequest stay on the client. A field added to
            // the contract type must also be added here, or it will not be sent.
            return new RequestMassivePdDParam()
            {
                Email = this.Email,
                Description = this.Description,
                ListIdDoc = this.ListIdDoc,
                ListIdPdV = this.ListIdPdV,
                IdDocType = this.IdDocType,
                GroupByMode = this.GroupByMode,
                NumDaysLinkAvailable = this.NumDaysLinkAvailable,
                NumMaxPdVRequest = this.NumMaxPdVRequest,
                NumMaxDocRequest = this.NumMaxDocRequest,
                NumMaxPdVTotal = this.NumMaxPdVTotal,
                Year = this.Year
            };
        }
    }
}

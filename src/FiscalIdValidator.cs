using System.Text.RegularExpressions;

namespace GarroVik
{
    public class FiscalIdValidator
    {
        /// <summary>
        /// A prefix of PAS, IDC, PNO, TIN, VAT, NTR, or two letters or digits plus a colon (as
        /// CF:), then two uppercase letters, a hyphen and at least one letter or digit; e.g.
        /// VATIT-12345 matches.
        /// </summary>
        public static readonly string REGEX_FISCAL_ID = @"^(PAS|IDC|PNO|TIN|VAT|NTR|([A-Za-z0-9]{2}:))[A-Z]{2}\-[a-zA-Z0-9]+$";

        private Regex validationRegex;

        public FiscalIdValidator()
        {
            validationRegex = new Regex(REGEX_FISCAL_ID);
        }

        public string CreateTaxIdentificationNumber(string source)
        {
            string body, countryCode;
            UtilClient.GetPartitaIVA(source, out countryCode, out body);

            return CreateFiscalId("TIN", countryCode, body);
        }

        /// <summary>
        /// Create Valid TIN and return if the operation is success
        /// </summary>
        /// <param name="source">Fiscal Identification Number as depicted in SdI's specifications</param>
        /// <param name="tin">valid TIN string</param>
        /// <returns>T/F</returns>
        public bool CreateValidTaxIdentificationNumber(string source, out string tin)
        {
            // Returns false with tin set to null when the built string fails the pattern, rather
            // than throwing.
            string t = CreateTaxIdentificationNumber(source);
            if (ValidateFiscalId(t))
            {
                tin = t;
                return true;
            }
            else
            {
                tin = null;
                return false;
            }
        }

        public string CreateVATNumber(string source)
        {
            string body, countryCode;
            UtilClient.GetPartitaIVA(source, out countryCode, out body);

            return CreateFiscalId("VAT", countryCode, body);
        }

        /// <summary>
        /// Create Valid VAT Number and return if the coperation is success
        /// </summary>
        /// <param name="source">Fiscal Identification Number as depicted in SdI's specifications</param>
        /// <param name="vat">valid VAT Number string</param>
        /// <returns>T/F</returns>
        public bool CreateValidVATNumber(string source, out string vat)
        {
            string v = CreateVATNumber(source);
            if (ValidateFiscalId(v))
            {
                vat = v;
                return true;
            }
            else
            {
                vat = null;
                return false;
            }
        }

        public string CreateCFLegalPerson(string source)
        {
            string body, countryCode;
            UtilClient.GetPartitaIVA(source, out countryCode, out body);

            // CF: fits the two-characters-plus-colon branch of the pattern.
            return CreateFiscalId("CF:", countryCode, body);
        }

        /// <summary>
        /// Create Valid CF and return if the operation is success
        /// </summary>
        /// <param name="source">Fiscal Identification Number as depicted in SdI's specifications</param>
        /// <param name="cf">valid CF string</param>
        /// <returns>T/F</returns>
        public bool CreateValidCFLegalPerson(string source, out string cf)
        {
            string c = CreateCFLegalPerson(source);
            if (ValidateFiscalId(c))
            {
                cf = c;
                return true;
            }
            else
            {
                cf = null;
                return false;
            }
        }

        /// <summary>
        /// Check if the input fiscalId has valid syntax
        /// </summary>
        /// <param name="fiscalId"></param>
        /// <returns></returns>
        public bool ValidateFiscalId(string fiscalId)
        {
            // Regex.IsMatch throws ArgumentNullException on null, so a null fiscalId throws
            // instead of returning false.
            return validationRegex.IsMatch(fiscalId);
        }

        private string CreateFiscalId(string prefix, string countryCode, string body)
        {
            // A null or empty countryCode falls back to IT, so the part after the prefix is never
            // empty.
            if (string.IsNullOrEmpty(countryCode))
            {
                countryCode = "IT";
            }
            return prefix + countryCode + "-" + body;
        }

    }
}

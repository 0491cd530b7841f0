/*
 * Holds a small set of signature and verification options and moves them to and from a
 * string-keyed property dictionary, with a text summary for display. Load reads only the keys
 * present, so missing keys keep their current values, except Firma_TipoFirma, which is reset on
 * every call. Save always writes all four keys. Firma_TipoFirma passes through UtilClient in both
 * directions, so a change to those string conversions changes what Load accepts and what Save
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class OpzioniDalteDor
    {
        /// <summary>
        /// These constants are the dictionary keys used by Load and Save, so renaming one changes
        /// the stored key and stops older dictionaries from loading that option.
        /// </summary>
        public const string Opzione_PdV_VerificaFirmaFiles = "PdV_VerificaFirmaFiles";
        public const string Opzione_Firma_OggettiProduttore = "Firma_OggettiProduttore";
        public const string Opzione_Firma_IdSoggettoFirmatario = "Firma_IdSoggettoFirmatario";
        public const string Opzione_Firma_TipoFirma = "Firma_TipoFirma";

        /// <summary>
        /// Se true: in fase di Pdv: verifica stati firma dei files
        /// </summary>
        [DataMember]
        public bool PdV_VerificaFirmaFiles { get; set; }
        [DataMember]
        public bool Firma_OggettiProduttore { get; set; }
        [DataMember]
        public string Firma_IdSoggettoFirmatario { get; set; }
        [DataMember]
        public CostantiSdC.TipoFirmaFile? Firma_TipoFirma { get; set; }

        /// <summary>
        /// Only PdV_VerificaFirmaFiles starts as true; Firma_OggettiProduttore starts false and the
        /// string and nullable enum start null.
        /// </summary>
        public OpzioniDalteDor() {
            PdV_VerificaFirmaFiles = true;
        }

        public void Load(Dictionary<string, object> properties)
        {
            // A null dictionary throws, while an empty one leaves every option except
            // Firma_TipoFirma as it was.
            if (properties == null)
            {
                throw new ConservazioneException("Nessuna proprietà specificata");
            }

            // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the text
            // "true"/"false" in any case; other text throws FormatException.
            if (properties.ContainsKey(Opzione_PdV_VerificaFirmaFiles)) { this.PdV_VerificaFirmaFiles = Convert.ToBoolean(properties[Opzione_PdV_VerificaFirmaFiles]); }
            if (properties.ContainsKey(Opzione_Firma_OggettiProduttore)) { this.Firma_OggettiProduttore = Convert.ToBoolean(properties[Opzione_Firma_OggettiProduttore]); }
            if (properties.ContainsKey(Opzione_Firma_IdSoggettoFirmatario)) { this.Firma_IdSoggettoFirmatario = Convert.ToString(properties[Opzione_Firma_IdSoggettoFirmatario]); }

            // Clearing first means a missing, null or empty "Firma_TipoFirma" value ends as null
            // and does not keep an earlier value; for example, an empty string gives null.
            this.Firma_TipoFirma = null;
            if (properties.ContainsKey(Opzione_Firma_TipoFirma) && !string.IsNullOrEmpty(Convert.ToString(properties[Opzione_Firma_TipoFirma]))) { this.Firma_TipoFirma = UtilClient.StringToTipoFirmaFile(Convert.ToString(properties[Opzione_Firma_TipoFirma])); }
        }

        public Dictionary<string, object> Save()
        {
            // Every key is written even when its value is null, so passing this result to Load
            // sets each option.
            return new Dictionary<string, object>() {
                {Opzione_PdV_VerificaFirmaFiles, this.PdV_VerificaFirmaFiles},
                {Opzione_Firma_OggettiProduttore, this.Firma_OggettiProduttore},
                {Opzione_Firma_IdSoggettoFirmatario, this.Firma_IdSoggettoFirmatario},
                {Opzione_Firma_TipoFirma, UtilClient.TipoFirmaFileToString(this.Firma_TipoFirma)},
            };
        }


        /// <summary>
        /// Both booleans always appear, while the signer id and signature type appear only when
        /// set; for example, defaults give "PdV_VerificaFirmaFiles: True. Firma_OggettiProduttore:
        /// False." after Trim drops the final space.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder ret = new StringBuilder();

            ret.Append("PdV_VerificaFirmaFiles: " + this.PdV_VerificaFirmaFiles.ToString() + ". ");
            ret.Append("Firma_OggettiProduttore: " + this.Firma_OggettiProduttore.ToString() + ". ");

            if (!string.IsNullOrEmpty(this.Firma_IdSoggettoFirmatario))
            {
                ret.Append("Firma_IdSoggettoFirmatario: " + this.Firma_IdSoggettoFirmatario + ". ");
            }

            if (this.Firma_TipoFirma.HasValue)
            {
                ret.Append("Firma_TipoFirma: " + UtilClient.TipoFirmaFileToString(this.Firma_TipoFirma) + ". ");
            }

            return ret.ToString().Trim();
    }

    }
}

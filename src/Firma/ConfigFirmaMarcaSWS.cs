/*
 * Carries the options and outcomes of a signing or time-stamping step: one optional size setting,
 * plus two result objects that each pair an input path and an output path with a validity flag and
 * an optional message. The results are filled through their constructors and stay mutable
 * afterwards.
 */
namespace GarroVik.Firma
{
    /// <summary>
    /// Opzioni utilizzate per l'apposizione della firma e/o marca temporale
    /// </summary>
    public class ConfigFirmaMarcaSWS
    {        
        /// <summary>
        /// Nullable, so null means no size value was given.
        /// </summary>
        public int? MaxSizeKB_Soap { get; set; }
    }
    public class ResultMarcaTemporale
    {
        public ResultMarcaTemporale(string pathFileInput, string pathFileOutput, bool marcaValida, string messaggio = null)
        {
            this.PathFileInput = pathFileInput;
            this.PathFileOutput = pathFileOutput;
            this.MarcaValida = marcaValida;
            this.Messaggio = messaggio;
        }

        public string PathFileInput { get; set; }        
        public string PathFileOutput { get; set; }
        public bool MarcaValida { get; set; }
        public string Messaggio { get; set; }
    }
    public class ResultFirma
    {
        public ResultFirma(string pathFileInput, string pathFileOutput, bool firmaValida, string messaggio = null)
        {
            this.PathFileInput = pathFileInput;
            this.PathFileOutput = pathFileOutput;
            this.FirmaValida = firmaValida;
            this.Messaggio = messaggio;
        }

        public string PathFileInput { get; set; }        
        public string PathFileOutput { get; set; }
        public bool FirmaValida { get; set; }
        public string Messaggio { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned separately.
        /// </summary>
        public int? NumPagine { get; set; }
    }
}

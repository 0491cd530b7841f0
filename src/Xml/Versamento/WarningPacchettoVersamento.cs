using System;
using System.Text;

namespace GarroVik.Xml.Versamento
{

    /// <summary>
    /// Classe in cui vengono riportati dei warning(avvisi) sul pacchetto di versamento.
    /// Grazie alla stampa a video dei warning è possibile correggerli per conformare il pacchetto allo standard dello SdC.
    /// </summary>
    public class WarningPacchettoVersamento
    {
        /// <summary>
        /// Path del file a cui fa riferimento il warning
        /// </summary>
        public string PathFile { get; set; }

        /// <summary>
        /// Id del documento a cui fa riferimento il warning
        /// </summary>
        public string IdDoc { get; set; }

        /// <summary>
        /// Indice (zero-based) dell'indice documentale a cui fa riferimento il warning
        /// </summary>
        public int? IndexNumber { get; set; }

        /// <summary>
        /// Nome dell'indice documentale a cui fa riferimento il warning
        /// </summary>
        public string IndexName { get; set; }

        /// <summary>
        /// Testo del messaggio
        /// </summary>
        public string Message { get; set; }

        public WarningPacchettoVersamento(string message)
        {
            this.Message = message;
        }

        /// <summary>
        /// TrimEnd strips trailing dots so the ". " separators do not double up. For example,
        /// message "File vuoto." with IdDoc "42" gives "File vuoto. Id documento: 42". IndexNumber
        /// is never included, and empty or null parts are skipped.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.Message.TrimEnd('.'));

            if (!string.IsNullOrEmpty(this.IdDoc))
                sb.Append(". Id documento: " + this.IdDoc);

            if (!string.IsNullOrEmpty(this.PathFile))
                sb.Append(". Nome file: " + this.PathFile);

            if (!string.IsNullOrEmpty(this.IndexName))
                sb.Append(". Nome indice: " + this.IndexName);

            return sb.ToString();
        }
    }
}

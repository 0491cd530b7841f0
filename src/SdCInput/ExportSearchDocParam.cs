using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{
  /// <summary>
  /// Export filter; inherits the document filters and adds flags choosing which identifiers appear
  /// in the result.
  /// </summary>
  [DataContract]
  public class ExportSearchDocParam : FilterDocParam
  {
    /// <summary>
    /// se true, include nel risultato gli IdPdV dei PdV relativi alla ricerca; default: false
    /// </summary>
    [DataMember]
    public bool ShowIdPdV { get; set; }
    /// <summary>
    /// se true, include nel risultato gli IdRdV dei metadati generati relativi alla ricerca; default: false
    /// </summary>
    [DataMember]
    public bool ShowIdRdV { get; set; }
    /// <summary>
    /// se true, include nel risultato gli IdPdA dei PdA generati relativi alla ricerca; default: false
    /// </summary>
    [DataMember]
    public bool ShowIdPdA { get; set; }
    /// <summary>
    /// Indica se spedire la riposta via mail all'indirizzo indicato
    /// <note>Non utilizzato</note>
    /// </summary>
    [DataMember]
    public string Email { get; set; }
    /// <summary>
    /// Converte la struttura in una stringa
    /// </summary>
    /// <returns>I valori della struttura sotto forma di stringa</returns>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      builder.Append(String.Format("Show IdPdV: {0}. ", ShowIdPdV));
      builder.Append(String.Format("Show IdRdV: {0}. ", ShowIdRdV));
      builder.Append(String.Format("Show IdPdA: {0}. ", ShowIdPdA));
      // Email is omitted from the text when null or empty, so its absence leaves no empty label.
      if(!String.IsNullOrEmpty(Email))
      {
        builder.Append("E-mail: " + Email + ". ");
      }
      // Base filter text comes last so the export flags lead the log line.
      builder.Append(base.ToString());
      // Trim drops the trailing space left by the final ". " separator.
      return builder.ToString().Trim();
    }
  }
}

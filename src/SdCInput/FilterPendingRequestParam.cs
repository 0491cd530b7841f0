using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{
  /// <summary>
  /// Filter for pending requests; null lists and null dates presumably impose no restriction.
  /// </summary>
  [DataContract]
  public class FilterPendingRequestParam
  {
    /// <summary>
    /// lista dei tipi operazioni da filtrare
    /// </summary>
    [DataMember]
    public List<string> OpTypes { get; set; }
    /// <summary>
    /// lista dei stati operazioni da filtrare
    /// </summary>
    [DataMember]
    public List<string> OpStatus { get; set; }
    /// <summary>
    /// data inizio range esclusa
    /// </summary>
    [DataMember]
    public DateTime? DataInizio { get; set; }
    /// <summary>
    /// data fine range esclusa
    /// </summary>
    [DataMember]
    public DateTime? DataFine { get; set; }
  }
}

using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{
  /// <summary>
  /// Options for PdA creation; both flags default to false, which keeps the blocking checks active.
  /// </summary>
  [DataContract]
  public class CreatePdAOptionsParam
  {
    /// <summary>
    /// se true, se esistono già richieste di ciclo di conservazione in stato di errore, ne ignora l'esistenza e ne permette la sottomissione; 
    /// se false (default), in presenza di richieste di ciclo di conservazione in stato di errore la generazione dei PdA viene bloccata
    /// </summary>
    [DataMember]
    public bool IgnorePreviousError { get; set; }

    /// <summary>
    /// se true, il sistema tenta la sottomissione ignorando l'assenza di configurazione scheduler; 
    /// se false (default), in presenza di configurazione scheduler, ne impone il rispetto
    /// </summary>
    [DataMember]
    public bool IgnoreSchedulerSettings { get; set; }
  }
}

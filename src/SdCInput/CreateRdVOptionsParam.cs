using System.Runtime.Serialization;

namespace GarroVik.SdCInput
{
  /// <summary>
  /// Options for RdV submission; both false by default, so any request not closed blocks
  /// submission.
  /// </summary>
  [DataContract]
  public class CreateRdVOptionsParam
  {
    /// <summary>
    /// se true, se esistono già richieste di ciclo di conservazione in stato diverso da Chiusa (PdVGenerated, FileVerifyError), ne ignora l'esistenza e ne permette la sottomissione; 
    /// se false (default), in presenza di richieste di ciclo di conservazione NON in stato di Chiusa (PdVGenerated, FileVerifyError), la sottomissione viene bloccata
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

/*
 * Holds a user record exchanged through DataContract serialization: identity and credentials,
 * fiscal and VAT codes, contacts, role flags, a permission list, creation and modification audit
 * data, and a linked subject with its role. Every member is marked DataMember, so all of them
 * travel on the wire. The two accessor methods build their values from fields already loaded and
 * make no further calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
  [DataContract]
  public class UtenteSdC
  {
    [DataMember]
    public string Id { get; set; }
    [DataMember]
    public string UserName { get; set; }
    [DataMember]
    public string Password { get; set; }
    [DataMember]
    public string Nome { get; set; }
    [DataMember]
    public string Cognome { get; set; }
    [DataMember]
    public string RagioneSociale { get; set; }
    [DataMember]
    public string CodiceFiscale { get; set; }
    [DataMember]
    public string PartitaIVA { get; set; }
    /// <summary>
    /// Holds the country code apart from PartitaIVA; the two are combined only in GetPartitaIVA.
    /// </summary>
    [DataMember]
    public string PartitaIVA_CodPaese { get; set; }
    [DataMember]
    public string Telefono { get; set; }
    [DataMember]
    public string Cellulare { get; set; }
    [DataMember]
    public string EMail { get; set; }
    [DataMember]
    public string EMailPEC { get; set; }
    [DataMember]
    public Boolean IsProducerUser { get; set; }
    [DataMember]
    public Boolean IsAdminUser { get; set; }
    [DataMember]
    public Boolean IsAdminSdCUser { get; set; }
    /// <summary>
    /// DataContractSerializer does not run constructors, so this stays null when the sender omits
    /// it.
    /// </summary>
    [DataMember]
    public List<UtentePermessoDalteDor> Permessi { get; set; }

    [DataMember]
    public string UtenteCreazione { get; set; }
    [DataMember]
    public string IdUtenteCreazione { get; set; }
    [DataMember]
    public DateTime DataCreazione { get; set; }
    [DataMember]
    public string UtenteModifica { get; set; }
    [DataMember]
    public string IdUtenteModifica { get; set; }
    [DataMember]
    public DateTime DataModifica { get; set; }

    [DataMember]
    public string IdSoggetto { get; set; }
    [DataMember]
    public string Soggetto { get; set; }
    [DataMember]
    public string RuoloSoggetto { get; set; }

    /// <summary>
    /// ritorna il CodiceFiscale dell'utente autenticato senza effettuare alcuna connessione a SdC
    /// </summary>
    /// <returns>CodiceFiscale dell'utente autenticato</returns>
    public string GetCodFiscale()
    {
      // Returns the stored field as is, which is null if it was never set.
      return CodiceFiscale;
    }

    /// <summary>
    /// ritorna la PartitaIVA dell'utente autenticato senza effettuare alcuna connessione a SdC
    /// </summary>
    /// <returns>PartitaIVA dell'utente autenticato</returns>
    public string GetPartitaIVA()
    {
      // Passes the country code first and then the number; the result is whatever UtilClient makes
      // of the pair.
      return UtilClient.GetPartitaIVA(this.PartitaIVA_CodPaese, this.PartitaIVA);
    }

  }
}

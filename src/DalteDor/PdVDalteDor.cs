/*
 * Serializable data record with no logic, grouping document-set details: ids and company data,
 * document type and count, optional year and page sizes, two storage and hash groups, revision
 * data, linked ids, creation and cancellation audit fields, and an antivirus check result.
 * Nullable members can be left unset, which is distinct from zero or false.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class PdVDalteDor
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string IdSetup { get; set; }
        [DataMember]
        public int IdAzienda { get; set; }
        [DataMember]
        public string RagioneSociale { get; set; }
        [DataMember]
        public string CodFiscale { get; set; }
        [DataMember]
        public string PartitaIVA { get; set; }
        [DataMember]
        public long IdTipologia { get; set; }
        [DataMember]
        public string Tipologia { get; set; }
        [DataMember]
        public int NumeroDoc { get; set; }
        [DataMember]
        public string StatoOperazione { get; set; }

        /// <summary>
        /// These nullable ints stay null when not provided, so a null page size differs from an
        /// explicit 0.
        /// </summary>
        [DataMember]
        public int? AnnoRiferimentoDoc { get; set; }
        [DataMember]
        public int? PageSizeDocKBPdV { get; set; }
        [DataMember]
        public int? PageSizeDocKBPdA { get; set; }

        [DataMember]
        public bool IsStorage { get; set; }
        [DataMember]
        public string TipoHash { get; set; }
        [DataMember]
        public string Hash { get; set; }

        /// <summary>
        /// This group has the same three parts as IsStorage, TipoHash and Hash above but is kept
        /// separately for the pre-PdV stage.
        /// </summary>
        [DataMember]
        public bool IsStoragePrePdV { get; set; }
        [DataMember]
        public string TipoHashPrePdV { get; set; }
        [DataMember]
        public string HashPrePdV { get; set; }

        [DataMember]
        public string RevisionIdPdV { get; set; }
        [DataMember]
        public string RevisionIdPdVOrigin { get; set; }
        /// <summary>
        /// RevisionNumber and RevisionLast are nullable, so a record without revision data carries
        /// null instead of 0 or false.
        /// </summary>
        [DataMember]
        public int? RevisionNumber { get; set; }
        [DataMember]
        public bool? RevisionLast { get; set; }

        [DataMember]
        public string IdRdV { get; set; }
        [DataMember]
        public string IdRdAV { get; set; }
        [DataMember]
        public string IdPdA { get; set; }

        [DataMember]
        public bool Annullato { get; set; }
        [DataMember]
        public string IdUtenteCreazione { get; set; }
        [DataMember]
        public string UtenteCreazione { get; set; }
        /// <summary>
        /// DataCreazione is not nullable and is DateTime.MinValue until assigned, while
        /// DataAnnullato stays null.
        /// </summary>
        [DataMember]
        public DateTime DataCreazione { get; set; }
        [DataMember]
        public string IdUtenteAnnulla { get; set; }
        [DataMember]
        public string UtenteAnnulla { get; set; }
        [DataMember]
        public DateTime? DataAnnullato { get; set; }

        /// <summary>
        /// This reference is null until assigned.
        /// </summary>
        [DataMember]
        public AntivirusCheckSdC AntivirusCheck { get; set; }

        public PdVDalteDor() { }
    }
}

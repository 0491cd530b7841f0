/*
 * Holds a document record as a plain data contract with no logic of its own. Every property is
 * marked for serialization, so a serializer that honours these attributes reads and writes all of
 * them. Nullable properties can be empty, while IdAzienda, IdTipologia, FileLength, IsStorage,
 * VersioneDocumento and Scartato fall back to zero or false when unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// classe che serializza il documento
    /// </summary>
    [DataContract]
    public class DocSdC
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string IdPdV { get; set; }

        [DataMember]
        public string IdRdV { get; set; }

        [DataMember]
        public string IdPdA { get; set; }

        [DataMember]
        public string IdDocOriginale { get; set; }

        [DataMember]
        public string IdSetup { get; set; }

        [DataMember]
        public int IdAzienda { get; set; }

        [DataMember]
        public long IdTipologia { get; set; }

        [DataMember]
        public int? AnnoRiferimentoDoc { get; set; }

        [DataMember]
        public string PathFile { get; set; }

        [DataMember]
        public long FileLength { get; set; }

        [DataMember]
        public long? NumPagine { get; set; }

        [DataMember]
        public bool IsStorage { get; set; }

        [DataMember]
        public DateTime? DataSaveFile { get; set; }

        [DataMember]
        public DateTime? DataStorage { get; set; }

        /// <summary>
        /// The hash algorithm name is stored beside the hash as a separate string; this class
        /// neither computes nor checks either one.
        /// </summary>
        [DataMember]
        public string TipoHash { get; set; }

        [DataMember]
        public string Hash { get; set; }

        [DataMember]
        public string TipoHashPre { get; set; }

        [DataMember]
        public string HashPre { get; set; }

        /// <summary>
        /// Values are typed as object, so DataContractSerializer must know each runtime value type,
        /// or serialization fails.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> Indici { get; set; }

        [DataMember]
        public bool? Infetto { get; set; }

        [DataMember]
        public string RevisionIdPdV { get; set; }

        [DataMember]
        public string RevisionIdPdVOrigin { get; set; }

        [DataMember]
        public int? RevisionNumber { get; set; }

        [DataMember]
        public bool? RevisionLast { get; set; }

        [DataMember]
        public bool? RevisionChangeFile { get; set; }

        /// <summary>
        /// Null means no value is set, which is distinct from every member of the enum.
        /// </summary>
        [DataMember]
        public CostantiSdC.TipoModificaPdV? RevisionCheckChange { get; set; }

        [DataMember]
        public int VersioneDocumento { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public List<FileCheckSdC> LastFileCheck { get; set; }

        [DataMember]
        public bool Scartato { get; set; }

        /// <summary>
        /// Nothing here keeps DataScarto consistent with Scartato; each is set on its own.
        /// </summary>
        [DataMember]
        public DateTime? DataScarto { get; set; }

    }
}

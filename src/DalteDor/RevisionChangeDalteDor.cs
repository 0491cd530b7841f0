/*
 * Serializable data contract recording one change found between revisions of a document. It
 * identifies the change, its owning record and the original document, and gives the file path,
 * revision number and date. It also names the section and property that changed, with the old and
 * new values as text. All fields are independent and are not initialised here.
 */
using System;
using System.Runtime.Serialization;
using GarroVik.DalteDor;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class RevisionChangeDalteDor
    {
        private string id;
        [DataMember]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string idPdV;
        [DataMember]
        public string IdPdV
        {
            get { return idPdV; }
            set { idPdV = value; }
        }
        private string idDocOriginale;
        [DataMember]
        public string IdDocOriginale
        {
            get { return idDocOriginale; }
            set { idDocOriginale = value; }
        }
        private string pathFile;
        [DataMember]
        public string PathFile
        {
            get { return pathFile; }
            set { pathFile = value; }
        }
        /// <summary>
        /// Nullable so that "not stated" can be told apart from an explicit false.
        /// </summary>
        private Nullable<bool> revisionChangeFile;
        [DataMember]
        public Nullable<bool> RevisionChangeFile
        {
            get { return revisionChangeFile; }
            set { revisionChangeFile = value; }
        }
        private Nullable<int> revisionNumber;
        [DataMember]
        public Nullable<int> RevisionNumber
        {
            get { return revisionNumber; }
            set { revisionNumber = value; }
        }
        /// <summary>
        /// Not nullable, so an unset revision date reads as DateTime.MinValue.
        /// </summary>
        private DateTime revisionDate;
        [DataMember]
        public DateTime RevisionDate
        {
            get { return revisionDate; }
            set { revisionDate = value; }
        }
        /// <summary>
        /// The file kind uses the enum type declared in CostantiSdC.
        /// </summary>
        private CostantiSdC.TipoFileSdC tipoFile;
        [DataMember]
        public CostantiSdC.TipoFileSdC TipoFile
        {
            get { return tipoFile; }
            set { tipoFile = value; }
        }
        private string sectionName;
        [DataMember]
        public string SectionName
        {
            get { return sectionName; }
            set { sectionName = value; }
        }
        private string propertyName;
        [DataMember]
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }
        /// <summary>
        /// Both the previous and the actual value are kept as strings whatever the property's real
        /// type, so comparisons between them are textual.
        /// </summary>
        private string previousValue;
        [DataMember]
        public string PreviousValue
        {
            get { return previousValue; }
            set { previousValue = value; }
        }
        private string actualValue;
        [DataMember]
        public string ActualValue
        {
            get { return actualValue; }
            set { actualValue = value; }
        }
    }
}

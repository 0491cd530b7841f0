/*
 * Describes which optional features a repository supports, as a flat data contract of boolean
 * flags and enum-valued settings serialized in the CMIS core namespace. Each public property reads
 * and writes only its own private backing field, so no property depends on another. The DataMember
 * names, not the property names, set the element names on the wire, so a property can be renamed
 * freely but changing a Name changes the serialized format.
 */
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace GarroVik.CMIS.Produce
{
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public class RepositoryCapabilities
    {
        #region Private Members
        /// <summary>
        /// Unset bool flags stay false and are still serialized, so a capability that was never
        /// assigned is written as false rather than left out.
        /// </summary>
        private bool getDescendantsField;
        private bool getFolderTreeField;
        /// <summary>
        /// Enum fields start at the member whose underlying value is 0 until assigned, and that
        /// value is serialized like any other.
        /// </summary>
        private CapabilityContentStreamUpdates contentStreamUpdatabilityField;
        private CapabilityChanges changesField;
        private CapabilityRendition renditionsField;
        private bool multifilingField;
        private bool unfilingField;
        private bool versionSpecificFilingField;
        private bool pwcUpdatableField;
        private bool pwcSearchableField;
        private bool allVersionsSearchableField;
        private CapabilityQuery queryField;
        private CapabilityJoin joinField;
        private CapabilityAcl aclField;
        #endregion
        #region Public Members
        /// <summary>
        /// No DataMember sets Order, so DataContractSerializer writes members in alphabetical order
        /// of their Name, not in declaration order; for example capabilityACL is written before
        /// capabilityAllVersionsSearchable even though Acl is declared last.
        /// </summary>
        [DataMember(Name = "capabilityGetDescendants")]
        public bool GetDescendants
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.getDescendantsField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.getDescendantsField = value;
            }
        }
        
        /// <summary>
        /// Serialized as capabilityGetFolderTree, which sorts directly after
        /// capabilityGetDescendants.
        /// </summary>
        [DataMember(Name = "capabilityGetFolderTree")]
        public bool GetFolderTree
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.getFolderTreeField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.getFolderTreeField = value;
            }
        }
        
        /// <summary>
        /// Enum-typed, like Changes, Renditions, Query, Join and Acl; the serializer writes the
        /// enum member name, so renaming an enum member changes the output even if its numeric
        /// value stays the same, and a value matching no defined member makes serialization fail.
        /// </summary>
        [DataMember(Name = "capabilityContentStreamUpdatability")]
        public CapabilityContentStreamUpdates ContentStreamUpdatability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.contentStreamUpdatabilityField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.contentStreamUpdatabilityField = value;
            }
        }
        
        /// <summary>
        /// Serialized as capabilityChanges, which sorts between capabilityAllVersionsSearchable and
        /// capabilityContentStreamUpdatability in the written output.
        /// </summary>
        [DataMember(Name = "capabilityChanges")]
        public CapabilityChanges Changes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                return this.changesField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.changesField = value;
            }
        }

        
        [DataMember(Name = "capabilityRenditions")]
        public CapabilityRendition Renditions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.renditionsField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.renditionsField = value;
            }
        }
        
        /// <summary>
        /// Multifiling, Unfiling and VersionSpecificFiling are independent flags here; setting one
        /// does not change the others.
        /// </summary>
        [DataMember(Name = "capabilityMultifiling")]
        public bool Multifiling
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multifilingField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.multifilingField = value;
            }
        }
        
        [DataMember(Name = "capabilityUnfiling")]
        public bool Unfiling
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.unfilingField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.unfilingField = value;
            }
        }
        
        [DataMember(Name = "capabilityVersionSpecificFiling")]
        public bool VersionSpecificFiling
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.versionSpecificFilingField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.versionSpecificFilingField = value;
            }
        }
        
        /// <summary>
        /// XML element names are case-sensitive, so the uppercase PWC in capabilityPWCUpdatable and
        /// capabilityPWCSearchable must be kept exactly even though the property names spell it
        /// Pwc.
        /// </summary>
        [DataMember(Name = "capabilityPWCUpdatable")]
        public bool PwcUpdatable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pwcUpdatableField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pwcUpdatableField = value;
            }
        }
        
        [DataMember(Name = "capabilityPWCSearchable")]
        public bool PwcSearchable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pwcSearchableField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pwcSearchableField = value;
            }
        }
        
        [DataMember(Name = "capabilityAllVersionsSearchable")]
        public bool AllVersionsSearchable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.allVersionsSearchableField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.allVersionsSearchableField = value;
            }
        }
        
        [DataMember(Name = "capabilityQuery")]
        public CapabilityQuery Query
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.queryField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.queryField = value;
            }
        }
        
        [DataMember(Name = "capabilityJoin")]
        public CapabilityJoin Join
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.joinField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.joinField = value;
            }
        }
        
        /// <summary>
        /// Declared last but written first, because capabilityACL sorts ahead of every other Name
        /// here.
        /// </summary>
        [DataMember(Name = "capabilityACL")]
        public CapabilityAcl Acl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aclField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aclField = value;
            }
        }
        #endregion
    }
}

/*
 * Maps CMIS repository capability, permission, versioning and ACL settings to the lowercase tokens
 * of the CMIS core schema, so DataContract serialization writes and reads the string in each
 * EnumMember instead of the member name or number. Every enum here shares one data contract
 * namespace. The explicit integers start at 0 in each enum, so the first member is what an unset
 * field holds.
 */
using System.Runtime.Serialization;

namespace GarroVik.CMIS.Produce
{
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityQuery
    {
        /// <summary>
        /// With DataContract serialization, a value with no EnumMember, such as (CapabilityQuery)7,
        /// has no token and cannot be written.
        /// </summary>
        [EnumMember(Value = "none")]            None = 0,
        [EnumMember(Value = "metadataonly")]    MetadataOnly = 1,
        [EnumMember(Value = "fulltextonly")]    FulltextOnly = 2,
        [EnumMember(Value = "bothseparate")]    BothSeparate = 3,
        [EnumMember(Value = "bothcombined")]    BothCombined = 4,
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CmisPermission
    {
        [EnumMember(Value = "read")]    Read = 0,
        [EnumMember(Value = "write")]   Write = 1,
        /// <summary>
        /// The member name Both differs from its token: it serializes as all, and reading all
        /// yields Both.
        /// </summary>
        [EnumMember(Value = "all")]     Both = 2
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum SupportedPermissions
    {
        [EnumMember(Value = "basic")]       Basic = 0,
        [EnumMember(Value = "repository")]  Repository = 1,
        /// <summary>
        /// Here Both serializes as both, unlike CmisPermission.Both, so the two enums do not share
        /// tokens.
        /// </summary>
        [EnumMember(Value = "both")]        Both = 2
    }

    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum VersioningState
    {
        /// <summary>
        /// An unset VersioningState is None; CheckedOut, Major and Minor must be assigned
        /// explicitly.
        /// </summary>
        [EnumMember(Value = "none")]        None = 0,
        [EnumMember(Value = "checkedout")]  CheckedOut = 1,
        [EnumMember(Value = "major")]       Major = 2,
        [EnumMember(Value = "minor")]       Minor = 3
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityContentStreamUpdates
    {
        [EnumMember(Value = "none")]       None = 0,
        [EnumMember(Value = "anytime")]    Anytime = 1,
        [EnumMember(Value = "pwconly")]    PwcOnly = 2
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityChanges
    {
        [EnumMember(Value = "none")]             None = 0,
        [EnumMember(Value = "objectidsonly")]    ObjectIdsOnly = 1,
        [EnumMember(Value = "properties")]       Properties = 2,
        [EnumMember(Value = "all")]              All = 3
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityRendition
    {
        [EnumMember(Value = "none")]    None = 0,
        [EnumMember(Value = "read")]    Read = 1
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityJoin
    {
        [EnumMember(Value = "none")]             None = 0,
        [EnumMember(Value = "inneronly")]        InnerOnly = 1,
        [EnumMember(Value = "innerandouter")]    InnerAndOuter = 2
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum CapabilityAcl
    {
        [EnumMember(Value = "none")]        None = 0,
        [EnumMember(Value = "discover")]    Discover = 1,
        [EnumMember(Value = "manage")]      Manage = 2
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public enum AclPropagation
    {
        /// <summary>
        /// As 0, RepositoryDetermined is the default whenever nothing is assigned.
        /// </summary>
        [EnumMember(Value = "repositorydetermined")]    RepositoryDetermined = 0,
        [EnumMember(Value = "objectonly")]              ObjectOnly = 1,
        [EnumMember(Value = "propagate")]               Propagate = 2
    }
}

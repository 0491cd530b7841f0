using System.Runtime.Serialization;

namespace GarroVik.CMIS.Metadata
{
    /// <summary>
    /// A permission that the repository supports, serialized under the CMIS core namespace.
    /// </summary>
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public class PermissionDefinition
    {
        [DataMember(Name = "permission")]
        public string Permission { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// The permissions that an allowable action key requires, serialized under the CMIS core namespace.
    /// </summary>
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public class PermissionMapping
    {
        [DataMember(Name = "key")]
        public string Key { get; set; }

        [DataMember(Name = "permission")]
        public string[] Permission { get; set; }
    }
}

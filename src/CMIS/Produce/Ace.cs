/*
 * Models access-control data: an Ace ties one Principal to a list of permission strings and a
 * direct flag, and AclCapability describes a repository's ACL support as a propagation mode plus
 * arrays of permission definitions and mappings. In this file only AclCapability carries
 * DataContract attributes, so only its members are written under the names propagation,
 * permissions and mapping in the CMIS core namespace. Every accessor is marked NoInlining, so the
 * JIT keeps each get and set as a real call.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace GarroVik.CMIS.Produce
{
    public class Ace
    {

        /// <summary>
        /// Null until assigned, and PrincipalId depends on it.
        /// </summary>
        private Principal fieldPrincipal;

        
        /// <summary>
        /// The setter stores the caller's list reference as is, so later changes to that list show
        /// through Permissions.
        /// </summary>
        private IList<string> fieldPermissions;

        
        private bool fieldIsDirect;

        public Principal Principal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fieldPrincipal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fieldPrincipal = value; }
        }

        public string PrincipalId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Derived rather than stored: with no Principal set this yields null instead of
                // throwing, and it follows any later change to Principal.Id.
                return Principal != null ? Principal.Id : null;
            }
        }
        

        public IList<string> Permissions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fieldPermissions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fieldPermissions = value; }
        }

        
        public bool IsDirect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fieldIsDirect; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fieldIsDirect = value; }
        }
    }
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public class AclCapability
    {
        
        /// <summary>
        /// Holds the enum member whose underlying value is 0 until assigned.
        /// </summary>
        private AclPropagation propagationField;
        
        private GarroVik.CMIS.Metadata.PermissionDefinition[] permissionsField;
        
        private GarroVik.CMIS.Metadata.PermissionMapping[] mappingField;
        
        [DataMember(Name = "propagation")]
        public AclPropagation Propagation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.propagationField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.propagationField = value;
            }
        }
        
        [DataMember(Name="permissions")]
        public GarroVik.CMIS.Metadata.PermissionDefinition[] Permissions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.permissionsField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.permissionsField = value;
            }
        }
        
        [DataMember(Name="mapping")]
        public GarroVik.CMIS.Metadata.PermissionMapping[] Mapping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mappingField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mappingField = value;
            }
        }
    }
}

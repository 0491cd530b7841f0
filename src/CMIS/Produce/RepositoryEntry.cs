/*
 * Pairs a repository's id and name as a data contract in the CMIS messaging namespace, unlike the
 * core-namespace types alongside it, so its elements are qualified differently on the wire.
 */
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
namespace GarroVik.CMIS.Produce
{
    [DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/messaging/200908/")]
    public class RepositoryEntry
    { 
        private string idField;

        private string nameField;
       
        /// <summary>
        /// Written as repositoryId, ahead of repositoryName, because members are ordered
        /// alphabetically by Name.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.idField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.idField = value;
            }
        }
        
        [DataMember(Name = "repositoryName")]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.nameField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.nameField = value;
            }
        }
    }
}

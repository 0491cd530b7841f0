/*
 * Holds one principal identifier; Ace.PrincipalId reads Id and yields null when no Principal is
 * attached.
 */
using System.Runtime.CompilerServices;

namespace GarroVik.CMIS.Produce
{
    public class Principal
    {
        private string fieldId;

        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fieldId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fieldId = value; }
        }
    }
}

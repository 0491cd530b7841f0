/*
 * Classifies an agent's role toward a relevant document; Common is implicitly 0, the default.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace GarroVik.DalteDor
{
    public enum RelevantDocumentAgentType
    {
        Common,
        Submitter, // Presentatore
        Holder, // Titolare
        AuthorizedSigner // Firmatario autorizzato
    }
}

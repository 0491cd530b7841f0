using System;

namespace GarroVik.Conservazione
{
    public class CostantiSdC
    {
        /// <summary>
        /// Tipi di indice
        /// </summary>
        public enum IndexTypes
        {
            IndexSign,
            IndexSignTimeStamp,
            IndexTimeStamp,
        }

        /// <summary>
        /// Stati operazione
        /// </summary>
        public enum StatoOperazioni
        {
            /// <summary>
            /// stato: OK
            /// </summary>
            OK, 
            
            /// <summary>
            /// stato: KO
            /// </summary>
            KO, 
            
            /// <summary>
            /// stato: WARNING
            /// </summary>
            WARNING, 
            
            /// <summary>
            /// stato: STARTED
            /// </summary>
            STARTED, 

            /// <summary>
            /// stato: CHIUSOELAB
            /// </summary>
            CHIUSOELAB,

            /// <summary>
            /// stato: CONFERMATA
            /// </summary>
            CONFERMATA,

            /// <summary>
            /// stato: FORMATERR
            /// </summary>
            FORMATERR,

            /// <summary>
            /// stato: METADATINONVALIDI
            /// </summary>
            METADATINONVALIDI,

            /// <summary>
            /// stato: FIRMAINVALID
            /// </summary>
            FIRMAINVALID
        }

        /// <summary>
        /// Tipi di PdV gestiti dal sistema
        /// </summary>
        public enum TipoPdV
        {
            /// <summary>
            /// tipo: PdV
            /// </summary>
            PdV,

            /// <summary>
            /// tipo: PdAIP
            /// </summary>
            PdAIP,

            /// <summary>
            /// tipo: PdAPROV
            /// </summary>
            PdAPROV,

            /// <summary>
            /// tipo: PdAPROVRDC
            /// </summary>
            PdAPROVRDC,

            /// <summary>
            /// tipo: PdAZZERACONTEN
            /// </summary>
            PdAZZERACONTEN,

            /// <summary>
            /// tipo: PdAZZERACONTENIUD
            /// </summary>
            PdAZZERACONTENIUD,

            /// <summary>
            /// tipo: PdVRDC
            /// </summary>
            PdVRDC,

            /// <summary>
            /// tipo: PdFIRMAXML
            /// </summary>
            PdFIRMAXML
        }

        /// <summary>
        /// Enum firme disponibili per il file
        /// </summary>
        public enum TipoFirmaFile
        {
            P7M,

            P7M_R2,

            P7M_QUALIFICATA,

            PADES,

            XMLDSIG
        }
    }
}

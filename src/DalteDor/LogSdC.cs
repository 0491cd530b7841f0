/*
 * Holds one log entry as a data contract: plain get/set properties over private fields, with the
 * [DataMember] properties carried by DataContractSerializer under their own names. Besides the
 * identifying fields, it holds several string references (IdPdV, IdRdV, IdPdA, IdPdD,
 * IdTransferFile), each left null unless assigned. IdPdV_Log is the only property without
 * [DataMember], so it exists on the in-memory object alone and is dropped when the entry is
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class LogSdC
    {
        private string _Id;
        private string _IdSetup;
        /// <summary>
        /// Nullable here, unlike the plain int IdAzienda in LavoroSdC, so a missing value stays
        /// null instead of becoming 0.
        /// </summary>
        private int? _IdAzienda;
        private string _IdUtente;
        private string _Utente;
        private string _Operazione;
        private string _LevelLog;
        private string _Messaggio;
        /// <summary>
        /// Non-nullable: an entry deserialized without this member carries DateTime.MinValue.
        /// Nothing in the class fills in the current time.
        /// </summary>
        private DateTime _DataLog;
        private string _IpAddressClient;
        private string _Note;
        /// <summary>
        /// With no access modifier, the field is private by C# default, like the others.
        /// </summary>
        List<DocTipologiaDalteDor> _IdDocOriginale;
        private string _IdPdV;
        private string _IdRdV;
        private string _IdPdA;
        private string _IdPdD;
        private string _IdTransferFile;

        /// <summary>
        /// Backs IdPdV_Log, which has no [DataMember]. This value therefore stays local to the
        /// process holding the object.
        /// </summary>
        private string _IdPdV_Log;

        [DataMember]
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        
        [DataMember]
        public string IdSetup
        {
            get
            {
                return _IdSetup;
            }
            set
            {
                _IdSetup = value;
            }
        }
        
        /// <summary>
        /// Callers reading this must handle null as well as any number, since 0 and "absent" are
        /// distinct states.
        /// </summary>
        [DataMember]
        public int? IdAzienda
        {
            get
            {
                return _IdAzienda;
            }
            set
            {
                _IdAzienda = value;
            }
        }
        
        [DataMember]
        public string IdUtente
        {
            get
            {
                return _IdUtente;
            }
            set
            {
                _IdUtente = value;
            }
        }
        
        [DataMember]
        public string Utente
        {
            get
            {
                return _Utente;
            }
            set
            {
                _Utente = value;
            }
        }
        
        [DataMember]
        public string Operazione
        {
            get
            {
                return _Operazione;
            }
            set
            {
                _Operazione = value;
            }
        }
        
        /// <summary>
        /// Free-form string with no enumeration or check, so any text, including null, is stored
        /// unchanged.
        /// </summary>
        [DataMember]
        public string LevelLog
        {
            get
            {
                return _LevelLog;
            }
            set
            {
                _LevelLog = value;
            }
        }
        
        [DataMember]
        public string Messaggio
        {
            get
            {
                return _Messaggio;
            }
            set
            {
                _Messaggio = value;
            }
        }
        
        /// <summary>
        /// The setter assigns the value exactly as passed, keeping its DateTime.Kind. Converting to
        /// local or UTC time is left to the caller.
        /// </summary>
        [DataMember]
        public DateTime DataLog
        {
            get
            {
                return _DataLog;
            }
            set
            {
                _DataLog = value;
            }
        }

        [DataMember]
        public string IpAddressClient
        {
            get
            {
                return _IpAddressClient;
            }
            set
            {
                _IpAddressClient = value;
            }
        }

        [DataMember]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                _Note = value;
            }
        }

        /// <summary>
        /// Despite the Id prefix, this is a list of DocTipologiaDalteDor objects, not identifiers. It is
        /// null if absent on the wire, so readers must handle both null and empty.
        /// </summary>
        [DataMember]
        public List<DocTipologiaDalteDor> IdDocOriginale
        {
            get
            {
                return _IdDocOriginale;
            }
            // The setter stores the caller's list by reference, so later changes to that list are
            // visible through this property.
            set
            {
                _IdDocOriginale = value;
            }
        }
        
        [DataMember]
        public string IdPdV
        {
            get
            {
                return _IdPdV;
            }
            set
            {
                _IdPdV = value;
            }
        }
        
        [DataMember]
        public string IdRdV
        {
            get
            {
                return _IdRdV;
            }
            set
            {
                _IdRdV = value;
            }
        }
        
        [DataMember]
        public string IdPdA
        {
            get
            {
                return _IdPdA;
            }
            set
            {
                _IdPdA = value;
            }
        }
        
        [DataMember]
        public string IdPdD
        {
            get
            {
                return _IdPdD;
            }
            set
            {
                _IdPdD = value;
            }
        }
        
        /// <summary>
        /// Like the other reference strings, this is null unless set, and no check ties it to the
        /// other identifiers.
        /// </summary>
        [DataMember]
        public string IdTransferFile
        {
            get
            {
                return _IdTransferFile;
            }
            set
            {
                _IdTransferFile = value;
            }
        }

        /// <summary>
        /// Without [DataMember], a serialize/deserialize round trip returns this as null even if it
        /// was set before sending.
        /// </summary>
        public string IdPdV_Log
        {
            get
            {
                return _IdPdV_Log;
            }
            set
            {
                _IdPdV_Log = value;
            }
        }
    }
}

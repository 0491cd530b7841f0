/*
 * Holds one message record of a package and maps it to and from an RdCMessage XML element. Load
 * reads four required children and, from PDV_VERSION_1_0_4 on, an optional CheckChange value; Save
 * writes the same layout. Save always emits the four required children, using empty CDATA when a
 * field is empty or null, so its output carries every element Load requires.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Linq;

using GarroVik;

namespace GarroVik.Xml.Versamento
{
    public class RdCMessagePdV : PdV_Element
    {
        string message = string.Empty;
        string recipientMessage = string.Empty;
        /// <summary>
        /// Kept as raw bytes in memory and written to the XML as a base64 string.
        /// </summary>
        byte[] objecto = null;
        DateTime date;
        /// <summary>
        /// Null means no CheckChange element was read, or none will be written.
        /// </summary>
        CostantiSdC.TipoModificaPdV? checkChange = null;

        public RdCMessagePdV()
        {

        }

        public RdCMessagePdV(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }
        
        public string RecipientMessage
        {
            get
            {
                return recipientMessage;
            }

            set
            {
                recipientMessage = value;
            }
        }

        public byte[] Object
        {
            get
            {
                return objecto;
            }

            set
            {
                objecto = value;
            }
        }
        
        public DateTime Date
        {
            get
            {
                return date;
            }

            set
            {
                date = value;
            }
        }

        public CostantiSdC.TipoModificaPdV? CheckChange
        {
            get
            {
                return checkChange;
            }

            set
            {
                checkChange = value;
            }
        }

        /// <summary>
        /// Each of the four fixed children must be present, or the null Element lookup throws
        /// NullReferenceException.
        /// </summary>
        public override void Load(XElement node, Version version)
        {
            this.Message = node.Element("RdCMessage_Message").Value;
            this.RecipientMessage = node.Element("RdCRecipient_Message").Value;
            this.Object = UtilClient.StringBase64ToBytes(node.Element("RdCObject_Message").Value);
            this.Date = UtilClient.StringToUniversalDateTime(node.Element("RdCMessage_Date").Value);
            // Reset first so that reloading an instance does not keep a value from an earlier node
            // when CheckChange is absent.
            this.checkChange = null;
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                if (node.Element("CheckChange") != null)
                {
                    string tipoModifica = node.Element("CheckChange").Value;
                    // An empty or whitespace-only CheckChange counts as absent and leaves the
                    // value null.
                    if (!String.IsNullOrWhiteSpace(tipoModifica))
                    {
                        // The value is validated before conversion so that an unknown name
                        // produces a ConservazioneException quoting the offending text.
                        if (!UtilClient.StringToEnumCheck<CostantiSdC.TipoModificaPdV>(tipoModifica))
                        {
                            throw new ConservazioneException("Tipologia di modifica NON valida: Valore: " + tipoModifica);
                        }
                        this.checkChange = UtilClient.StringToEnum<CostantiSdC.TipoModificaPdV>(tipoModifica);
                    }
                }
            }
        }

        public override XElement Save(Version version)
        {
            XElement node = new XElement("RdCMessage");
            // Empty CDATA is written instead of leaving the element out, because Load reads this
            // child without a null check.
            if (!string.IsNullOrEmpty(this.Message))
            {
                node.Add(new XElement("RdCMessage_Message", new XCData(this.Message)));
            } else 
            {
                node.Add(new XElement("RdCMessage_Message", new XCData(String.Empty)));
            }
            if (!string.IsNullOrEmpty(this.RecipientMessage))
            {
                node.Add(new XElement("RdCRecipient_Message", new XCData(this.RecipientMessage)));
            }
            else
            {
                node.Add(new XElement("RdCRecipient_Message", new XCData(string.Empty)));
            }
            if (this.Object != null)
            {
                node.Add(new XElement("RdCObject_Message", new XCData(UtilClient.BytesToStringBase64(this.Object))));
            } else
            {
                node.Add(new XElement("RdCObject_Message", new XCData(string.Empty)));
            }
            // The date is written as plain text, not CDATA, and is read back by Load through
            // StringToUniversalDateTime.
            node.Add(new XElement("RdCMessage_Date", UtilClient.DateTimeToString(this.Date)));
            // Matches the version gate in Load, so older package versions never get a CheckChange
            // element.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                if (this.CheckChange.HasValue)
                {
                    node.Add(new XElement("CheckChange", UtilClient.EnumToString<CostantiSdC.TipoModificaPdV>(this.CheckChange)));
                }
            }
            return node;
        }
    }
}

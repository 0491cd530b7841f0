/*
 * Maps a detached timestamp element to and from XML. The element text becomes Marca, the encoding
 * attribute becomes a TimeStampCodifica value, and the format attribute is kept as text. Load and
 * Save use the same six encoding names, so a loaded element saves back with the same encoding
 * written in lowercase.
 */
using System;
using System.Xml.Linq;
using static GarroVik.CostantiSdC;

namespace GarroVik.Xml.Versamento
{
    public class DetachedTimeStampPdV : PdV_Element
    {
        public DetachedTimeStampPdV() : base()
        {
        }
        public DetachedTimeStampPdV(XElement node, Version version) : base()
        {
            Load(node, version);
        }

        private string marca;
        public string Marca
        {
            get { return this.marca; }
            set { marca = value; }
        }

        private TimeStampCodifica codifica;
        public TimeStampCodifica Codifica
        {
            get { return this.codifica; }
            set { codifica = value; }
        }

        private string formato;
        public string Formato
        {
            get { return this.formato; }
            set { formato = value; }
        }

        public override void Load(XElement node, Version version)
        {
            // The timestamp content is taken as the raw text of the node, whatever the encoding
            // attribute says.
            this.Marca = node.Value; 

            string codifica = node.Attribute("encoding").Value;
            // Matching is case-insensitive, so "Base64" and "BASE64" both map to Base64. Any other
            // value, such as "hex", raises ConservazioneException.
            switch (codifica.ToLower())
            {
                case "7bit": this.Codifica = TimeStampCodifica.SetteBit; break;
                case "8bit": this.Codifica = TimeStampCodifica.OttoBit; break;
                case "base64": this.Codifica = TimeStampCodifica.Base64; break;
                case "binary": this.Codifica = TimeStampCodifica.Binario; break;
                case "quotedprintable": this.Codifica = TimeStampCodifica.QuotedPrintable; break;
                case "xtoken": this.Codifica = TimeStampCodifica.XToken; break;
                default: throw new ConservazioneException("Codifica NON valida per il la marca detached. Valore presente: " + codifica);
            }
            // Both the encoding and format attributes must be present on the node.
            this.Formato = node.Attribute("format").Value;
        }

        public override XElement Save(Version version)
        {
            XElement resultNode = new XElement("DetachedTimeStamp");
            resultNode.Value = Marca;
            string codifica = String.Empty;
            // Only the six known enum members have a name. Any other value, for example one cast
            // from an integer, raises ConservazioneException before the element is built.
            switch (Codifica)
            {
                case TimeStampCodifica.SetteBit: codifica = "7bit"; break;
                case TimeStampCodifica.OttoBit: codifica = "8bit"; break;
                case TimeStampCodifica.Base64: codifica = "base64"; break;
                case TimeStampCodifica.Binario: codifica = "binary"; break;
                case TimeStampCodifica.QuotedPrintable: codifica = "quotedprintable"; break;
                case TimeStampCodifica.XToken: codifica = "xtoken"; break;
                default: throw new ConservazioneException("Codifica NON valida per il la marca detached. Valore presente: " + codifica);
            }
            resultNode.Add(new XAttribute("encoding", codifica));
            resultNode.Add(new XAttribute("format", Formato));

            return resultNode;
        }
    }
}

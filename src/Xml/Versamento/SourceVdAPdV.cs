/*
 * Converts a SourceVdA XML node to an object and back. Load parses a numeric ID, the required
 * Label, Description and MetaData, and the optional DistintaMeccanografica, FileDescriptionRule
 * and MoreInfo messages, passing the version to the IndexDefPdV and RdCMessagePdV children. Save
 * checks Label and Description and then writes every element in a fixed order, wrapping free text
 * in CDATA. No element here depends on the version; it is only passed on to the children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{ 
    public class SourceVdAPdV : PdV_Element
    {
        public SourceVdAPdV() : base()
        {
            this.MetaData = new List<IndexDefPdV>();    //Per mantenere il riferimento alla lista anche se la lista sull'oggetto vine mai assegnata
            this.RdcMessageGroup = new List<RdCMessagePdV>();
        }

        /// <summary>
        /// Every property is assigned by Load, so the lists come from the node rather than from the
        /// default constructor.
        /// </summary>
        public SourceVdAPdV(XElement node, Version version) : base()
        {
            this.Load(node, version);
        }

        public Int64 Id { get; set; }
        public String Label { get; set; }
        public String Description { get; set; }
        public Boolean DistintaMeccanografica { get; set; }
        public String FileDescriptionRule { get; set; }
        public List<IndexDefPdV> MetaData { get; set; }

        public List<RdCMessagePdV> RdcMessageGroup { get; set; }

        public override void Load(XElement node, Version version)
        {
            Int64 idVdA;

            // TryParse turns a non-numeric ID such as "12a" into a ConservazioneException that
            // includes the raw text; a missing ID element still throws NullReferenceException on
            // Value.
            if(!Int64.TryParse(node.Element("ID").Value, out idVdA))
            {
                throw new ConservazioneException("Id tipologia NON valido nel file indice. Valore: " + node.Element("ID").Value);
            }

            this.Id = idVdA;
            this.Label = node.Element("Label").Value;
            this.Description = node.Element("Description").Value;

            // Defaults to false when absent; Convert.ToBoolean accepts "true" or "false" in any
            // case and throws FormatException on other text such as "1".
            this.DistintaMeccanografica = false;
            if (node.Element("DistintaMeccanografica") != null)
            {
                this.DistintaMeccanografica = Convert.ToBoolean(node.Element("DistintaMeccanografica").Value);
            }

            this.FileDescriptionRule = String.Empty;
            if (node.Element("FileDescriptionRule") != null)
            {
                this.FileDescriptionRule = node.Element("FileDescriptionRule").Value;
            }

            this.MetaData = new List<IndexDefPdV>();
            // MetaData must be present, but it may contain no Index elements, which gives an empty
            // list.
            foreach (var elm in node.Element("MetaData").Elements("Index"))
            {
                this.MetaData.Add(new IndexDefPdV(elm, version));
            }

            // Unlike SelfDescription, MoreInfo is optional here and its absence just leaves the
            // list empty.
            this.RdcMessageGroup = new List<RdCMessagePdV>();
            XElement moreInfoNode = node.Element("MoreInfo");

            if (moreInfoNode != null)
            {
                var rdcMessageGroupNode = moreInfoNode.Element("RdCMessageGroup");

                if (rdcMessageGroupNode != null)
                {
                    foreach (var rdcMessageNode in rdcMessageGroupNode.Elements("RdCMessage"))
                    {
                        this.RdcMessageGroup.Add(new RdCMessagePdV(rdcMessageNode, version));
                    }
                }
            }
        }

        public override XElement Save(Version version)
        {
            // Only Label and Description are checked; an Id of 0 is written as it is.
            if (String.IsNullOrEmpty(this.Label))
            {
                throw new ConservazioneException("[Label] NON specificato in [SourceVdA]");
            }

            if (String.IsNullOrEmpty(this.Description))
            {
                throw new ConservazioneException("[Description] NON specificato in [SourceVdA]");
            }

            XElement sourceVdaNode = new XElement("SourceVdA");
            sourceVdaNode.Add(new XElement("ID", this.Id.ToString()));
            // CDATA keeps characters such as '<' and '&' as written, without entity escaping.
            sourceVdaNode.Add(new XElement("Label", new XCData(this.Label)));
            sourceVdaNode.Add(new XElement("Description", new XCData(this.Description)));
            // Always written, even when false, in the text form chosen by UtilClient.BoolToString.
            sourceVdaNode.Add(new XElement("DistintaMeccanografica", UtilClient.BoolToString(this.DistintaMeccanografica)));

            if (!String.IsNullOrEmpty(this.FileDescriptionRule))
            {
                sourceVdaNode.Add(new XElement("FileDescriptionRule", new XCData(this.FileDescriptionRule)));
            }

            XElement metaDataNode = new XElement("MetaData");
            sourceVdaNode.Add(metaDataNode);
            foreach (var index in this.MetaData)
            {
                metaDataNode.Add(index.Save(version));
            }

            // MoreInfo and RdCMessageGroup are always written, even with no messages.
            XElement moreInfoNode = new XElement("MoreInfo");
            sourceVdaNode.Add(moreInfoNode);
            XElement rdcMessageGroupNode = new XElement("RdCMessageGroup");
            moreInfoNode.Add(rdcMessageGroupNode);

            if (this.RdcMessageGroup != null)
            {
                foreach (var rdcMessage in this.RdcMessageGroup)
                {
                    rdcMessageGroupNode.Add(rdcMessage.Save(version));
                }
            }

            return sourceVdaNode;
        }
    }
}

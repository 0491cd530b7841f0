/*
 * Maps a SourceVdA element with ID, Label, Description and a MetaData list of Index entries, and
 * converts itself to a SourceVdAPdV through ToSourceVdA. Load and Save handle those four parts.
 * RdcMessageGroup is set only by callers and is passed on by ToSourceVdA.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public class SourceVdAPdVMapping : PdV_Element
    {
        public SourceVdAPdVMapping() : base() { }
        public SourceVdAPdVMapping(XElement node, Version version) : base()
        {
            Load(node, version);
        }

        #region Membri
        private string label;
        public string Label
        {
            get => label;
            set => label = value;
        }

        private long id;
        public long Id
        {
            get => id;
            set => id = value;
        }

        private string description;
        public string Description
        {
            get => description;
            set => description = value;
        }

        private List<IndexDefPdVMapping> metaData;
        public List<IndexDefPdVMapping> MetaData
        {
            get => metaData;
            set => metaData = value;
        }
        private List<RdCMessagePdV> rdcMessageGroup;
        public List<RdCMessagePdV> RdcMessageGroup
        {
            get => rdcMessageGroup;
            set => rdcMessageGroup = value;
        }
        #endregion

        #region Metodi

        public override void Load(XElement node, Version version)
        {
            // ID is parsed as a 64-bit integer, so non-numeric text makes Convert.ToInt64 throw
            // FormatException. ID, Label, Description and MetaData must all be present on the
            // node.
            Id = Convert.ToInt64(node.Element("ID").Value);
            Label = node.Element("Label").Value;
            Description = node.Element("Description").Value;
            // MetaData is rebuilt on each Load, following the document order of the Index
            // children.
            MetaData = new List<IndexDefPdVMapping>();
            foreach (XElement el in node.Element("MetaData").Elements("Index"))
            {
                MetaData.Add(new IndexDefPdVMapping(el, version));
            }
        }

        public override XElement Save(Version version)
        {
            XElement node = new XElement("SourceVdA");
            node.Add(new XElement("ID", Id.ToString()));
            // Label and Description are written as CDATA sections, so their text is not escaped;
            // ID is written as plain text.
            node.Add(new XElement("Label", new XCData(Label)));
            node.Add(new XElement("Description", new XCData(Description)));
            XElement metaData = new XElement("MetaData");
            node.Add(metaData);
            foreach (IndexDefPdVMapping indexDef in MetaData)
            {
                metaData.Add(indexDef.Save(version));
            }
            return node;
        }

        public SourceVdAPdV ToSourceVdA()
        {
            SourceVdAPdV sourceVda = new SourceVdAPdV();
            sourceVda.Id = this.Id;
            sourceVda.Label = this.Label;
            sourceVda.Description = this.Description;
            sourceVda.MetaData = new List<IndexDefPdV>();
            // Each mapping index is converted separately, which gives a new list of IndexDefPdV in
            // the same order.
            foreach (IndexDefPdVMapping indexDef in MetaData)
            {
                sourceVda.MetaData.Add(indexDef.ToIndexDef());
            }
            // The message list is shared, not copied, so changes made through either object show
            // in both.
            sourceVda.RdcMessageGroup = this.RdcMessageGroup;
            return sourceVda;
        }
        #endregion
    }
}

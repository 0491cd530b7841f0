/*
 * Extends the base index definition with an optional `SourceName` child, read after the base
 * content and appended after it on save. It can also be turned back into a plain base definition.
 */
namespace GarroVik.Xml.Versamento
{
    using System;
    using System.Xml.Linq;
    using GarroVik.Xml;

    using static GarroVik.CostantiSdC;

    public class IndexDefPdVMapping : IndexDefPdV
    {
        public string SourceName { get; set; }

        public IndexDefPdVMapping()
        {

        }

        public IndexDefPdVMapping(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public override void Load(XElement node, Version version)
        {
            base.Load(node, version);
            // Reset before reading, so an absent `SourceName` element yields an empty string
            // rather than a value left from an earlier load.
            this.SourceName = string.Empty;
            XElement sourceNameNode = node.Element("SourceName");
            if (sourceNameNode != null)
            {
                this.SourceName = sourceNameNode.Value;
            }
        }

        public override XElement Save(Version version)
        {
            XElement node = base.Save(version);
            // An empty `SourceName` is not written, so `<SourceName/>` loads as an empty string
            // and disappears on the next save.
            if (!string.IsNullOrEmpty(this.SourceName))
            {
                node.Add(new XElement("SourceName", this.SourceName));
            }
            return node;
        }
        /// <summary>
        /// Only these six properties are copied to the new base instance; `SourceName` is dropped.
        /// </summary>
        public IndexDefPdV ToIndexDef()
        {
            return new IndexDefPdV()
            {
                IndexName = this.IndexName,
                IndexNumber = this.IndexNumber,
                RegEx = this.RegEx,
                Required = this.Required,
                IndexType = this.IndexType,
                IndexFormatString = this.IndexFormatString
            };
        }
    }
}

/*
 * Holds the PdDPre section of a package as a list of file entries. Load reads each File child
 * under Files, and Save writes the entries back in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public class PdDPrePdV : PdV_Element
    {
        public PdDPrePdV() : base() {
            Files = new List<PdDPreFilePdV>();
        }
        public PdDPrePdV(XElement node, Version version) : base()
        {
            Load(node, version);
        }

        private List<PdDPreFilePdV> files;
        public List<PdDPreFilePdV> Files
        {
            get { return this.files; }
            set { files = value; }
        }

        public override void Load(XElement node, Version version)
        {
            // A node without a Files child yields an empty list, not null.
            this.Files = new List<PdDPreFilePdV>();

            XElement filesNode = node.Element("Files");
            if (filesNode != null)
            {
                foreach (XElement file in filesNode.Elements("File"))
                {
                    Files.Add(new PdDPreFilePdV(file, version));
                }
            }
        }

        public override XElement Save(Version version)
        {
            XElement resultNode = new XElement("PdDPre");

            // When the list is empty the Files element is left out entirely, and Load reads that
            // back as an empty list again.
            if (Files.Count > 0)
            {
                XElement files = new XElement("Files");
                resultNode.Add(files);
                foreach (PdDPreFilePdV preFile in Files)
                {
                    files.Add(preFile.Save(version));
                }
            }

            return resultNode;            
        }
    }
}

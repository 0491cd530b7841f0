/*
 * Describes one file of a PdDPre section: its path, a hash type and value, and, from version 1.0.4
 * on, a group of RdC messages kept under MoreInfo. Load fills the object from a File element. Save
 * first checks that the path and both hash fields are set, then builds the File element. PdDPrePdV
 * calls both methods for each entry of its Files list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public class PdDPreFilePdV : PdV_Element
    {
        public PdDPreFilePdV() : base() {
            RdcMessageGroup = new List<RdCMessagePdV>();
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one relies on Load to create RdcMessageGroup.
        /// </summary>
        public PdDPreFilePdV(XElement node, Version version) : base()
        {
            Load(node, version);
        }

        private string pathFile;
        public string PathFile
        {
            get { return this.pathFile; }
            set { pathFile = value; }
        }

        private string hashType;
        public string HashType
        {
            get { return this.hashType; }
            set { hashType = value; }
        }

        private string hashValue;
        public string HashValue
        {
            get { return this.hashValue; }
            set { hashValue = value; }
        }
        private List<RdCMessagePdV> rdcMessageGroup;
        public List<RdCMessagePdV> RdcMessageGroup
        {
            get => rdcMessageGroup;
            set => rdcMessageGroup = value;
        }

        public override void Load(XElement node, Version version)
        {
            // The message list is recreated on every Load, so loading into an object that already
            // holds data drops the earlier messages.
            RdcMessageGroup = new List<RdCMessagePdV>();
            // PathFile, Hash, Hash/Type and Hash/Value must all exist on the node; only MoreInfo
            // and RdCMessageGroup are optional.
            PathFile = node.Element("PathFile").Value;
            XElement hash = node.Element("Hash");
            HashType = Convert.ToString(hash.Element("Type").Value);
            HashValue = Convert.ToString(hash.Element("Value").Value);
            // For older versions MoreInfo is never read, so RdcMessageGroup stays empty.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                XElement eMoreInfo = node.Element("MoreInfo");
                if(eMoreInfo != null)
                {
                    XElement eMessageGroup = eMoreInfo.Element("RdCMessageGroup");
                    if(eMessageGroup != null)
                    {
                        foreach (XElement item in eMessageGroup.Elements("RdCMessage"))
                        {
                            RdcMessageGroup.Add(new RdCMessagePdV(item, version));
                        }
                    }
                }

            }
        }

        public override XElement Save(Version version)
        {
            // These checks run before any XML is built, so a File element is never produced with
            // an empty path or hash. The error messages include the path to identify the file.
            if (String.IsNullOrEmpty(this.pathFile))
                throw new ConservazioneException("[PathFile] NON specificato");
            if (String.IsNullOrEmpty(this.hashType))
                throw new ConservazioneException("[HashType] NON specificato in [File] per file con [PathFile]=" + PathFile);
            if (String.IsNullOrEmpty(this.hashValue))
                throw new ConservazioneException("[HashValue] NON specificato in [File] per file con [PathFile]=" + PathFile);

            XElement eFile = new XElement("File");
            eFile.Add(new XElement("PathFile", new XCData(this.pathFile)));
            XElement eHash = new XElement("Hash");
            eFile.Add(eHash);
            eHash.Add(new XElement("Type", this.hashType));
            eHash.Add(new XElement("Value", new XCData(this.hashValue)));
            // MoreInfo is written for every version and stays empty below 1.0.4; the message group
            // inside it is written only from 1.0.4 on.
            XElement eMoreInfo = new XElement("MoreInfo");
            eFile.Add(eMoreInfo);
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                XElement eMessageGroup = new XElement("RdCMessageGroup");
                eMoreInfo.Add(eMessageGroup);

                if (this.RdcMessageGroup != null)
                {
                    foreach (RdCMessagePdV item in this.RdcMessageGroup)
                    {
                        eMessageGroup.Add(item.Save(version));
                    }
                }                
            }

            return eFile;
        }
    }
}

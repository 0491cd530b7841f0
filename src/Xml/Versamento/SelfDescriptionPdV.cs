/*
 * Converts a SelfDescription XML node to an object and back, and the package version decides which
 * elements are read or written. Load reads ID and the revision fields (from 1.0.4). It reads
 * CreatingApplication and the producer, which comes from inside CreatingApplication before 1.0.3
 * and from its own node afterwards. It also reads the holder, possessor and owner parties (from
 * 1.0.6) and the MoreInfo block with IdSetup, IdCompany and RdC messages. Save checks the required
 * values and then builds the same structure, passing the same version to each nested part's own
 * Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{ 
    public class SelfDescriptionPdV : PdV_Element
    {
        /// <summary>
        /// Creates CreatingApplication and an empty message list so a new object can be filled and
        /// saved; SoggettoProduttore stays null and must be set before Save, which rejects it
        /// otherwise.
        /// </summary>
        public SelfDescriptionPdV() : base()
        {
            this.CreatingApplication = new CreatingApplicationPdV();
            this.RdcMessageGroup = new List<RdCMessagePdV>();
        }

        /// <summary>
        /// CreatingApplication and the message list are assigned by Load here, not by the default
        /// constructor.
        /// </summary>
        public SelfDescriptionPdV(XElement node, Version version)
            : base()
        {
            this.Load(node, version);
        }

        public String Id { get; set; }
        public CreatingApplicationPdV CreatingApplication { get; set; }
        public String IdSetup { get; set; }
        /// <summary>
        /// Save treats zero as not specified, so a real company id of 0 cannot be written.
        /// </summary>
        public Int32 IdCompany { get; set; }
        public SoggettoProduttorePdV SoggettoProduttore { get; set; }
        public ProduttorePdV Produttore { get; set; }
        public SoggettoDetentorePdV SoggettoDetentore { get; set; }
        public SoggettoPossessorePdV SoggettoPossessore { get; set; }
        public SoggettoProprietarioPdV SoggettoProprietario { get; set; }

        public String RevisionIdPdV { get; set; }
        /// <summary>
        /// Nullable so an absent or empty RevisionSource stays null and Save leaves the element
        /// out.
        /// </summary>
        public CostantiSdC.SourceRevision? RevisionSource { get; set; }
        public List<RdCMessagePdV> RdcMessageGroup { get; set; }

        public override void Load(XElement node, Version version)
        {
            // Reset first so that calling Load again on the same object does not add to messages
            // from an earlier load.
            this.RdcMessageGroup = new List<RdCMessagePdV>();
            // ID is required: if the element is missing, Element returns null and reading Value
            // throws NullReferenceException.
            this.Id = node.Element("ID").Value;

            // Revision fields are read only for version 1.0.4 or later; for older versions they
            // are not assigned.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                if(node.Element("RevisionIdPdV") != null)
                {
                    this.RevisionIdPdV = node.Element("RevisionIdPdV").Value;
                }

                if (node.Element("RevisionSource") != null)
                {
                    var revSource = node.Element("RevisionSource").Value;

                    // An empty RevisionSource element is accepted and leaves the property null
                    // instead of failing validation.
                    if (!string.IsNullOrEmpty(revSource))
                    {
                        // Checked before conversion so that an unknown value gives a
                        // ConservazioneException listing every allowed enum name.
                        if (!UtilClient.StringToEnumCheck<CostantiSdC.SourceRevision>(revSource))
                        {
                            throw new ConservazioneException("Valore di 'RevisionSource' NON valido. Valori ammessi: " + String.Join(", ", Enum.GetNames(typeof(CostantiSdC.SourceRevision))) + ".");
                        }

                        this.RevisionSource = UtilClient.StringToEnum<CostantiSdC.SourceRevision>(revSource);
                    }
                }
            }

            XElement creatingApplicationNode = node.Element("CreatingApplication");
            this.CreatingApplication = new CreatingApplicationPdV(creatingApplicationNode, version);

            // Cleared so that Produttore is set only when a 1.0.3-or-later node contains a
            // Produttore element; for version 1.0.2 it always stays null.
            this.Produttore = null;

            //Node soggetto ProduttorePdV dal V1_0_3 spostato dentro il nodo principale
            if (version < IndicePacchettoVersamento.PDV_VERSION_1_0_3)
            {
                // Before 1.0.3 the producer is built from fields inside CreatingApplication:
                // Producer is required, while CodFiscale and PartitaIVA default to an empty string
                // when absent.
                this.SoggettoProduttore = new SoggettoProduttorePdV();
                this.SoggettoProduttore.Denominazione = creatingApplicationNode.Element("Producer").Value;
                this.SoggettoProduttore.CodFiscale = String.Empty;
                if (creatingApplicationNode.Element("CodFiscale") != null)
                { 
                    this.SoggettoProduttore.CodFiscale = creatingApplicationNode.Element("CodFiscale").Value;
                }
                this.SoggettoProduttore.PartitaIVA = String.Empty;
                if (creatingApplicationNode.Element("PartitaIVA") != null)
                {
                    this.SoggettoProduttore.PartitaIVA = creatingApplicationNode.Element("PartitaIVA").Value;
                }
            }
            else
            {
                // From 1.0.3 onward SoggettoProduttore is its own child of SelfDescription and is
                // always read; Produttore is optional.
                this.SoggettoProduttore = new SoggettoProduttorePdV(node.Element("SoggettoProduttore"), version);

                if (node.Element("Produttore") != null)
                {
                    this.Produttore = new ProduttorePdV(node.Element("Produttore"), version);
                }
            }

            // The three party nodes are read only from 1.0.6 and only when present; otherwise
            // these properties are not assigned.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_6)
            {
                if (node.Element("SoggettoDetentore") != null)
                {
                    this.SoggettoDetentore = new SoggettoDetentorePdV(node.Element("SoggettoDetentore"), version);
                }

                if (node.Element("SoggettoPossessore") != null)
                {
                    this.SoggettoPossessore = new SoggettoPossessorePdV(node.Element("SoggettoPossessore"), version);
                }

                if (node.Element("SoggettoProprietario") != null)
                {
                    this.SoggettoProprietario = new SoggettoProprietarioPdV(node.Element("SoggettoProprietario"), version);
                }
            }

            // MoreInfo, IdSetup and IdCompany are required; Convert.ToInt32 throws FormatException
            // on non-numeric text such as "12a".
            XElement moreInfoNode = node.Element("MoreInfo");

            this.IdSetup = moreInfoNode.Element("IdSetup").Value;
            this.IdCompany = Convert.ToInt32(moreInfoNode.Element("IdCompany").Value);

            var rdcMessageGroupNode = moreInfoNode.Element("RdCMessageGroup");

            // RdCMessageGroup is optional when reading at any version, even though Save writes it
            // only from 1.0.4.
            if (rdcMessageGroupNode != null)
            {
                foreach (var rdcMessageNode in rdcMessageGroupNode.Elements("RdCMessage"))
                {
                    this.RdcMessageGroup.Add(new RdCMessagePdV(rdcMessageNode, version));
                }
            }
        }

        public override XElement Save(Version version)
        {
            // All checks run before any XML is built, so a failure produces no partial node.
            if (String.IsNullOrEmpty(this.Id))
            {
                throw new ConservazioneException("[Id] NON specificato in [SelfDescription]");
            }

            if (String.IsNullOrEmpty(this.IdSetup))
            {
                throw new ConservazioneException("[IdSetup] NON specificato in [SelfDescription]");
            }

            // IdCompany is an Int32: zero means not specified.
            if (this.IdCompany == 0)
            {
                throw new ConservazioneException("[IdCompany] NON specificato in [SelfDescription]");
            }

            if (this.CreatingApplication == null)
            {
                throw new ConservazioneException("[CreatingApplication] NON specificato in [SelfDescription]");
            }

            if (this.SoggettoProduttore == null)
            {
                throw new ConservazioneException("[SoggettoProduttore] NON specificato in [SelfDescription]");
            }

            XElement selfDescriptionNode = new XElement("SelfDescription");
            selfDescriptionNode.Add(new XElement("ID", this.Id));

            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                // A RevisionIdPdV made only of whitespace is left out.
                if (!String.IsNullOrWhiteSpace(this.RevisionIdPdV))
                {
                    selfDescriptionNode.Add(new XElement("RevisionIdPdV", this.RevisionIdPdV));
                }

                if (this.RevisionSource.HasValue)
                {
                    selfDescriptionNode.Add(new XElement("RevisionSource", UtilClient.EnumToString<CostantiSdC.SourceRevision>(this.RevisionSource)));
                }
            }

            // Children are written in a fixed order: ID, revision fields, CreatingApplication,
            // SoggettoProduttore, Produttore, the three parties, then MoreInfo. Load looks
            // elements up by name, so it does not depend on this order.
            selfDescriptionNode.Add(this.CreatingApplication.Save(version));
            selfDescriptionNode.Add(this.SoggettoProduttore.Save(version));
            if (this.Produttore != null)
            {
                selfDescriptionNode.Add(this.Produttore.Save(version));
            }

            // For versions before 1.0.6 any parties that are set are dropped from the output
            // without an error.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_6)
            {
                if (this.SoggettoProprietario != null)
                {
                    selfDescriptionNode.Add(this.SoggettoProprietario.Save(version));
                }
                if (this.SoggettoPossessore != null)
                {
                    selfDescriptionNode.Add(this.SoggettoPossessore.Save(version));
                }
                if (this.SoggettoDetentore != null)
                {
                    selfDescriptionNode.Add(this.SoggettoDetentore.Save(version));
                }
            }

            XElement moreInfoNode = new XElement("MoreInfo");
            // The node is attached before it is filled; the later Add calls act on the same
            // object, so their content still appears.
            selfDescriptionNode.Add(moreInfoNode);
            moreInfoNode.Add(new XElement("IdSetup", this.IdSetup));
            moreInfoNode.Add(new XElement("IdCompany", this.IdCompany));

            // From 1.0.4 the group is always written, even with no messages: an empty or null list
            // gives an empty RdCMessageGroup element.
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
            {
                XElement rdcMessageGroupNode = new XElement("RdCMessageGroup");
                moreInfoNode.Add(rdcMessageGroupNode);

                if (this.RdcMessageGroup != null)
                {
                    foreach (var rdcMessage in this.RdcMessageGroup)
                    {
                        rdcMessageGroupNode.Add(rdcMessage.Save(version));
                    }
                }
            }

            return selfDescriptionNode;
        }
    }
}

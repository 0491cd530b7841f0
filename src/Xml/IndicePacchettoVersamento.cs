/*
 * Reads and writes the PdV XML document: a root `PdV` element with a `version` attribute, a
 * `SelfDescription` section, a `VdA` wrapper holding `SourceVdA`, an optional `PdDPre` section and
 * a `FileGroup` of `File` elements. `Load` takes the version from the root attribute. If schemas
 * are supplied, it validates against the one whose version matches exactly, then builds each
 * section object with that version unless the matching `DisableLoad` flag is set. `Save` works the
 * other way: it always stamps the save version and asks each section object to write itself for
 * that version.
 */
namespace GarroVik.Xml
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using static GarroVik.CostantiSdC;
    using GarroVik.Xml.Versamento;

    public sealed class IndicePacchettoVersamento
    {
        public Versamento.SelfDescriptionPdV SelfDescription { get; set; }
        public Versamento.SourceVdAPdV SourceVdA { get; set; }
        public Versamento.PdDPrePdV PdDPre { get; set; }

        public List<FilePdV> Files { get; set; }
        /// <summary>
        /// Known format versions, of which `GetSaveVersion` returns 1.0.6.
        /// </summary>
        public static readonly Version PDV_VERSION_1_0_2 = new Version(1, 0, 2);
        public static readonly Version PDV_VERSION_1_0_3 = new Version(1, 0, 3);
        public static readonly Version PDV_VERSION_1_0_4 = new Version(1, 0, 4);
        public static readonly Version PDV_VERSION_1_0_5 = new Version(1, 0, 5);
        public static readonly Version PDV_VERSION_1_0_6 = new Version(1, 0, 6);

        /// <summary>
        /// Set from the document by `Load`, but reset to the save version by the constructor and by
        /// every `Save`, so after saving it no longer shows the version that was loaded.
        /// </summary>
        public Version VersionePdV { get; private set; }
        /// <summary>
        /// Null until the first `Load`, which replaces both lists with new empty ones, or with the
        /// lists returned by schema validation.
        /// </summary>
        public List<string> WarningsLoad { get; private set; }
        public List<string> ErrorsLoad { get; private set; }

        public bool IsRevision
        {
            get
            {
                if (this.SelfDescription == null) return false;
                return !string.IsNullOrEmpty(this.SelfDescription.RevisionIdPdV);
            }
        }

        /// <summary>
        /// When a flag is set, `Load` skips parsing that section and leaves a default: an empty
        /// object, null for `PdDPre`, or an empty list for `Files`.
        /// </summary>
        public bool DisableLoadSelfDescription { get; set; } = false;
        public bool DisableLoadSourceVdA { get; set; } = false;
        public bool DisableLoadPdDPre { get; set; } = false;
        public bool DisableLoadFiles { get; set; } = false;

        /// <summary>
        /// Default sections let `Save` run on a new instance; because `PdDPre` is non-null here, a
        /// fresh instance writes a `PdDPre` element while a loaded one without it does not.
        /// </summary>
        public IndicePacchettoVersamento()
        {
            this.VersionePdV = GetSaveVersion();
            this.SelfDescription = new SelfDescriptionPdV();
            this.SourceVdA = new SourceVdAPdV();
            this.PdDPre = new PdDPrePdV();
            this.Files = new List<FilePdV>();
        }

        public Version GetSaveVersion()
        {
            return PDV_VERSION_1_0_6;
        }

        /// <summary>
        /// Passing null schemas skips validation, so the discarded result is always true unless an
        /// exception is thrown.
        /// </summary>
        public void Load(string pathFile)
        {
            this.Load(pathFile, null);
        }

        public bool Load(string pathFile, List<ValidationSchemaVersion> validationSchemas)
        {
            XDocument doc = XDocument.Load(pathFile);
            return this.Load(doc, validationSchemas);
        }

        public void Load(XDocument doc)
        {
            this.Load(doc, null);
        }

        /// <summary>
        /// The warning and error lists are reset first, so they describe only this call even when
        /// an exception stops it early.
        /// </summary>
        public bool Load(XDocument doc, List<ValidationSchemaVersion> validationSchemas)
        {
            this.WarningsLoad = new List<string>();
            this.ErrorsLoad = new List<string>();

            XElement node = doc.Element("PdV");
            if (node == null) throw new ConservazioneException("Verificare struttura indice PdV: " +
                                                               "Nodo principale [PdV] NON presente.");
            XAttribute attributeVersion = node.Attribute("version");
            // A missing or empty attribute is read as 1.0.0; "1.0.5" becomes Version(1,0,5), while
            // "1.0" becomes a Version with undefined build, which does not equal 1.0.0 in the
            // schema lookup below.
            if (attributeVersion == null || string.IsNullOrEmpty(attributeVersion.Value))
            {
                this.VersionePdV = new Version(1, 0, 0);
            }
            else
            {
                this.VersionePdV = new Version(attributeVersion.Value);
            }

            XmlSchemaSet xmlSchema = null;
            if (validationSchemas != null)
            {
                // Matching uses exact Version equality, with no fallback to a nearby version; a
                // version with no schema throws rather than loading unvalidated.
                ValidationSchemaVersion validationSchema = validationSchemas.FirstOrDefault(v => v.Version == this.VersionePdV);
                if (validationSchema == null) throw new ConservazioneException("Schema di validazione NON disponibile per l'indice PdV con la versione: " + this.VersionePdV.ToString());
                xmlSchema = validationSchema.Schema;
            }

            if (xmlSchema != null)
            {
                List<string> warnings;
                List<string> errors;
                // On validation failure, `Load` returns false before any section is parsed, so the
                // section properties keep their previous values.
                bool result = UtilClient.ValidateXmlWithXsd(doc, xmlSchema, out warnings, out errors);
                this.WarningsLoad = warnings;
                this.ErrorsLoad = errors;
                if (!result) return false;
            }

            if (this.DisableLoadSelfDescription)
            {
                this.SelfDescription = new SelfDescriptionPdV();
            }
            else
            {
                XElement selfDescriptionNode = node.Element("SelfDescription");
                this.SelfDescription = new SelfDescriptionPdV(selfDescriptionNode, this.VersionePdV);
            }

            if (this.DisableLoadSourceVdA)
            {
                this.SourceVdA = new SourceVdAPdV();
            }
            else
            {
                // Whenever `SourceVdA` loading is enabled, a `VdA` child is required: without it
                // `vdaNode` is null and the next call throws.
                XElement vdaNode = node.Element("VdA");
                this.SourceVdA = new SourceVdAPdV(vdaNode.Element("SourceVdA"), this.VersionePdV);
            }

            // `PdDPre` is optional: it ends null when disabled or absent, and `Save` then omits
            // it.
            this.PdDPre = null;
            if (!this.DisableLoadPdDPre && node.Element("PdDPre") != null)
            {
                this.PdDPre = new PdDPrePdV(node.Element("PdDPre"), this.VersionePdV);
            }

            // `Files` is rebuilt on every successful load; a missing `FileGroup` gives an empty
            // list, and `File` children are added in document order.
            this.Files = new List<FilePdV>();
            if (!this.DisableLoadFiles)
            {
                XElement fileGroupNode = node.Element("FileGroup");
                if (fileGroupNode != null)
                {
                    foreach (XElement fileNode in fileGroupNode.Elements("File"))
                    {
                        this.Files.Add(new FilePdV(fileNode, this.VersionePdV));
                    }
                }
            }
            return true;
        }

        public void Save(string pathFile)
        {
            XDocument xml = this.Save();
            xml.Save(pathFile);
        }

        public XDocument Save()
        {
            // A document loaded as 1.0.2 is written back as 1.0.6, with each section serialized
            // for 1.0.6.
            this.VersionePdV = GetSaveVersion();
            XDocument xml = new XDocument();

            XElement node = new XElement("PdV");
            XAttribute attributeVersion = new XAttribute("version", this.VersionePdV.ToString());
            node.Add(attributeVersion);
            xml.Add(node);

            // `SelfDescription` and `SourceVdA` are saved unconditionally, so they must be
            // non-null; the constructor and `Load` always assign them.
            node.Add(this.SelfDescription.Save(this.VersionePdV));

            // `SourceVdA` is nested inside `VdA`, the same shape `Load` reads.
            XElement vdaNode = new XElement("VdA");
            node.Add(vdaNode);
            vdaNode.Add(this.SourceVdA.Save(this.VersionePdV));

            if (this.PdDPre != null)
            {
                node.Add(this.PdDPre.Save(this.VersionePdV));
            }

            // `FileGroup` is always written, empty when there are no files, and a null `Files`
            // list is tolerated.
            XElement fileGroupNode = new XElement("FileGroup");
            node.Add(fileGroupNode);
            if (this.Files != null)
            {
                foreach (FilePdV file in this.Files)
                {
                    fileGroupNode.Add(file.Save(this.VersionePdV));
                }
            }
            return xml;
        }
    }
}

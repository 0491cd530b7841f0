/*
 * Reads and writes a deposit configuration as XML under a root Config element, holding a
 * self-description, optional publish settings, a list of source-to-destination document type
 * mappings and a list of VdA source types. Load reads the version attribute first and passes that
 * Version to the constructor of every section, so all parts are parsed under the same version.
 * Save likewise hands VersioneConfig to each section's Save. Both directions reject duplicate
 * mappings by IdDocTypeSource and duplicate VdA entries by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GarroVik.Xml.Versamento;

namespace GarroVik.Xml
{
    public class ConfigurazioneVersamento
    {
        #region Fields
        private SelfDescriptionPdV _selfDescription;
        private PublishConfig _publishConfigPdV;
        private List<SourceVdAMapping> _mappingSourceVdA;
        private List<SourceVdAPdVMapping> _sourceVdA;
        private Version _versioneConfig;
        #endregion
        #region Properties
        /// <summary>
        /// Struttura di Self-Description associata al PdV
        /// </summary>
        public SelfDescriptionPdV SelfDescription { get { return _selfDescription; } set { _selfDescription = value; } }
        /// <summary>
        /// Struttura di configurazione PublishPdv
        /// </summary>
        public PublishConfig PublishConfigPdV { get { return _publishConfigPdV; } set { _publishConfigPdV = value; } }
        /// <summary>
        /// Elenco delle tipologie tra DocType nel Sistema Versante e DocType per la Conservazione
        /// </summary>
        public List<SourceVdAMapping> MappingSourceVdA { get { return _mappingSourceVdA;} set { _mappingSourceVdA = value; } }
        /// <summary>
        /// Elenco delle tipologie di VdA associate al PdV
        /// </summary>
        public List<SourceVdAPdVMapping> SourceVdA { get { return _sourceVdA;} set { _sourceVdA = value; } }
        
        /// <summary>
        /// Versione definita nel file di configurazioni
        /// </summary>
        public Version VersioneConfig { get { return _versioneConfig; } set { _versioneConfig = value; } }
        #endregion
        #region LoadAndSave
        /// <summary>
        /// Caricamento da file di configurazione
        /// </summary>
        /// <param name="pathFileConfig"></param>
        public void Load(string pathFileConfig)
        {
            // Delegates to the XDocument overload, so loading from a file and from a document
            // share one parsing path.
            Load(XDocument.Load(pathFileConfig));
        }
        /// <summary>
        /// Caricamento da XDocument di configurazione
        /// </summary>
        /// <param name="doc"></param>
        public void Load(XDocument doc)
        {
            // The root must be named Config, because elCfg is dereferenced on the next line
            // without a null check.
            var elCfg = doc.Element("Config");
            //Legge il numero di versione del file di configurazioni
            var attr = elCfg.Attribute("version");
            // A missing or empty version falls back to 1.0.0. Otherwise the text is parsed by
            // Version, so "2.1" gives major 2 and minor 1, and malformed text throws.
            if (attr == null || String.IsNullOrEmpty(attr.Value))
                VersioneConfig = new Version(1, 0, 0);
            else
                VersioneConfig = new Version(attr.Value);

            // VersioneConfig must be set before this line, because every section constructor below
            // receives it.
            SelfDescription = new SelfDescriptionPdV(elCfg.Element("SelfDescription"),VersioneConfig);
            // Starts from an empty PublishConfig so the property is not null after Load even when
            // the element is absent.
            PublishConfigPdV = new PublishConfig();
            if (elCfg.Element("PublishConfig") != null)
                PublishConfigPdV = new PublishConfig(elCfg.Element("PublishConfig"),VersioneConfig);

            // Both lists are replaced here, so calling Load again on the same instance does not
            // add to entries from an earlier load.
            MappingSourceVdA = new List<SourceVdAMapping>();
            SourceVdA = new List<SourceVdAPdVMapping>();
            var elVda = elCfg.Element("VdA");
            if (elVda != null)
            {
                var elMapping = elVda.Element("MappingVdA");
                if (elMapping != null)
                {
                    foreach (var el in elMapping.Elements("Mapping"))
                    {
                        var mapping = new SourceVdAMapping(el,VersioneConfig);
                        // If a second Mapping repeats an IdDocTypeSource, Load throws at that
                        // element. Entries read before it stay in the list.
                        if (MappingSourceVdA.Count(m => m.IdDocTypeSource == mapping.IdDocTypeSource) > 0)
                            throw new Exception("Tipologia di Origine già associata ad un'altra tipologia di Destinazione all'interno della configurazione. Id tipologia Origine: " + mapping.IdDocTypeSource);
                        MappingSourceVdA.Add(mapping);
                    }
                }
            }
            if (elVda != null)
            {
                // SourceVdA elements are direct children of VdA and sit beside MappingVdA, not
                // inside it.
                foreach (var el in elVda.Elements("SourceVdA"))
                {
                    var vda = new SourceVdAPdVMapping(el,VersioneConfig);
                    // Ids must be unique. The first repeated Id stops the load with an exception.
                    if (SourceVdA.Count(v => v.Id == vda.Id) > 0)
                        throw new Exception(String.Format("Tipologia già presente nella configurazione. Id tipologia: {0}", vda.Id));
                    SourceVdA.Add(vda);
                }
            }
        }

        /// <summary>
        /// Salvataggio su file
        /// </summary>
        /// <param name="pathFile"></param>
        public void Save(String pathFile)
        {
            Save().Save(pathFile);
        }

        /// <summary>
        /// Salvataggio su XML
        /// </summary>        
        /// <returns></returns>
        public XDocument Save()
        {
            // The version is required because it is written as the root attribute and passed to
            // every section's Save.
            if (this.VersioneConfig == null)
                throw new ConservazioneException("Versione del file di configurazione per il versamento NON specificata");
            if (SourceVdA != null)
            {
                //controlla che non ci siano duplicati
                if (SourceVdA.Select(v => v.Id).Distinct().Count() != SourceVdA.Count)
                    throw new Exception("Sono presenti tipologie duplicate nella configurazione");
            }
            XDocument doc = new XDocument();
            var elCfg = new XElement("Config");
            XAttribute attr = new System.Xml.Linq.XAttribute("version", VersioneConfig.ToString());
            elCfg.Add(attr);

            doc.Add(elCfg);
            
            // SelfDescription must be non-null here, since its Save is called directly.
            elCfg.Add(SelfDescription.Save(this.VersioneConfig));
            if (PublishConfigPdV != null)
                elCfg.Add(PublishConfigPdV.Save(VersioneConfig));

            // VdA is always written, so the output has an empty VdA element even when both lists
            // are null.
            var elVda = new XElement("VdA");
            elCfg.Add(elVda);
            // MappingVdA is written only for a non-null list. An empty list gives an empty
            // MappingVdA element.
            if (MappingSourceVdA != null)
            {
                var elMapping = new XElement("MappingVdA");
                elVda.Add(elMapping);
                foreach (var mapping in MappingSourceVdA)
                {
                    // The threshold is 1, not 0, because the current mapping is itself in the list
                    // and counts once.
                    if (MappingSourceVdA.Count(m => m.IdDocTypeSource == mapping.IdDocTypeSource) > 1)
                        throw new Exception("Tipologia di Origine già associata ad un'altra tipologia di Destinazione all'interno della configurazione. Id tipologia Origine: " + mapping.IdDocTypeSource);
                    elMapping.Add(mapping.Save(VersioneConfig));
                }
            }
            if (SourceVdA != null)
            {
                foreach (var vda in SourceVdA)
                {
                    // The entry being written counts itself, so only a count above 1 means a
                    // repeated Id.
                    if (SourceVdA.Count(v => v.Id == vda.Id) > 1)
                        throw new Exception(String.Format("Tipologia già presente nella configurazione. Id tipologia: {0}", vda.Id));
                    elVda.Add(vda.Save(VersioneConfig));
                }
            }
            // The file overload of Save writes this same document to disk.
            return doc;
        }
        #endregion
    }
}

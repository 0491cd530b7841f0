/*
 * Holds one named index of a document to be deposited and converts it to and from an XML Tag
 * element whose Name, Value and optional TagFormatString children are wrapped in CDATA sections.
 * An instance is built either directly from strings or from an existing XElement through Load, and
 * Save produces the matching element, so a saved tag can be read back with Load. Load tolerates
 * missing children and leaves empty strings in their place, while Save refuses a tag without a
 * name. The constants supply standard index names that callers can use as Name.
 */
using System;
using System.Xml.Linq;
namespace GarroVik.Xml.Versamento
{
    /// <summary>
    /// Classe che contiene i dati di un indice del documento da versare in conservazione
    /// Da utilizzarsi nei Versamenti per documento (e non per Pacchetti).
    /// Per i Tag generici utilizzare l'apposita classe TagGenericPdV
    /// per i tag relativi alle proprietà del files (es. Data ultimo accesso) utilizzare la classe TagPIndexFileInfoPdV
    /// </summary>
    public class TagPIndexPdV : PdV_Element
    {
        /// <summary>
        /// These names are only offered to callers; nothing in this class checks Name against them,
        /// so any non-empty name is accepted.
        /// </summary>
        public const string TAG_SEGNATURA = "SEGNATURA";
        public const string TAG_MODALITA = "FORMAZIONE_MODALITA";
        public const string TAG_TIPOLOGIA_FLUSSO = "TIPOLOGIA_FLUSSO";
        public const string TAG_TIPO_REGISTRO = "TIPO_REGISTRO";
        public const string TAG_DATA_REGISTRAZIONE = "DATA_REGISTRAZIONE";
        public const string TAG_NUMERO_DOCUMENTO = "NUMERO_DOCUMENTO";
        public const string TAG_ID_REGISTRO = "ID_REGISTRO";
        public const string TAG_CODICE_IPA = "CODICE_IPA";
        public const string TAG_CODICE_IPA_AOO = "CODICE_IPA_AOO";
        public const string TAG_AUTORE_TIPO = "AUTORE_TIPO";
        public const string TAG_MITTENTE_TIPO = "MITTENTE_TIPO";
        public const string TAG_DESTINATARIO_TIPO = "DESTINATARIO_TIPO";
        public const string TAG_AUTORE_NOMINATIVO = "AUTORE_NOMINATIVO";
        public const string TAG_MITTENTE_NOMINATIVO = "MITTENTE_NOMINATIVO";
        public const string TAG_DESTINATARIO_NOMINATIVO = "DESTINATARIO_NOMINATIVO";
        public const string TAG_AUTORE_CODICE = "AUTORE_CODICE";
        public const string TAG_MITTENTE_CODICE = "MITTENTE_CODICE";
        public const string TAG_DESTINATARIO_CODICE = "DESTINATARIO_CODICE";
        public const string TAG_AUTORE_UOR = "AUTORE_UOR";
        public const string TAG_MITTENTE_UOR = "MITTENTE_UOR";
        public const string TAG_DESTINATARIO_UOR = "DESTINATARIO_UOR";
        public const string TAG_AUTORE_INDIRIZZO_DIGITALE = "AUTORE_INDIRIZZO_DIGITALE";
        public const string TAG_MITTENTE_INDIRIZZO_DIGITALE = "MITTENTE_INDIRIZZO_DIGITALE";
        public const string TAG_DESTINATARIO_INDIRIZZO_DIGITALE = "DESTINATARIO_INDIRIZZO_DIGITALE";
        public const string TAG_CLASSIFICAZIONE_INDICE = "CLASSIFICAZIONE_INDICE";
        public const string TAG_CLASSIFICAZIONE_DESCRIZIONE = "CLASSIFICAZIONE_DESCRIZIONE";
        public const string TAG_CLASSIFICAZIONE_PIANO = "CLASSIFICAZIONE_PIANO"; 
        public const string TAG_RISERVATO = "RISERVATO";
        public const string TAG_FIRMATO_DIGITALMENTE = "FIRMATO_DIGITALMENTE";
        public const string TAG_SIGILLATO_ELETTRONICAMENTE = "SIGILLATO_ELETTRONICAMENTE";
        public const string TAG_MARCATURA_TEMPORALE = "MARCATURA_TEMPORALE";
        public const string TAG_CONFORMITA_COPIE = "CONFORMITA_COPIE";

        /// <summary>
        /// Nome dell'indice
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Valore dell'indice
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Stringa di formattazione per gli indici di tipo data (da usarsi nel caso valore sia di tipo data e ora)
        /// </summary>
        public string FormatString { get; set; }

        /// <summary>
        /// Passes a null format string, so Save writes no TagFormatString child for tags built this
        /// way.
        /// </summary>
        public TagPIndexPdV(string name, string value) : this(name, value, null)
        {
        }

        public TagPIndexPdV(string name, string value, string formatString)
        {
            this.Name = name;
            this.Value = value;
            this.FormatString = formatString;
        }

        /// <summary>
        /// Fills every property from the node through Load; the node must not be null, because Load
        /// reads its child elements straight away.
        /// </summary>
        public TagPIndexPdV(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public override void Load(XElement node, Version version)
        {
            // Each property is reset to an empty string before its child is looked up, so a
            // missing element yields an empty string rather than null or a value left over from an
            // earlier Load on the same instance.
            Name = string.Empty;
            if (node.Element("Name") != null)
                Name = node.Element("Name").Value;

            Value = string.Empty;
            if (node.Element("Value") != null)
                Value = node.Element("Value").Value;

            FormatString = string.Empty;
            // The XML child is named TagFormatString rather than FormatString, and Save writes the
            // same name, which keeps loading and saving symmetric.
            if (node.Element("TagFormatString") != null)
                FormatString = node.Element("TagFormatString").Value;
        }

        public override XElement Save(Version version)
        {
            // A null or empty name stops serialization with ConservazioneException, while Value
            // and FormatString are not validated here.
            if (string.IsNullOrEmpty(this.Name))
                throw new ConservazioneException("[Name] NON specificato per il tag PIndex in [SourceVdA]");

            XElement tag = new XElement("Tag");
            tag.Add(new XElement("Name", new XCData(Name)));
            // Value must not be null at this point, since XCData rejects a null string, and an
            // empty Value produces an empty CDATA section.
            tag.Add(new XElement("Value", new XCData(Value)));
            // For example, a tag with Name "SEGNATURA", Value "X" and no format string yields a
            // Tag element with only Name and Value children.
            if (!string.IsNullOrEmpty(FormatString))
                tag.Add(new XElement("TagFormatString", new XCData(FormatString)));

            return tag;
        }
    }
}

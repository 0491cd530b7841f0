/*
 * Holds the `PublishConfig` element with three optional children: versatore user name, signer id
 * and signature type. `Load` resets each field and then reads it if present, and `Save` writes
 * only the fields that hold a value. Neither method reads the version argument.
 */
namespace GarroVik.Xml.Versamento
{
    using System;
    using System.Xml.Linq;

    using static GarroVik.CostantiSdC;

    public class PublishConfig : PdV_Element
    {
        public string UserNameVersatore { get; set; }
        public string IdSoggettoFirmaDoc { get; set; }
        public CostantiSdC.TipoFirmaFile? TipoFirmaFile { get; set; }

        public PublishConfig()
        {

        }

        public PublishConfig(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public override void Load(XElement node, Version version)
        {
            // Each field is reset before reading, so an absent child gives an empty string (or
            // null for `TipoFirmaFile`), never a value from a previous load.
            this.UserNameVersatore = string.Empty;
            if (node.Element("UserNameVersatore") != null)
            {
                this.UserNameVersatore = node.Element("UserNameVersatore").Value;
            }

            this.IdSoggettoFirmaDoc = string.Empty;
            if (node.Element("IdSoggettoFirmaDoc") != null)
            {
                this.IdSoggettoFirmaDoc = node.Element("IdSoggettoFirmaDoc").Value;
            }

            this.TipoFirmaFile = null;
            if (node.Element("TipoFirmaFile") != null)
            {
                // The text-to-enum conversion, and what happens with unknown text, is left to
                // `UtilClient.StringToTipoFirmaFile`.
                this.TipoFirmaFile = UtilClient.StringToTipoFirmaFile(node.Element("TipoFirmaFile").Value);
            }
        }

        public override XElement Save(Version version)
        {
            XElement node = new XElement("PublishConfig");

            if (!string.IsNullOrEmpty(this.UserNameVersatore))
            {
                // Written as a CDATA section rather than escaped text; `Load` reads `Value`, which
                // returns the same string for either form.
                node.Add(new XElement("UserNameVersatore", new XCData(this.UserNameVersatore)));
            }
            if (!string.IsNullOrEmpty(this.IdSoggettoFirmaDoc))
            {
                node.Add(new XElement("IdSoggettoFirmaDoc", this.IdSoggettoFirmaDoc));
            }
            // A null `TipoFirmaFile` writes no element, which `Load` reads back as null.
            if (this.TipoFirmaFile != null)
            {
                node.Add(new XElement("TipoFirmaFile", UtilClient.TipoFirmaFileToString(this.TipoFirmaFile)));
            }
            return node;
        }
    }
}
